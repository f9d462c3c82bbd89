/*
 * Raises the score every half second and shows it; a Wall collision stores it as the high score
 * when larger, then loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreKeeper : MonoBehaviour {

    public Text scoretext;
    int Score = 0;

    // Use this for initialization
    void Awake ()
    {
        InvokeRepeating("UpdateScore", 0.5f, 0.5f);
    }

    public void UpdateScore()
    {
        Score ++;
        scoretext.text = "Score: " + Score;
    }

	public void GameOver()
	{
		
		// With no saved key GetInt gives 0, so any positive score is stored.
		if(Score > PlayerPrefs.GetInt ("Score"))
		{
			PlayerPrefs.SetInt("Score", Score);
			PlayerPrefs.Save();
			print (PlayerPrefs.GetInt("Score"));
		}
		Application.LoadLevel("0");
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Wall")GameOver ();
		
	}
}
