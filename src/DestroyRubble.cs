/*
 * After 5 seconds, turns off emission on the first ParticleEmitter, waits 30 more seconds for live
 * particles to finish, then destroys the GameObject.
 */
using UnityEngine;
using System.Collections;

public class DestroyRubble : MonoBehaviour {
	ParticleEmitter[] particleEmitters;
	float maxTime = 30f , time= 5f;

	void Start () {
		particleEmitters = GetComponents<ParticleEmitter>();
		StartCoroutine(DestroyParticle());
	}

	IEnumerator DestroyParticle()
	{
		yield return new WaitForSeconds(time);
		for(int i = 0 ; i < particleEmitters.Length ; i++){
			particleEmitters[i].emit = false;
			yield return new WaitForSeconds(maxTime);
			Destroy(gameObject);
		}

	}
}
