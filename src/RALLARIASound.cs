/*
 * Wraps one AudioSource together with the clip name, type and loop flag of a single sound.
 * LoadSound must run before PlaySound so that the source has a clip. PlaySound then mutes or
 * unmutes the source from the saved music or sound setting, applies the loop flag and starts
 * playback.
 */
using UnityEngine;

public class RALLARIASound {
	private AudioClip clip;
	private AudioSource player;
	private string name = string.Empty;
	private enmSoundType soundType;
	private bool loop;
	
	public RALLARIASound(AudioSource player, string name, enmSoundType type, bool loop){
		this.player = player;
		this.name = name;
		this.soundType = type;
		this.loop = loop;
	}

	public AudioClip Clip{
		get{return this.clip;}
		set{this.clip = value;}
	}

	public AudioSource Player{
		get{return this.player;}
		set{this.player = value;}
	}

	public string Name{
		get{return this.name;}
		set{this.name = value;}
	}

	public enmSoundType SoundType{
		get{return this.soundType;}
		set{this.soundType = value;}
	}

	public bool Loop{
		get{return this.loop;}
		set{this.loop = value;}
	}

	public void PlaySound(){
		if (this.SoundType == enmSoundType.MUSIC) {
			// Music volume is reset to 0.8 on every play, so a level set earlier through SetVolume
			// lasts only until the next PlaySound.
			this.Player.volume = 0.8f;
			// The setting is read at play time: 0 mutes, and any other value unmutes.
			if(APIConsts.musicEnabled == APIConsts.FALSE){
                this.Player.mute = true;
            	}
            else{
                this.Player.mute = false;
            	}
			
		} else {
			if(APIConsts.soundEnabled == APIConsts.FALSE){
                this.Player.mute = true;
            	}
            else{
                this.Player.mute = false;
            	}   

		}
		// The loop flag is copied onto the source only here, so a change to Loop takes effect on
		// the next play.
		player.loop = loop;
		player.Play();
	}

	public void StopSound(){
		player.Stop();
	}

	public bool LoadSound(){
		bool isSuccess = false;
		if(this.SoundType  == enmSoundType.MUSIC){
			Clip = (AudioClip)Resources.Load(APIConsts.MUSIC_DIR + this.name, typeof(AudioClip));
			
		}else if(this.SoundType == enmSoundType.SOUND){
			Clip = (AudioClip)Resources.Load(APIConsts.SOUND_DIR + this.name, typeof(AudioClip));
			
		}else{
			// A type other than MUSIC or SOUND loads nothing and returns false, and the source
			// keeps its previous clip.
			return isSuccess;
		}
		player.clip = clip;
		isSuccess = clip != null;
		return isSuccess;
		
	}

	public void SetVolume(float volume){
		this.Player.volume = volume;
	}
}
