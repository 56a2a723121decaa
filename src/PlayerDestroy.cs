/*
 * Removes throwing objects that reach it, extending the scoring streak after a hit and resetting
 * it after a miss.
 */
using UnityEngine;

public class PlayerDestroy : MonoBehaviour {

	void Update () {
		
	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Player>().isHit == true)
		{
			Main.Instance.ContinueHit();
		}else
		{
			Main.Instance.MissHit();
		}
		Destroy(other.gameObject);
	}
}
