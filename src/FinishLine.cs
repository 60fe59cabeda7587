using UnityEngine;

/// <summary>
/// The race finish line's player position, which UIManager.Start sets back to 0.
/// </summary>
public class FinishLine : MonoBehaviour
{
	public static int Playerposition;
}
