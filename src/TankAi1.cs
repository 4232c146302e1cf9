/*
 * Same tank turret behavior without a firing sound: it aims at the Player, and every 1.5 seconds,
 * while within 2 units of its tank object, it spawns bullet and muzzle prefabs and takes 0.02 off
 * the "Health" slider. A slider at or below zero sets the Gamemanager panel to game over. From 4
 * hits it spawns an "Explosion", decrements Gamemanager.totalenemy once and destroys itself a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
public class TankAi1 : MonoBehaviour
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
    // Use this for initialization
    void Start()
    {

        // Looks up "tankpoint2" by name.
        tankpoint = GameObject.Find("tankpoint2");
        player = GameObject.FindGameObjectWithTag("Player");
        bullet = (GameObject)Resources.Load("Bullet", typeof(GameObject));
        muzzle = (GameObject)Resources.Load("GunMuzzleBig", typeof(GameObject));
        blast = (GameObject)Resources.Load("Explosion", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(transform.position, tank.transform.position);
        // tankhit 0 to 3 keeps the tank active; 4 and up falls to the death branch.
        if (tankhit == 0 || tankhit < 4)
        {
            // Outside 2 units the timer is not advanced, so the counter holds its value until the
            // tank is back in range.
            if (distance < 2f)
            {
                var lookrot = Quaternion.LookRotation(player.transform.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 2.3f * Time.deltaTime);
                firerate = 1.5f;
                counter += Time.deltaTime;
                if (firerate < counter)
                {
                    if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy != 0)
                    {
                        Instantiate(bullet, spawn.transform.position, spawn.transform.rotation);
                        Instantiate(muzzle, spawn.transform.position, spawn.transform.rotation);
                        // 0.02 per shot, so ten shots remove 0.2 from the slider.
                        GameObject.Find("Health").GetComponent<Slider>().value -= 0.02f;
                    }
                    else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.2 && Gamemanager.totalenemy != 0)
                    {

                        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                    }
                    // Reset after every expiry whether or not a shot was fired.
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

            // Single-run guard so the explosion and the decrement are not repeated on later
            // frames.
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
