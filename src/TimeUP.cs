/*
 * Shows the time-up effect. It starts fully transparent, then each frame moves 0.05 units back
 * along z and gains 0.05 alpha, reaching full opacity after 20 frames. It is removed after two
 * seconds.
 */
using UnityEngine;

public class TimeUP : MonoBehaviour {

	// Use this for initialization
	private float BirthTime;
	private float life = 2f;
	Vector3 deltaPos = new Vector3(0, 0, 0.05f);
	Color deltaColor = new Color(0, 0, 0, 0.05f);
	
	void Start () 
	{
		BirthTime = Time.time;
		renderer.material.color = new Color(renderer.material.color.r,
				renderer.material.color.g,
				renderer.material.color.b,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.time - BirthTime > life)
		{
			Destroy(gameObject);
		}
	 	transform.position -= deltaPos;
		renderer.material.color += deltaColor;
	}
	
	
}
