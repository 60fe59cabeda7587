/*
 * Moves an NPC along a graph of waypoint objects and picks its animation from its speed. Awake
 * snaps to the nearest object tagged "Node". Each Update turns toward curNode and walks to it, and
 * within 1.5 units may pause through DoAction before FindNewNode picks a random neighbour listed
 * on that node's Waypoint. The speed field is shared: DoAction sets it to 0 and later to 2, and
 * Update reads it both to move and to choose the idle, walk or run clip.
 */
using UnityEngine;
using System.Collections;
using System;

public class AI : MonoBehaviour
{

		public GameObject ragdoll;

		public GameObject[] possibleNodes;

		public GameObject curNode;

		public GameObject preNode;

		/// <summary>
		/// Holds the pick from FindNewNode; Update clears it after each call so the next search
		/// loop runs again.
		/// </summary>
		GameObject newNode;

		public bool doesActions;

		public bool dontBackTrack;

		public string Action = "idle";

		public string Walk = "walk";

		public string Run = "run";

		public float speed = 0.04f;

		public float damping = 6.0f;

		public bool doesAnimations = true;

		void Awake ()
		{
				curNode = FindStartNode ();

		}
	
		// Update is called once per frame
		public void Update ()
		{

				if (doesAnimations) {

						// Only exactly 0, exactly 2, or 6 and above select a clip; any other
						// speed, the 0.04 default included, leaves the current clip playing.
						if (speed == 0) {
								if (Action != null) {
										GetComponent<Animation> ().Play (Action);
								}
						} else {

								if (speed == 2) {
										if (Walk != null) {
												GetComponent<Animation> ().Play (Walk);
										}
								} else {
										if (speed >= 6) {
												if (Run != null) {
														GetComponent<Animation> ().Play (Run);
												}
										}
								}
												
						}
				}

				if (curNode == null) {
						return;
				}
			
				
				Quaternion lookRotation = Quaternion.LookRotation (curNode.transform.position - transform.position);
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * damping);

				if (Vector3.Distance (curNode.transform.position, transform.position) > 1.5) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
				} else {
						if (doesActions && curNode.GetComponent<Waypoint>().actionNode) {
								// The destination still advances this frame, so the NPC turns
								// toward the new node while DoAction holds speed at 0.
								StartCoroutine (DoAction ());

						}

						if (curNode.GetComponent<Waypoint>().trafficNode && curNode.GetComponent<Waypoint>().redLight) {
								StartCoroutine (DoAction ());
						}
					

						//change destination
						curNode = FindNewNode ();
						newNode = null;

				} 

				//if no new node found then stop the npc
				if (curNode == null) {
						return;
				}

		}
	
		public GameObject FindNewNode ()
		{
				//10 tries otherwise return nothing
				int maxTry = 10;
				possibleNodes = curNode.GetComponent<Waypoint>().possibleNodes;
		
				// Example: with dontBackTrack set and preNode as the only neighbour, all 10 picks
				// are rejected and null is returned, which halts Update.
				while (newNode == null && maxTry-- > 0) {
						newNode = possibleNodes [UnityEngine.Random.Range (0, possibleNodes.Length)];
			
						if (dontBackTrack && newNode == preNode) {
								newNode = null;
						}
				}

				preNode = curNode;
				return newNode;
		}

		public GameObject FindStartNode ()
		{
				// Stays this NPC's own object when nothing carries the "Node" tag.
				GameObject closest = gameObject;
				GameObject[] gos;
				gos = GameObject.FindGameObjectsWithTag ("Node");
				float distance = Mathf.Infinity; 
				Vector3 position = transform.position;

				//Loop through them and find the closest one
				foreach (GameObject go in gos) {
						Vector3 diff = go.transform.position - position;
						float curDistance = diff.sqrMagnitude;
						if (curDistance < distance) {
								closest = go;
								distance = curDistance;
						}
				}

				return closest;
		}

		IEnumerator DoAction ()
		{
				speed = 0;
				// Integer Range excludes the maximum, so the pause lasts 3 to 11 whole seconds
				// before walking resumes at speed 2.
				yield return new WaitForSeconds (UnityEngine.Random.Range (3, 12));
				speed = 2;
		}



}
