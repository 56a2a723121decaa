/*
 * Keeps a top-ten table of names and scores in PlayerPrefs under numbered keys starting at one,
 * and prints the stored table to the log on start. Reading and saving both walk the keys in order
 * and stop at the first missing slot, and saving rewrites slots from one upward, so entries stay
 * contiguous.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScore : MonoBehaviour
{
	private List<Scores> _scores;
	// Use this for initialization
	void Start ()
	{
		_scores = GetHighScore();
		
		for(int i = 0; i < _scores.Count; i++)
			print("Name: " + _scores[i].name + "           Score: " + _scores[i].score);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	private void SaveHighScore(string name, int score)
	{
		List<Scores> _highScores = new List<Scores>();
		
		for(int i = 1; i <= 10; i++)
		{
			if(PlayerPrefs.HasKey("HighScore" + i + "score"))
			{
			Scores _tempScore = new Scores();
			_tempScore.score = PlayerPrefs.GetInt("HighScore" + i + "score");
			_tempScore.name = PlayerPrefs.GetString("HighScore" + i + "name");
			_highScores.Add(_tempScore);
			}
			else
				break;
		}
		
		if(_highScores.Count == 0)
		{
			Scores _tempScore = new Scores();
			_tempScore.name = name;
			_tempScore.score = score;
			_highScores.Add(_tempScore);
		}
		else
		{
			// The new score goes in before the first entry it beats, which keeps the list
			// descending. For example, 70 into [90, 50] lands at index 1. A score that beats no
			// entry goes last while the table has fewer than ten entries.
			for(int i = 1; i <= _highScores.Count + 1 && i <= 10; i++)
			{
				if(i > _highScores.Count || score > _highScores[i-1].score)
				{
					Scores _tempScore = new Scores();
					_tempScore.name = name;
					_tempScore.score = score;
					_highScores.Insert(i-1, _tempScore);
					break;
				}
			}
		}
		
		// Only the first ten entries are written back, so anything pushed past tenth place is
		// dropped.
		for(int i = 1; i <= 10 && i <= _highScores.Count; i++)
		{
			PlayerPrefs.SetString("HighScore" + i + "name",_highScores[i-1].name);
			PlayerPrefs.SetInt("HighScore" + i + "score",_highScores[i-1].score);
		}
		
	}
	
	private List<Scores> GetHighScore()
	{
		List<Scores> _scores = new List<Scores>();

		for(int i = 1; i <= 10; i++)
		{
			if(PlayerPrefs.HasKey("HighScore" + i + "score"))
			{
			Scores _tempScore = new Scores();
			_tempScore.score = PlayerPrefs.GetInt("HighScore" + i + "score");
			_tempScore.name = PlayerPrefs.GetString("HighScore" + i + "name");
			_scores.Add(_tempScore);
			}
			else
				break;
		}
		
		return _scores;
		
	}
	
	void OnGUI()
	{
	}
	
	
}

class Scores {
	public  int   score;
	public  string name;
}
