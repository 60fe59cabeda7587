/*
 * Runs the in-level HUD: starting position, pause, restart, next level, weapon switching and the
 * death and completion dialogs. Other scripts report outcomes only through the PlayerPrefs flags
 * "dead" and "levelComplete", which Update polls each frame and clears after acting. The level
 * starts frozen at timeScale 0 and runs only after missionok. Each navigation button first shows a
 * Unity Ads "video" when one is ready, otherwise calls the AdMob interstitial, and then loads its
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Uimanager : MonoBehaviour {

    public GameObject DeadBlood;

    public GameObject shotgun;

    public GameObject shotgunshotBTN;

    public GameObject pistol;

    public GameObject pistolshotBTN;

    public GameObject pistolReloadBTN;

	public GameObject pistolbtn;

	public GameObject shotgunbtn;

	int i;


    public GameObject Pauaudialog;

    public GameObject LoadingDialog;

    public GameObject CompleteDialog;

    public GameObject MissionStatement;

    private AudioSource audiosource;

	public GameObject[] posisiton;

	public GameObject Playerss;


	// Use this for initialization
	void Start () {

		// Integer Range excludes 6, so only the first six entries of posisiton are ever used.
		Playerss.transform.position = posisiton [UnityEngine.Random.Range (0, 6)].transform.position;




		Time.timeScale = 0;
		audiosource = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("music")==1)
		{
			audiosource.mute  = true;
		}

		// Clears flags that may remain saved from an earlier run, which would otherwise open the
		// dialogs at once.
		PlayerPrefs.SetInt ("dead", 0);

		PlayerPrefs.SetInt ("levelComplete", 0);

	}

	public void missionok()
	{
		MissionStatement.SetActive (false);

		Time.timeScale = 1;
	}


     
	public void pauseBtn()
	{

		Time.timeScale = 0;


		if (Advertisement.IsReady()) {
			Advertisement.Show("video", new ShowOptions() {
				resultCallback = HandleAdResult
			});
		} else {
			Adds.instance.ShowAdmobInterstitialAd ();
		}
	
		Pauaudialog.SetActive (true);
	
	}


	public void ResumeBtn()
	{
		Time.timeScale = 1;
		Pauaudialog.SetActive (false);

	}

	public void RestartBtn()
	{
			

		if (Advertisement.IsReady()) {
			Advertisement.Show("video", new ShowOptions() {
				resultCallback = HandleAdResult
			});
		} else {
			Adds.instance.ShowAdmobInterstitialAd ();
		}
		
		Application.LoadLevel ("FirstPerson");
	}

	public void MainMenuBtn()
	{


		LoadingDialog.SetActive (true);
		
		if (Advertisement.IsReady()) {
			Advertisement.Show("video", new ShowOptions() {
				resultCallback = HandleAdResult
			});
		} else {
			Adds.instance.ShowAdmobInterstitialAd ();
		}
	
		Application.LoadLevel ("MainMenu");

	
	}

	public void NextBtn()
	{
		
		
		if (Advertisement.IsReady()) {
			Advertisement.Show("video", new ShowOptions() {
				resultCallback = HandleAdResult
			});
		} else {
			Adds.instance.ShowAdmobInterstitialAd ();
		}
		
		PlayerPrefs.SetInt ("Levelno", PlayerPrefs.GetInt ("Levelno") + 1);
		
		// Wraps past the last level: Levelno 20 becomes 21 above and then 1 here.
		if (PlayerPrefs.GetInt ("Levelno") > 20)
		
		{ 
			PlayerPrefs.SetInt ("Levelno", 1);
			
		}
		LoadingDialog.SetActive (true);
		
		Application.LoadLevel ("FirstPerson");

	}

	private void HandleAdResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log("finished");
			break;
		case ShowResult.Skipped:
			Debug.Log("Skipped");
			break;
		case ShowResult.Failed:
			Debug.Log("Failed");
			break;
		}
	}

	/// <summary>
	/// Each weapon method hides its own select button and the other weapon, and shows the other
	/// weapon's select button.
	/// </summary>
	public void Pistolweapon()
	{
		pistolbtn.SetActive (false);
		shotgun.SetActive(false);
		shotgunshotBTN.SetActive (false);

		shotgunbtn.SetActive (true);

		pistol.SetActive(true);
		pistolshotBTN.SetActive (true);

		pistolReloadBTN.SetActive (true);
	}

	public void shotGunweapon()
	{
		
		shotgunbtn.SetActive (false);

		pistol.SetActive(false);
		pistolshotBTN.SetActive (false);
		pistolReloadBTN.SetActive (false);

		pistolbtn.SetActive (true);
		shotgun.SetActive(true);
		shotgunshotBTN.SetActive (true);

	}
	 

	void Update () {

	


		if (PlayerPrefs.GetInt ("dead") == 1) {
			Time.timeScale = 0;
			
			DeadBlood.SetActive (true);
			
			// Clearing the flag makes this branch run once instead of every frame.
			PlayerPrefs.SetInt ("dead", 0);

		}

		if (PlayerPrefs.GetInt ("levelComplete") == 1) {
						Time.timeScale = 0;

			CompleteDialog.SetActive (true);
	
				// Only raises unlock: Levelno 5 with unlock 3 sets 6, while unlock 8 stays as it
				// is.
				if(PlayerPrefs.GetInt("unlock")<=PlayerPrefs.GetInt("Levelno"))
				{
					PlayerPrefs.SetInt ("unlock", PlayerPrefs.GetInt ("Levelno") + 1);

		
				}
				PlayerPrefs.SetInt ("levelComplete", 0);
		

		}


	}
}
