/*
 * One high-score row: UpdateText writes a name and a score string into its two Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreUserController : MonoBehaviour {
	public Text Name;
	public Text score;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateText(string name , string score)
	{
		Name.text = name;
		this.score.text = score;
	}
}
