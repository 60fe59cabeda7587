/*
 * Plays a gun's shoot and reload sequences from UI button calls, using one AudioSource and a timed
 * chain of Invoke calls. The shotwait flag blocks new shots or reloads until shootwait clears it
 * and returns to idle.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{

		 public AudioClip Shot;

	 public AudioClip Reload;

	 public AudioClip BulletHol;

		 public Animation anim;

		 public ParticleSystem dust;

		 public GameObject BuitHol;

		 public GameObject bulletPrefab;
		 public Transform bulletSpawn;

		 bool shotwait;



		 void Start ()
		{
				anim = GetComponent<Animation> ();

				Invoke ("Idlewait", 2f);

		}

		 void Idlewait ()
		{
				anim.Play ("Gun05Idle");
		}

		public void ReloadGun ()
		{
				if (!shotwait) {
						shotwait = true;
						// Each clip change replaces whatever the shared AudioSource was playing.
						GetComponent<AudioSource> ().clip = Reload;
						anim.Play ("Gun05Reload");
						GetComponent<AudioSource> ().Play ();	
						
						Invoke ("shootwait", 1.5f);
				}
		}

		public void ShootButton ()
		{
				if (!shotwait) {
						shotwait = true;
			
						// Stays 1 until raycasthitt spends it, for 0.1 s at most, when fireload resets it.
						PlayerPrefs.SetInt ("firehit", 1);
			
						GetComponent<AudioSource> ().clip = Shot;
						
						dust.Play ();
			
						anim.Play ("Gun05Shoot");
						GetComponent<AudioSource> ().Play ();	

						// Timeline from the press: firehit cleared at 0.1 s, reload clip at 0.7 s,
						// bullet hole at 1.0 s, its sound at 1.6 s, then unlock and idle at 1.8 s.
						Invoke ("fireload", 0.1f);

						Invoke ("reload", 0.7f);

						Invoke ("shootwait", 1.8f);	
				}
		}

		 void fireload ()
		{
				PlayerPrefs.SetInt ("firehit", 0);
		}

		 void shootwait ()
		{
				shotwait = false;
				Idlewait ();
		}

		 void reload ()
		{
				GetComponent<AudioSource> ().clip = Reload;

				anim.Play ("Gun05Reload");
				GetComponent<AudioSource> ().Play ();	

				Invoke ("HollWait", 0.3f);
		}

		 void HollWait ()
		{
		GameObject holl =(GameObject) Instantiate (BuitHol);
		// The hole is placed at the object named "BulletHoles", not at any hit point.
		holl.transform.position = GameObject.Find("BulletHoles").transform.position;
		Invoke ("HollSound", 0.6f);
		}

		 void HollSound ()
		{
		GetComponent<AudioSource> ().clip = BulletHol;
		GetComponent<AudioSource> ().Play ();	
		}

		 void Update ()
		{
	

		}
    void Fire()
	{
		var bullet = (GameObject)Instantiate(
			bulletPrefab,
			bulletSpawn.position,
			bulletSpawn.rotation);
		
		// The bullet flies along the spawn's forward at 100 units per second and is removed after
		// 2 s.
		bullet.GetComponent<Rigidbody>().velocity = bullet.transform.forward * 100;
		
		Destroy(bullet, 2.0f);
	}
}
