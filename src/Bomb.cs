/*
 * A bomb that disappears after a random four to seven whole seconds. Whatever enters its trigger
 * is destroyed with an explosion effect and sound, and the round ends through Main.BombHit.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {

	// Use this for initialization
	private float life;
	private float BirthTime;
	public GameObject bombAnimation;
	void Start () {
		life = Random.Range(4,8);
		BirthTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - BirthTime > life)
		{
			Destroy(gameObject);
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		StartCoroutine(Main.Instance.BombHit());
		Instantiate(bombAnimation,transform.position,Quaternion.identity);
		Utils.PlaySound(GameConst.GameSound.exploision);
		Destroy(other.gameObject);
	}

	public AudioClip exploisionSound;
}
