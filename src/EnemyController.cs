/*
 * Drives an enemy that wanders with a random walk clip until it touches a "Follow" trigger, then
 * chases that tagged object and attacks the player. Contact with "Player" plays the attack and,
 * 0.8 s later, sets the PlayerPrefs "dead" flag, which is how the death reaches the UI.
 */
using UnityEngine;


public class EnemyController : MonoBehaviour
{
		public Animation anim;
		public Transform target;
		public float speed ;

		bool chasing;

		int agresive;

		int idlerandom;

		Transform oldParent;

		bool parentdestr;



		void Start ()
		{
				anim = GetComponent<Animation> ();

				// Integer Range excludes the maximum: agresive is 1 (walk) or 2 (run) and
				// idlerandom is 1 to 4, so every switch case can occur.
				agresive = UnityEngine.Random.Range (1, 3);

		idlerandom = UnityEngine.Random.Range (1, 5);

	switch (idlerandom) {
				case 1:
						anim.Play ("TZ_aggresive_walk_A");
		break;
				case 2:
						anim.Play ("TZ_calm-A_walk");
						break;
				case 3:
						anim.Play ("TZ_calm-B_walk");
						break;
				case 4:
						anim.Play ("TZ_calm-C_walk");
						break;
				}
		}

		void deadWait ()
		{
				PlayerPrefs.SetInt("dead",1);
		}


		void OnTriggerEnter (Collider other)
		{

		
				if (other.tag == "Follow") {
			// Runs once: the enemy detaches from its parent and then destroys that parent, so the
			// enemy itself survives.
			if (!parentdestr) {
				
				gameObject.GetComponent<AudioSource>().enabled = true;
				parentdestr = true;
						oldParent = gameObject.transform.parent;
						gameObject.transform.parent = null;
						Destroy (oldParent.gameObject);

				}

						chasing = true;
						if (agresive == 1) {
								anim.Play ("TZ_aggresive_walk_A");

								speed = 2f;
						} else {
								anim.Play ("TZ_aggresive_run_A");
								speed = 6;
						}
						// The target is the first "Follow"-tagged object found, which need not be
						// the collider that entered.
						target = GameObject.FindWithTag ("Follow").transform;
				}



				if (other.tag == "Player") {
						anim.Play ("TZ_aggresive_attack_A");
			Invoke ("deadWait", 0.8f);
				}
		}

		void OnTriggerStay (Collider other)
		{
	
		

		}

		void walkwait ()
		{
				if (agresive == 1) {
						anim.Play ("TZ_aggresive_walk_A");
						speed = 1f;
				} else {
						anim.Play ("TZ_aggresive_run_A");
						speed = 2;
				}
		}

		void OnTriggerExit (Collider other)
		{ 
				if (other.tag == "Player") {
						// One second after the player leaves, the chase resumes at reduced speed:
						// 1 instead of 2, or 2 instead of 6.
						Invoke ("walkwait", 1);
				}
		}

		void Update ()
		{


				// Movement starts only once a "Follow" trigger has set chasing and target.
				if (chasing) {
			
						float step = speed * Time.deltaTime;

						transform.LookAt (target);
						transform.position = Vector3.MoveTowards (this.transform.position, target.position, step);
				}
		}
		
}
