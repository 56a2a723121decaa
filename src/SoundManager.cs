/*
 * Plays sounds by name. It creates one RALLARIASound for each new name and caches it in a
 * Hashtable, so later calls reuse the same AudioSource. Each new sound gets its own copy of
 * soundTemplate, placed under this object, and that copy must carry an AudioSource. Stop, mute and
 * volume calls look sounds up in the cache, so they only affect names that have already been
 * played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {
	Hashtable rallariaSounds = new Hashtable();
	public GameObject soundTemplate;
	// Use this for initialization
	void Start () {
		rallariaSounds = new Hashtable();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlaySoundWithDelay(string soundName, float delayTime, enmSoundType soundType, bool isLoop = false){
		StartCoroutine(PlaySound(soundName, delayTime, soundType, isLoop));
	}

	IEnumerator PlaySound(string soundName, float delayTime, enmSoundType soundType, bool isLoop = false){
		yield return new WaitForSeconds(delayTime);
		// The delayed call uses the same lookup, so a delayed sound enters the cache only once it
		// actually plays.
		PlaySound(soundName, soundType, isLoop);
	}

	public void PlaySound(string soundName, enmSoundType soundType , bool isLoop = false){
		if(rallariaSounds.ContainsKey(soundName)){
			// A cached sound keeps the type and loop flag it was created with, and the arguments
			// passed here are not applied to it.
			RALLARIASound snd = (RALLARIASound)rallariaSounds[soundName];
			snd.PlaySound();
			
		}else{ 
			GameObject obj = (GameObject)GameObject.Instantiate(soundTemplate);
			obj.transform.parent = this.transform;
			AudioSource source = obj.GetComponent<AudioSource>();
			
			RALLARIASound snd = new RALLARIASound(source, soundName, soundType, isLoop);
			snd.LoadSound();
			snd.PlaySound();
			rallariaSounds.Add(soundName, snd);
		}
	}

	public void StopSound(string soundName){
		// Hashtable returns null for a missing key, so an unknown name is ignored.
		RALLARIASound snd = (RALLARIASound) rallariaSounds[soundName];
		if(snd != null){
			snd.StopSound();
		}
	}

	public void StopSounds(enmSoundType type){

		foreach(DictionaryEntry entry in rallariaSounds){
			RALLARIASound sound = (RALLARIASound)entry.Value;
			
			if(sound.SoundType == type){
				sound.StopSound();
			}
		}
	}

	public void EnableSound(enmSoundType type, bool enable){
		foreach(DictionaryEntry entry in rallariaSounds){
			RALLARIASound sound = (RALLARIASound)entry.Value;
			if(sound.SoundType == type){
				// This mute lasts only until the sound's next PlaySound, which reapplies the saved
				// setting from APIConsts.
				sound.Player.mute = !enable;
			}
		}
	}

	public void SetSoundVolume(string soundName, float volume){
		if(rallariaSounds.ContainsKey(soundName)){
			RALLARIASound sound = (RALLARIASound)rallariaSounds[soundName];
			sound.SetVolume(volume);
		}
	}

	
}
