/*
 * Each frame this casts a ray along the object's forward axis and, when it hits an "Enemy"-tagged
 * collider while the "firehit" PlayerPrefs value is 1, kills that enemy with a random death
 * animation. It also silences the enemy's audio, strips its controller and collider, and detaches
 * it. The "firehit" flag is shared through PlayerPrefs with whatever code sets it.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class raycasthitt : MonoBehaviour {

    public Animation anism;
    public GameObject zombie;
    int deathrandom;
    GameObject enemy;
    // Use this for initialization
    void Start () {

    }
    void destroywait()
    {
        Destroy(zombie);
    }
    // Update is called once per frame
    void Update () {
        RaycastHit hitInfo;
        // The factor of 100 only sets the length of the green debug line; Physics.Raycast
        // normalizes the direction and, with no distance given, reaches any collider ahead.
        Vector3 forward = transform.TransformDirection(Vector3.forward) * 100;
        Debug.DrawRay(transform.position, forward, Color.green);
        if (Physics.Raycast(transform.position, forward, out hitInfo))
        {
            if (hitInfo.collider.tag == "Enemy")
            {

                
                // The flag is consumed here, so one shot kills at most one enemy. A ray on anything
                // else, or on nothing, clears it too.
                if (PlayerPrefs.GetInt("firehit") == 1)
                {
                    PlayerPrefs.SetInt("firehit", 0);
                    enemy = hitInfo.transform.gameObject;

                    // The integer overload excludes its upper bound, so the result is 1 to 4 and
                    // each death animation has a one-in-four chance; default is never reached.
                    deathrandom = UnityEngine.Random.Range(1, 5);

                    switch(deathrandom)
                    {
                        case 1:
                            enemy.GetComponent<Animation>().Play("TZ_death_A");
                            enemy.GetComponent<AudioSource>().enabled = false;
                            break;


                        case 2:
                            enemy.GetComponent<Animation>().Play("TZ_death_B");
                            enemy.GetComponent<AudioSource>().enabled = false;
                            break;

                        case 3:
                            enemy.GetComponent<Animation>().Play("TZ_death_C");
                            enemy.GetComponent<AudioSource>().enabled = false;
                            break;

                        case 4:
                            enemy.GetComponent<Animation>().Play("TZ_death_D");
                            enemy.GetComponent<AudioSource>().enabled = false;
                            break;


                        default:
                            break;
                    }

                    // Destroy takes effect at the end of this frame, after which the body no
                    // longer runs its EnemyController.
                    Destroy(enemy.GetComponent<EnemyController>());


                    // Clearing the parent leaves the body at the scene root, so moving or
                    // destroying the former parent no longer carries it along.
                    enemy.transform.parent = null;
                    // Without a collider the body stops blocking this ray, so later shots reach
                    // whatever lies behind it.
                    Destroy(enemy.GetComponent<Collider>());
                    Destroy(enemy.GetComponent<Collider>());
                }
            }
            else
            {
                PlayerPrefs.SetInt("firehit", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("firehit", 0);
        }
    }
}
