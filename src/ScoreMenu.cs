/*
 * Shows the stored high score, or 0 if none is saved, on wake.
 */
using UnityEngine;

using UnityEngine.UI;

public class ScoreMenu : MonoBehaviour {

	public Text HighScore;

    // Use this for initialization 
    void Awake () 
	{
		HighScore.text = "HighScore: " + PlayerPrefs.GetInt ("Score");
        
	}
}
