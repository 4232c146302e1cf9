/*
 * A stationary enemy that turns toward the object tagged Player and fires on a fixed timer. Each
 * shot spawns the "Bullet" and "Muzzle" prefabs from Resources and takes a small amount off the
 * scene's "Health" slider. It shares state through the static Gamemanager.totalenemy count and the
 * Gamemanager on "Gamemaster". Firing stops once that count is zero, and a slider at or below zero
 * sets the panel name to game over. Death is driven by the public standbulletfire counter; it
 * lowers the count and can start the "complete" coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
public class StandAi : MonoBehaviour
{
    private Animator standanim;
    public GameObject player;
    public GameObject bullet;
    public float health = 100f;
    public bool isdead;

    public GameObject spawnpoint;
    private float counter;

    private int togle;
    public Scrollbar healthbar;

    /// <summary>
    /// Hit count read every frame. The values 0 and 1 keep the enemy active, and 2 or more sends it
    /// into the death branch.
    /// </summary>
    public int standbulletfire;

    public GameObject muzzle;

    public AudioClip Enemyfire;

    // Use this for initialization
    void Start()
    {
        standbulletfire = 0;
        player = GameObject.FindGameObjectWithTag("Player");
        standanim = GetComponent<Animator>();

        bullet = (GameObject)Resources.Load("Bullet", typeof(GameObject));
        muzzle = (GameObject)Resources.Load("Muzzle", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        // The first test is covered by the second, so this is simply standbulletfire below 2.
        if (standbulletfire == 0 || standbulletfire < 2)
        {

            var lookrot = Quaternion.LookRotation(player.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 5 * Time.deltaTime);
            float firerate = 1.5f;
            standanim.SetFloat("Firing", 0f);
            counter += Time.deltaTime;
            // counter adds up frame time, so a shot comes on the first frame after more than 1.5
            // seconds; at 60 fps that is about the 91st frame.
            if (firerate < counter)
            {
                if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy != 0)
                {
                    standanim.SetFloat("Firing", 1f);

                    Instantiate(bullet, spawnpoint.transform.position, spawnpoint.transform.rotation);
                    Instantiate(muzzle, spawnpoint.transform.position, spawnpoint.transform.rotation);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(Enemyfire);
                    // Each shot lowers the slider by 0.001, so 100 shots remove 0.1.
                    GameObject.Find("Health").GetComponent<Slider>().value -= 0.001f;
                }
                else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.1 && Gamemanager.totalenemy != 0)
                {
                    Debug.Log("health");
                    GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                    standanim.SetFloat("Firing", 0f);
                }
                // Reset on every timer expiry, whether or not a shot was fired.
                counter = 0f;

            }

        }
        else if (standbulletfire >= 1)
        {
            
            // togle limits the death work to one frame; without it, totalenemy would drop again on
            // every frame of the 5-second Destroy delay.
            if (togle == 0)
            {
                standanim.SetBool("Dead", true);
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
