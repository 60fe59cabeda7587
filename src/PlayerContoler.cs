/*
 * Sets up and runs the player car for one level. At start it reads PlayerPrefs to silence the car
 * controller's sounds and choose the steering mode, finds the health bar, and parents the traffic
 * spawner to the car. Each hit by a traffic car drains the bar by a quarter, and once the bar is
 * empty it asks UIManager for the game-over dialog. Stopping in a parking spot uses up that spot,
 * spawns the drop-off character through UIManager, and after as many stops as the level number it
 * schedules the completion dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerContoler : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every instance and survives scene loads; Start sets it back to
	/// zero and each traffic hit adds one.
	/// </summary>
	public static int HitCount;
	GameObject bar;
	Image imagebar;
	/// <summary>
	/// Health as a fraction of the bar, starting full at 1 and copied into the image's fillAmount
	/// after every hit.
	/// </summary>
	float barint=1f;
	/// <summary>
	/// Parking stops finished in this level, compared with Levelno to decide when the level is
	/// complete.
	/// </summary>
	int counter;

	/// <summary>
	/// Puts back the nonzero sound limits that carsound sets to zero.
	/// </summary>
	public void carsoundOn()
	{
		gameObject.GetComponent<RCCCarControllerV2>().maxBrakeSoundVolume = 0.2f;
		gameObject.GetComponent<RCCCarControllerV2>().maxCrashSoundVolume =0.59f;
		gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundPitch = 1.57f;
		gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundVolume = 0.51f;
		gameObject.GetComponent<RCCCarControllerV2>().maxGearShiftingSoundVolume = 0.3f;
		gameObject.GetComponent<RCCCarControllerV2>().maxWindSoundVolume=0.25f;
		gameObject.GetComponent<RCCCarControllerV2>().minEngineSoundPitch=0.44f;
		gameObject.GetComponent<RCCCarControllerV2>().minEngineSoundVolume=0.05f;
		gameObject.GetComponent<RCCCarControllerV2>().maxSkidSoundVolume = 0.2f;



	}
		
	public void carsound()
	{
		gameObject.GetComponent<RCCCarControllerV2>().maxBrakeSoundVolume = 0;
		gameObject.GetComponent<RCCCarControllerV2>().maxCrashSoundVolume =0f;
		gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundPitch = 0;
		gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundVolume =0;
		gameObject.GetComponent<RCCCarControllerV2>().maxGearShiftingSoundVolume = 0;
		gameObject.GetComponent<RCCCarControllerV2>().maxWindSoundVolume=0;
		gameObject.GetComponent<RCCCarControllerV2>().minEngineSoundPitch=0;
		gameObject.GetComponent<RCCCarControllerV2>().minEngineSoundVolume=0;
		gameObject.GetComponent<RCCCarControllerV2>().maxSkidSoundVolume = 0f;


	}

	// Use this for initialization
	void Start () {

		// A stored "sound" of 1 zeroes every sound limit; any other value leaves the controller's
		// own settings. An unset key counts as 0.
		if (PlayerPrefs.GetInt ("sound") == 1) {

			carsound ();
		
		} 

		// 0 selects accelerometer steering, 2 selects steering-wheel control and 1 turns both off.
		// Any other value leaves the controller as it is, and an unset key reads as 0.
		if (PlayerPrefs.GetInt ("vehicleController") == 1)
		{
			gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl  = false;
		} 
		if (PlayerPrefs.GetInt ("vehicleController") == 0) 
		{
			gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
			gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl  = false;
		}
		if (PlayerPrefs.GetInt ("vehicleController") == 2) 
		{
			gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl  = true;
		}



		// An active object named "Healthbar" must exist here, or the next line fails.
		bar = GameObject.Find ("Healthbar");
		imagebar = bar.GetComponent<UnityEngine.UI.Image> ();
		HitCount = 0;
		// The spawner is parented to the car, so it follows the car from now on.
		GameObject.FindWithTag ("TraficSpawner").transform.parent = this.transform;


	}		

	/// <summary>
	/// Runs after barint has already dropped. With steps of 0.25, the fourth hit takes 1 to exactly
	/// 0 and opens the game-over dialog, and every later hit opens it again.
	/// </summary>
	void CountHit()
	{
		HitCount++;
		if (barint <= 0) {
			GameObject.FindWithTag ("CanvasUI").GetComponent<UIManager> ().GameOverDialogss ();
		}
			


	}

	/// <summary>
	/// Called by name through Invoke.
	/// </summary>
	void Lcomplete()
	{
		GameObject.FindWithTag ("CanvasUI").GetComponent<UIManager> ().CompletedDia ();

	}

	/// <summary>
	/// This runs on every physics step while the car is inside the spot. Destroy waits for the frame's
	/// end, so the spot is also deactivated at once to keep the same stop from counting twice.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.tag == "ParkingPos"  )
		{
			// The dashboard's KMH must be at or below 1 for the car to count as stopped.
			float speed= GameObject.FindWithTag("CanvasUI").GetComponent<RCCDashboardInputs> ().KMH;
			if(speed <=1)
			{
				// Stops UIManager's countdown, which also blanks the timer text.
				UIManager.timercheck=false;
				counter++;

				other.gameObject.SetActive(false);
				Destroy(other.gameObject);
				GameObject.FindWithTag("CanvasUI").GetComponent<UIManager> ().ChacterDrop ();

				GameObject.FindWithTag("Charactor").transform.position = GameObject.FindWithTag("Passenger").transform.position;
				// Equality fires once, for example on the third stop when Levelno is 3.
				if(counter == PlayerPrefs.GetInt("Levelno"))
				{
					// Invoke counts scaled time, so the completion dialog opens two seconds of
					// game time later.
					Invoke ("Lcomplete" ,2);
				}
			}

		}
	}

		
 	void OnCollisionEnter(Collision col)
	{
		if (col.transform.tag == "TrafficCar") 
		{
			barint = barint - 0.25f;
			imagebar.fillAmount = barint;
			CountHit ();
		}
	

	}



	// Update is called once per frame
	void Update () {




	}
}
