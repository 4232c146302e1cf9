/*
 * A stationary enemy that aims at the object tagged Player and fires every 1.5 seconds, but only
 * while the player is under 200 units away. Outside that range it just resets its firing pose.
 * Each shot spawns "Bullet" and "Muzzle" prefabs, plays Enemyfire and takes 0.003 off the "Health"
 * slider. It reads the static Gamemanager.totalenemy to stop firing when no enemies remain. Its
 * death, driven by the public jeepstandbulletfire count, lowers that count once and starts
 * Gamemanager's "complete" coroutine if it reaches zero with health left.
 */
using UnityEngine;
using UnityEngine.UI;
public class StandAi1 : MonoBehaviour
{
    private Animator standanim1;
    public GameObject player;
    public GameObject bullet;
    public float health = 100f;
    public bool isdead;

    public GameObject spawnpoint;
    private float counter;

    private int togle;
    public Scrollbar healthbar;

    /// <summary>
    /// Values 0 and 1 keep this enemy active; from 2 upward Update runs the death branch.
    /// </summary>
    public int jeepstandbulletfire;

    /// <summary>
    /// Public so the last measured range to the player can be read.
    /// </summary>
    public float distance;

    public GameObject muzzle;

    public AudioClip Enemyfire;
    public GameObject blast;

    // Use this for initialization
    void Start()
    {
        jeepstandbulletfire = 0;
        player = GameObject.FindGameObjectWithTag("Player");
        standanim1 = GetComponent<Animator>();

        bullet = (GameObject)Resources.Load("Bullet", typeof(GameObject));
        muzzle = (GameObject)Resources.Load("Muzzle", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        if (jeepstandbulletfire == 0 || jeepstandbulletfire < 2)
        {
            // Recomputed every frame, so the range gate follows the player as it moves.
            distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
            // At 200 units or more the timer does not advance, and firing resumes from the stored
            // counter when the player comes back in range.
            if (distance < 200f)
            {
                var lookrot = Quaternion.LookRotation(player.transform.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 5 * Time.deltaTime);
                float firerate = 1.5f;
                standanim1.SetFloat("Firing", 0f);
                counter += Time.deltaTime;
                if (firerate < counter)
                {
                    if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy != 0)
                    {
                        standanim1.SetFloat("Firing", 1f);

                        Instantiate(bullet, spawnpoint.transform.position, spawnpoint.transform.rotation);
                        Instantiate(muzzle, spawnpoint.transform.position, spawnpoint.transform.rotation);
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Enemyfire);
                        // At 0.003 per shot, roughly 33 shots remove 0.1.
                        GameObject.Find("Health").GetComponent<Slider>().value -= 0.003f;
                        Debug.Log("player hit");
                    }
                    else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.1 && Gamemanager.totalenemy != 0)
                    {
                        Debug.Log("health");
                        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                    }
                    // Cleared after every expiry, so the next shot again needs more than 1.5
                    // seconds of in-range time.
                    counter = 0f;

                }
            }
            else
            {
                standanim1.SetFloat("Firing", 0f);
            }


        }
        else if (jeepstandbulletfire >= 1)
        {
            
            // One-time guard: without it totalenemy would be decremented on each frame until the
            // delayed Destroy runs.
            if (togle == 0)
            {
                standanim1.SetBool("Dead", true);
                Destroy(gameObject, 5f);

                Gamemanager.totalenemy--;
                if (Gamemanager.totalenemy == 0 && GameObject.Find("Health").GetComponent<Slider>().value > 0f)
                {
                    GameObject.Find("Gamemaster").GetComponent<Gamemanager>().StartCoroutine("complete");
                }
            }
            togle = 1;
            Debug.Log("stanenemyhit");
        }
    }
}
