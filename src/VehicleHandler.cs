/*
 * Builds the mission when the scene loads, based on the Levelno value in PlayerPrefs. Awake
 * instantiates the matching level prefab and writes the mission briefing, and then Start shows the
 * "Mission N" label. Levelno values 1 to 20 map to Levels[n-1]. Any other value, including 0 from
 * an unset key, creates nothing and leaves missionText unchanged. Because this work is done in
 * Awake, the level objects already exist before any Start method in the scene runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleHandler : MonoBehaviour {
	/// <summary>
	/// Ordered by level number; a level n needs an entry at index n-1, or LevelSelection fails for
	/// it.
	/// </summary>
	public GameObject[] Levels;
	public Text missionText;
	public Text MissionNo;
	void Awake()
	{
		LevelSelection ();
		MissionText ();

	}
	// Use this for initialization
	void Start () {
		// An unset Levelno reads as 0 and shows "Mission 0".
		MissionNo.text = "Mission " + (PlayerPrefs.GetInt ("Levelno")).ToString ();
	}
	public void MissionText()
	{
		// Each level number picks one fixed line. Levels 13 to 20 mostly reuse earlier briefings
		// in a different order; for example, 13 repeats 5 and 19 repeats 1.
		switch (PlayerPrefs.GetInt ("Levelno")) {
		case 1:
			missionText.text="I need Ammo, luckily I know where to get it.";
			break;
		case 2:
			missionText.text="I have enough Ammo; some people stuck in building 56 urgently need medicine.";
			break;
		case 3:
			missionText.text="They are safe for now; heard screams far away; I need to find these people.";
			break;
		case 4:
			missionText.text="No survivors, maybe there are people inside the bank. Let’s find out.";
			break;
		case 5:
			missionText.text="I need more Ammo and guns, let’s make a quick stop at the ammunition store.";
			break;
		case 6:
			missionText.text="Need to clear this road from all zombies.";
			break;

		case 7:
			missionText.text="People stuck at the restaurant need help to escape.";
			break;
		case 8:
			missionText.text="A family stuck in their house needs help, reach there before";
			break;
		case 9:
			missionText.text="Apartment building is surrounded by them, let’s go kill some zombies.";
			break;
		case 10:
			missionText.text="Let’s call it a day and reach the hide out.";
			break;

		case 11:
			missionText.text="Good day for killing zombies, lets clear these two streets.";
			break;
		case 12:
			missionText.text="I have cleared this side of the town, let’s look for more survivors.";
			break;
		case 13:
			missionText.text="I need more Ammo and guns, let’s make a quick stop at the ammunition store.";
			break;
		case 14:
			missionText.text= "I have cleared this side of the town, let’s look for more survivors.";
			break;
		case 15:
			missionText.text= "Apartment building is surrounded by them, let’s go kill some";
			break;
		case 16:
			missionText.text= "Let’s call it a day and reach the hide out.";
			break;

		case 17:
			missionText.text= "No survivors, maybe there are people inside the bank. Let’s find out.";
			break;
		case 18:
			missionText.text= "I have enough Ammo; some people stuck in building 56 urgently need medicine.";
			break;
		case 19:
			missionText.text= "I need Ammo, luckily I know where to get it.";
			break;
		case 20:
			missionText.text= "Need to clear this road from all zombies.";
			break;

		
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void LevelSelection()
	{
		// Maps level n to Levels[n-1], so Levelno 7 instantiates Levels[6]. Only one prefab is
		// created per scene load.
		switch (PlayerPrefs.GetInt ("Levelno")) 
		{

		case 1:

			Instantiate(Levels[0]);
			break;
		case 2:

			Instantiate(Levels[1]);
			break;
		case 3:

			Instantiate(Levels[2]);
			break;
		case 4:

			Instantiate(Levels[3]);
			break;
		case 5:

			Instantiate(Levels[4]);
			break;
		case 6:

			Instantiate(Levels[5]);
			break;
		
		case 7:
			
			Instantiate(Levels[6]);
			break;
		case 8:
			
			Instantiate(Levels[7]);
			break;
		case 9:
			
			Instantiate(Levels[8]);
			break;
		case 10:
			
			Instantiate(Levels[9]);
			break;
		case 11:
			
			Instantiate(Levels[10]);
			break;
		case 12:
			
			Instantiate(Levels[11]);
			break;
		
		case 13:
			
			Instantiate(Levels[12]);
			break;
		case 14:
			
			Instantiate(Levels[13]);
			break;
		case 15:
			
			Instantiate(Levels[14]);
			break;
		case 16:
			
			Instantiate(Levels[15]);
			break;
		case 17:
			
			Instantiate(Levels[16]);
			break;
		case 18:
			
			Instantiate(Levels[17]);
			break;
		
		case 19:
			
			Instantiate(Levels[18]);
			break;
		case 20:
			
			Instantiate(Levels[19]);
			break;

		}


	}
}
