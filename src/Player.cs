/*
 * Marks a throwing object that has broken a bottle; PlayerDestroy reads the mark.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	// Use this for initialization
	public bool isHit = false;
	void Start () {
		isHit = false;
		
	}

	void getHit()
	{
		isHit = true;
	}
}
