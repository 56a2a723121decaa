/*
 * Spawns effect prefabs at a position, puts every particle renderer in them on one sorting layer
 * and order, starts them, and schedules their removal after a delay. New objects are parented to a
 * given object or to this manager. DestroyAllParticle finds only objects under the manager: it
 * stops all pending delayed removals and removes each ParticleSystem or ParticleEmitter object at
 * once. Removal runs through TrashMan.despawn in a coroutine on this component, so deactivating or
 * destroying the manager's object also ends pending removals.
 */
using UnityEngine;
using System.Collections;

public class ParticleManager : MonoBehaviour {

    public GameObject CloneParticle(GameObject template, Vector3 pos, string layerName, int order, float destroyTime, GameObject parent = null)
    {
        //Spawn new gameobject with pos
        GameObject newParticle = (GameObject)Instantiate(template, pos, Quaternion.identity);
        //Set parent after instantiated
        if (parent != null)
            newParticle.transform.parent = parent.transform;
        else
            newParticle.transform.parent = this.transform;

        // GetComponentsInChildren below also returns this root component, so the root's settings
        // and Play are applied again there.
        ParticleSystem ps = newParticle.GetComponent<ParticleSystem>();
        //Check if this gameobject has particle This is a particle objetc
        if (ps != null)
        {
            //Change sorting layer and order
            ps.renderer.sortingLayerName = layerName;
            ps.renderer.sortingOrder = order;

            ps.Play();
        }

        //Check All child Particle emitter
        ParticleSystem[] peArray = newParticle.GetComponentsInChildren<ParticleSystem>();
        if (peArray.Length > 0)
            foreach (ParticleSystem pe in peArray)
            {
                pe.renderer.sortingLayerName = layerName;
                pe.renderer.sortingOrder = order;

                pe.Play();
            }

        // The returned object is still scheduled for removal, so a caller holding it must expect
        // it to be despawned after destroyTime seconds.
        DestroyGameObject(newParticle, destroyTime);

        return newParticle;
    }

    /// <summary>
    /// IsEnit true turns on continuous emission; false emits emitNo particles once and leaves
    /// emission off.
    /// </summary>
    public GameObject CloneParticleEmitter(GameObject template, Vector3 pos, string layerName, int order, int emitNo, float destroyTime, bool IsEnit = true, GameObject parent = null)
    {
        //Spawn new gameobject with pos
        GameObject newParticleEmiter = (GameObject)Instantiate(template, pos, Quaternion.identity);
        //Set parent after instantiated
        if (parent != null)
            newParticleEmiter.transform.parent = parent.transform;
        else
            newParticleEmiter.transform.parent = this.transform;

        ParticleEmitter pe = newParticleEmiter.GetComponent<ParticleEmitter>();
        //Check if this gameobject has particle This is a particle objetc
        if (pe != null)
        {
            //Change sorting layer and order
            pe.renderer.sortingLayerName = layerName;
            pe.renderer.sortingOrder = order;
            // The root emitter is also in the child list below, so with IsEnit false and emitNo 20
            // it bursts twice, 40 particles, while each deeper emitter bursts 20.
            if (!IsEnit)
                pe.Emit(emitNo);
            pe.emit = IsEnit;
        }
        

        //Check All child Particle emitter
        ParticleEmitter[] peArray = newParticleEmiter.GetComponentsInChildren<ParticleEmitter>();

        foreach (ParticleEmitter p in peArray)
        {
            p.renderer.sortingLayerName = layerName;
            p.renderer.sortingOrder = order;
            if (!IsEnit)
                p.Emit(emitNo);
            p.emit = IsEnit;
        }
            

        DestroyGameObject(newParticleEmiter, destroyTime);

        return newParticleEmiter;
    }

    /// <summary>
    /// Works like the first overload but applies a rotation and returns nothing, so callers cannot
    /// reach the spawned object.
    /// </summary>
    public void CloneParticle(GameObject template, Vector3 pos, string layerName, int order, Quaternion rotation, float destroyTime, GameObject parent = null)
    {
        //Spawn new gameobject with pos
        GameObject newParticle = (GameObject)Instantiate(template, pos, Quaternion.identity);
        // Rotation is set before reparenting; assigning transform.parent keeps the world rotation.
        newParticle.transform.rotation = rotation;
        //Set parent after instantiated
        if (parent != null)
            newParticle.transform.parent = parent.transform;
        else
            newParticle.transform.parent = this.transform;

        ParticleSystem ps = newParticle.GetComponent<ParticleSystem>();
        //Check if this gameobject has particle This is a particle objetc
        if (ps != null)
        {
            //Change sorting layer and order
            ps.renderer.sortingLayerName = layerName;
            ps.renderer.sortingOrder = order;
            ps.Play();
        }

		
		
        //Check All child Particle emitter
        ParticleSystem[] peArray = newParticle.GetComponentsInChildren<ParticleSystem>();
		if(peArray.Length >0)
			foreach (ParticleSystem pe in peArray)
	        {
	            pe.renderer.sortingLayerName = layerName;
	            pe.renderer.sortingOrder = order;
				pe.Play();
	        }

		
        DestroyGameObject(newParticle, destroyTime);
    }


    void DestroyGameObject(GameObject obj, float delayTime)
    {
        StartCoroutine(DestroyWithDelay(obj, delayTime));
    }

    IEnumerator DestroyWithDelay(GameObject obj, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // Unity's overloaded null check also covers objects destroyed during the wait.
        if (obj != null) TrashMan.despawn(obj);
    }

    public void DestroyAllParticle()
    {
		try{
        	// Stopping this component's coroutines first cancels every pending delayed removal, so
        	// no old timer despawns an object a second time.
        	this.StopAllCoroutines();
        	var listParticle = GetComponentsInChildren<ParticleSystem>();
		if (listParticle.Length > 0) {
		   	foreach (var particle in listParticle) {
		      		// Even a zero delay waits one frame inside the coroutine before despawning.
		      		StartCoroutine( DestroyWithDelay(particle.gameObject,0));
		    	}
		}
		 var listParticleEmit = GetComponentsInChildren<ParticleEmitter>();
        foreach (var particle in listParticleEmit)
        {
            StartCoroutine(DestroyWithDelay(particle.gameObject, 0));
        }
		
		}
		catch(System.Exception e)
		{
			Debug.Log(e.Message);
		}
       
    }
}
