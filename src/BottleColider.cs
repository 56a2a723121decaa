/*
 * A bottle slot that detects thrown objects. A centred hit breaks it once, reports to Main.GotHit,
 * adds the current streak value to the score and shows popups, while an off-centre touch only
 * makes it wobble. Main resets isBroken whenever the slot gets a new bottle.
 */
using UnityEngine;

public class BottleColider : MonoBehaviour {

	// Use this for initialization
	public int myPosition;
	public bool isBroken;
	public AudioClip BreakSound;
	public AudioClip HitSound;
	void Start () 
	{
		isBroken = false;
	}

	public TextMesh scorePop;
	public TextMesh yesPop;
	public TextMesh bravoPop;
	public Transform yesPos;
	public Transform bravoPos;
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Player(Clone)" && isBroken == false)
		{
			// A hit counts only when the object's centre is within half a unit of the bottle's
			// centre on x.
			if(other.transform.position.x >= transform.position.x-0.5f)
				if (other.transform.position.x <= transform.position.x+0.5f)
				{
					isBroken = true;
					Utils.PlaySound(GameConst.GameSound.bottlebreak);
					other.GetComponent<Player>().isHit = true;
					StartCoroutine(Main.Instance.GotHit(myPosition));
					// This value grows by one with each consecutive hit through Main.ContinueHit,
					// so the third hit in a row adds 3. Values of four or more show the bravo
					// popup.
					int incVal = PlayerPrefs.GetInt("IncrementScore",1);
					scorePop.text = incVal.ToString();
					int score = APIConsts.Score + incVal;
					Instantiate(scorePop,transform.position,Quaternion.identity);
					APIConsts.Score = score;
					IngameMenuManager.Instance.hudMenu.UpdateScore();
					if(incVal<4)
					{
						Instantiate(yesPop,yesPos.position,Quaternion.identity);
					}else
					{
						Instantiate(bravoPop,bravoPos.position,Quaternion.identity);
					}
					return;
				}
			
			// The object missed the band: to its right plays LeftAnimate, to its left
			// RightAnimate.
			if(other.transform.position.x >= transform.position.x-0.5f)
			{
				Utils.PlaySound(GameConst.GameSound.bottlehit);
				animation.Play("LeftAnimate");
			}else
			{
				Utils.PlaySound(GameConst.GameSound.bottlehit);
				animation.Play("RightAnimate");
			}
		}
	}
}
