/*
 * Floats a popup upward by 0.02 units and lowers its alpha by 0.02 each frame, so it fades out
 * within 50 frames. It is removed after two seconds.
 */
using UnityEngine;

public class Popup : MonoBehaviour {

	private float BirthTime;
	private float life = 2;
	// Use this for initialization
	void Start () {
		BirthTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - BirthTime > life)
		{
			Destroy(gameObject);
		}
		transform.position = new Vector3(transform.position.x,transform.position.y+0.02f,transform.position.z);
		renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,renderer.material.color.a-0.02f);
	}
}
