/*
 * Runs the in-game HUD and menus. It shows dialogs, spawns the passenger prefab picked by a static
 * name, and counts down a static level time while timercheck is set. Pause, completion and timer
 * expiry all stop play by setting Time.timeScale to 0, with pause and completion also pausing the
 * AudioListener, and Resume and Start set the scale back to 1. Every navigation button first shows
 * a "video" ad if one is ready, then loads its scene straight away, and HandleAdResult only logs
 * how the ad ended. Progress is kept in PlayerPrefs under Levelno, unlock, earning, and the
 * per-run keys Scoresss and PassengerPic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIManager : MonoBehaviour {
	public GameObject CompleteDialog;
	public Text Timer;
	/// <summary>
	/// Compared against four names in ChacterDrop to choose which prefab to spawn.
	/// </summary>
	public  static string charactorname;
	public  GameObject PauseDialog;
	/// <summary>
	/// Seconds left in the level, counted down in Update while timercheck is true.
	/// </summary>
	public static float leveltime;
	public GameObject Loading;
	public GameObject GameOver;
	public GameObject Charactor1;
	public GameObject Charactor2;
	public GameObject Charactor3;
	public GameObject Charactor4;
	public GameObject ScoreAnimation;
	AudioSource audiosource;
	public Text CompletedTime;
	public Text Scorecount;
	int Score;
	public GameObject GameOverDialog;
	/// <summary>
	/// Turns the countdown on and off; PlayerContoler clears it at a parking stop.
	/// </summary>
	public static bool timercheck;
	int scoress;
	int hitscorecount;
	int timers;
	/// <summary>
	/// A name that matches none of the four spawns nothing. The tests are independent ifs, but the
	/// names differ, so at most one prefab is spawned.
	/// </summary>
	public void ChacterDrop()
	{
		if (charactorname == "Ahtesham") 
		{
			Instantiate (Charactor1);		
		
		}
		if (charactorname == "Rashid") 
		{
			Instantiate (Charactor2);		

		}
		if (charactorname == "Salman") 
		{
			Instantiate (Charactor3);		

		}
		if (charactorname == "Yasir") 
		{
			Instantiate (Charactor4);		

		}



	}

	public void GameOverDialogss()
	{
		GameOverDialog.SetActive (true);
	}

	public void GameOvers()
	{
		GameOver.SetActive (true);

	}

	public	void scoreanimationOn()
	{
		ScoreAnimation.SetActive (true);
	
	}


	public 	void ScoreanimationOFF()
	{
		ScoreAnimation.SetActive (false);

	}


	// Use this for initialization
	void Start () {

		Time.timeScale = 1;

		// Clears the per-run keys so that CompletedDia reports only this run.
		PlayerPrefs.SetInt ("Scoresss", 0);
		PlayerPrefs.SetInt ("PassengerPic", 0);
		AudioListener.pause = false;
		audiosource = GetComponent<AudioSource> ();
		// A stored "music" of 1 mutes this object's AudioSource.
		if (PlayerPrefs.GetInt ("music") == 1) {
			audiosource.mute = true;
		} 
		AudioListener.pause = false;


		FinishLine.Playerposition = 0;

	}




	public void CompletedDia()

	{


		// Adds this run's Scoresss to the saved earning before the dialog shows it.
		PlayerPrefs.SetInt("earning",(PlayerPrefs.GetInt("earning")+PlayerPrefs.GetInt("Scoresss")));
		Time.timeScale = 0;
		AudioListener.pause=true;
		CompleteDialog.SetActive (true);
CompletedTime.text = PlayerPrefs.GetInt("PassengerPic").ToString();
		Scorecount.text = PlayerPrefs.GetInt ("Scoresss").ToString ();

// Raises unlock to the level after this one only if it is not already past it. With Levelno 3,
// unlock 3 becomes 4, while unlock 7 stays 7.
if (PlayerPrefs.GetInt ("unlock") <= PlayerPrefs.GetInt ("Levelno")) 
{
	PlayerPrefs.SetInt ("unlock", PlayerPrefs.GetInt ("Levelno") +1);
}



	}


	public void Next()
	{
				// The ad plays asynchronously, and the code below runs without waiting for it.
				if (Advertisement.IsReady()) {
		                
			Advertisement.Show ("video", new ShowOptions {
				resultCallback = HandleAdResult
			});
		}


	  

		// Moves to the next level and wraps past 12, so 12 becomes 13 and then 1.
		PlayerPrefs.SetInt ("Levelno", PlayerPrefs.GetInt ("Levelno") + 1);
		if (PlayerPrefs.GetInt ("Levelno") > 12) {
			PlayerPrefs.SetInt ("Levelno", 1);
		}

		Application.LoadLevel ("GamePlayss");

	}

	void timeCalculateScore()
	{
		



	}
	public void Restart()
	{
		if (Advertisement.IsReady()) {
			Advertisement.Show ("video", new ShowOptions {
				resultCallback = HandleAdResult
			});
		} else {

		}
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlayss");

	}
	public void Reply()
	{
		if (Advertisement.IsReady()) {

			Advertisement.Show ("video", new ShowOptions {
				resultCallback = HandleAdResult
			});
		} else {

		}




		Loading.SetActive (true);

		Application.LoadLevel ("GamePlayss");

	}
	public  void pause()
	{
		
		Time.timeScale = 0;

		AudioListener.pause=true;
		PauseDialog.SetActive (true);
		if (Advertisement.IsReady()) {
			Advertisement.Show ("video", new ShowOptions {
				resultCallback = HandleAdResult
			});
		} else {

		}


	}
	public void Resume()
	{ 
		AudioListener.pause=false;
		Time.timeScale = 1;
		PauseDialog.SetActive(false);
	}
	public void MainMenu()
	{ 
		if (Advertisement.IsReady()) {
			Advertisement.Show ("video", new ShowOptions {
				resultCallback = HandleAdResult
			});
		} else {

		}
		Loading.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}


	public void Gerage()
	{ 
		if (Advertisement.IsReady()) {
			Advertisement.Show ("video", new ShowOptions {
				resultCallback = HandleAdResult
			});
		} else {

		}
		Loading.SetActive (true);
		Application.LoadLevel ("Vehicle Selection");
	}

	// Update is called once per frame
	void Update () {

		if (timercheck == true) {
			
			// Scaled deltaTime means the countdown freezes whenever timeScale is 0.
			leveltime -= Time.deltaTime;
			// Convert.ToInt32 rounds to the nearest integer, with halves going to the even
			// neighbour: 2.5 shows 2, and 0.4 shows 0, so time runs out once less than half a
			// second is left.
			timers = System.Convert.ToInt32 (leveltime);
			Timer.text = timers  + " s"; 

			// This stays true on every frame after time runs out, but leveltime no longer changes
			// because timeScale is 0.
			if (timers <= 0) 
			{
				
				GameOver.SetActive (true);
				Time.timeScale = 0;
			
			} 		} 
		else {
			Timer.text = string.Empty;
			}
	}

	private void HandleAdResult (ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("finished");
			break;
		case ShowResult.Skipped:
			Debug.Log ("Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log ("Failed");
			break;
		}
	}

}
