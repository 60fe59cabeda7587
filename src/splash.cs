using UnityEngine;
using UnityEngine.UI;

public class splash : MonoBehaviour {
	public Image bar;
	float barint;
	// Use this for initialization
	void Start () {

		MainMenus.textmission = false;

	}
	
	// Update is called once per frame
	void Update () {

		// The bar fills per frame, not per second. It passes 1 after about 34 frames, so the
		// splash lasts longer at a low frame rate.
		barint += 0.03f;
		bar.fillAmount = barint;
		if (barint > 1) {
			
			Application.LoadLevel ("MainMenu");
			
		}
		
	}
}
