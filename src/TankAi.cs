/*
 * A tank turret that aims at the Player and fires every 1.5 seconds, but only while this object is
 * within 2 units of the object in its tank field; otherwise it just logs. Each shot spawns
 * "Bullet" and "GunMuzzleBig" prefabs, plays tankfire and takes 0.02 off the "Health" slider. Once
 * tankhit reaches 4, it spawns an "Explosion" at spawn, lowers Gamemanager.totalenemy once and
 * destroys itself after one second. This death branch does not start the "complete" coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
public class TankAi : MonoBehaviour
{

    public GameObject player;
    public GameObject spawn;
    public GameObject bullet;
    public GameObject muzzle;
    public GameObject blast;
    public GameObject tankpoint;
    public float distance;
    private float firerate;

    private float counter;
    public int tankhit;

    private int togle;
    public GameObject tank;
    public AudioClip tankfire;
    // Use this for initialization
    void Start()
    {
        tankpoint = GameObject.Find("tankpoint");
        player = GameObject.FindGameObjectWithTag("Player");
        bullet = (GameObject)Resources.Load("Bullet", typeof(GameObject));
        muzzle = (GameObject)Resources.Load("GunMuzzleBig", typeof(GameObject));
        blast = (GameObject)Resources.Load("Explosion", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        // Measured to the assigned tank object, not to the player, so tank must be set before the
        // first frame.
        distance = Vector3.Distance(transform.position, tank.transform.position);
        // Values 0 to 3 stay active. The else branch below therefore runs only from 4 upward, even
        // though it tests for 3.
        if (tankhit == 0 || tankhit < 4)
        {
            if (distance < 2f)
            {
                var lookrot = Quaternion.LookRotation(player.transform.position - transform.position);
                // Turn rate 2.3 per second of Slerp factor, slower than the infantry enemies' 5.
                transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 2.3f * Time.deltaTime);
                firerate = 1.5f;
                counter += Time.deltaTime;
                if (firerate < counter)
                {
                    if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy != 0)
                    {
                        Instantiate(bullet, spawn.transform.position, spawn.transform.rotation);
                        Instantiate(muzzle, spawn.transform.position, spawn.transform.rotation);
                        gameObject.GetComponent<AudioSource>().PlayOneShot(tankfire);
                        // Ten shots at 0.02 take 0.2 off the slider.
                        GameObject.Find("Health").GetComponent<Slider>().value -= 0.02f;
                    }
                    else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.2 && Gamemanager.totalenemy != 0)
                    {

                        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                    }
                    counter = 0f;
                }
            }
            else
            {
                Debug.Log("distance greater");
            }
        }
        else if (tankhit >= 3)
        {

            // togle makes the explosion and the totalenemy decrement happen a single time during
            // the one-second Destroy delay.
            if (togle == 0)
            {
                Instantiate(blast, spawn.transform.position, spawn.transform.rotation);
                Gamemanager.totalenemy--;
                Destroy(gameObject, 1f);

            }
            togle = 1;

        }

    }

}
