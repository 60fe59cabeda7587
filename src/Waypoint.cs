using UnityEngine;

/// <summary>
/// A walking node that AI reads: the nodes it links to, and whether it is an action node or a traffic
/// node and, if so, whether its light is red. Set in the scene.
/// </summary>
public class Waypoint : MonoBehaviour
{
	public GameObject[] possibleNodes;

	public bool actionNode;

	public bool trafficNode;

	public bool redLight;
}
