/*
 * Removes objects that reach it; a throwing object extends the scoring streak after a hit and
 * resets it after a miss.
 */
using UnityEngine;

public class PlayerDestroy : MonoBehaviour {

	void Update () {
		
	}

	private void OnTriggerEnter(Collider other)
	{
		Player player = other.GetComponent<Player>();
		if(player != null && player.isHit == true)
		{
			Main.Instance.ContinueHit();
		}else if(player != null)
		{
			Main.Instance.MissHit();
		}
		Destroy(other.gameObject);
	}
}
