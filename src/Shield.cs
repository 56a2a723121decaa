/*
 * A shield lasting a random four to seven whole seconds. Anything entering it has its velocity
 * along z reversed, so it bounces back, and a reflect sound plays.
 */
using UnityEngine;

public class Shield : MonoBehaviour {

	// Use this for initialization
	private float life;
	private float BirthTime;

	private AudioClip reflectSound;

	void Start () 
	{
		life = Random.Range(4, 8);
		BirthTime = Time.time;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.time - BirthTime > life)
		{
			Destroy(gameObject);
		}
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		other.rigidbody.velocity = new Vector3(other.rigidbody.velocity.x,other.rigidbody.velocity.y,other.rigidbody.velocity.z * -1);
		Utils.PlaySound(GameConst.GameSound.shellreflect);
	}
}
