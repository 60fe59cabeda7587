using UnityEngine;

/// <summary>
/// The main menu's mission text flag, which splash.Start clears.
/// </summary>
public class MainMenus : MonoBehaviour
{
	public static bool textmission;
}
