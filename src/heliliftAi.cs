/*
 * A soldier that falls under gravity until its trigger touches a collider tagged "grounded". It
 * then runs to one of six waypoints named "p1" to "p6", chosen at random in Start. Once closer
 * than a random 5 to 7 units, it stands and fires at the Player through FiringStart; each shot
 * takes 0.002 off the "Health" slider. A slider at or below zero sets the Gamemanager panel to
 * game over. When bulletfire reaches 2, it plays the death animation, lowers
 * Gamemanager.totalenemy once and may start the "complete" coroutine.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
public class heliliftAi : MonoBehaviour
{

    private Animator anim;
    private NavMeshAgent agent;
    public bool isdead;
    public bool isground;

    public GameObject[] targets;
    public GameObject player;
    public int target;
    private float dis;

    public GameObject spawn;
    public GameObject bullet;
    public GameObject muzzle;
    private float counter;

    public Scrollbar healthbar;
    public int bulletfire;
    private int togle;
    public AudioClip enemyfire;


    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        // GameObject.Find returns null for a name it cannot locate, so all of "p1" to "p6" must
        // exist for Update's targets[target] lookups.
        targets = new GameObject[6];
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = GameObject.Find("p" + (i + 1));
        }
        player = GameObject.FindGameObjectWithTag("Player");
        bullet = (GameObject)Resources.Load("Bullet", typeof(GameObject));
        muzzle = (GameObject)Resources.Load("Muzzle", typeof(GameObject));


        // The integer Random.Range excludes its upper bound, giving an index from 0 to 5 that fits
        // the six slots.
        target = Random.Range(0, targets.Length);
        // The float overload can return any value from 5 to 7, for example 6.2, so soldiers stop
        // at slightly different distances.
        dis = Random.Range(5f, 7f);
    }

    // Update is called once per frame
    void Update()
    {

        // Same as bulletfire below 2; the death branch therefore runs from 2 upward.
        if (bulletfire == 0 || bulletfire < 2)
        {
            if (!isground)
            {

                anim.SetFloat("Aiming", 0f);
                // Gravity is re-enabled every frame while airborne; landing is detected only
                // through OnTriggerEnter.
                GetComponent<Rigidbody>().useGravity = true;
            }
            else if (isground)
            {

                anim.SetFloat("Aiming", 1f);
                float distance = Vector3.Distance(targets[target].transform.position, transform.position);
                if (distance > dis)
                {
                    // These values feed the agent and the run animation; the position itself is
                    // moved directly below at 3 units per second.
                    agent.speed = 8f;
                    anim.SetFloat("VelocityZ", 8f);
                    var lookrot = Quaternion.LookRotation(targets[target].transform.position - transform.position);
                    transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 4 * Time.deltaTime);

                    transform.position = Vector3.MoveTowards(transform.position, targets[target].transform.position, 3f * Time.deltaTime);



                }
                else if (distance < dis)
                {
                    FiringStart();
                }
            }
        }
        else if (bulletfire >= 1)
        {
            
            // One-time guard so totalenemy is lowered once, not on each frame of the 5-second
            // Destroy delay.
            if (togle == 0)
            {
                anim.SetBool("Dead", true);
                Destroy(gameObject, 5f);

                Gamemanager.totalenemy--;
                if (Gamemanager.totalenemy == 0 && GameObject.Find("Health").GetComponent<Slider>().value > 0f)
                {
                    GameObject.Find("Gamemaster").GetComponent<Gamemanager>().StartCoroutine("complete");
                }
            }
            togle = 1;
        }


    }
    /// <summary>
    /// Called each frame the soldier is within range. It turns toward the player, holds the aiming
    /// pose and advances a shared timer; counter is only advanced here, so time spent walking does
    /// not count toward a shot.
    /// </summary>
    void FiringStart()
    {
        var lookrot = Quaternion.LookRotation(player.transform.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 5 * Time.deltaTime);
        anim.SetFloat("VelocityZ", 0f);
        anim.SetFloat("Firing", 0.2f);
        float firerate = 2f;
        counter += Time.deltaTime;
        // With firerate 2, a shot needs more than 2 seconds in range; at 60 fps that is about the
        // 121st frame.
        if (firerate < counter)
        {
            if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy != 0)
            {

                Instantiate(bullet, spawn.transform.position, spawn.transform.rotation);
                Instantiate(muzzle, spawn.transform.position, spawn.transform.rotation);
                gameObject.GetComponent<AudioSource>().PlayOneShot(enemyfire);
                GameObject.Find("Health").GetComponent<Slider>().value -= 0.002f;
            }
            else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.2 && Gamemanager.totalenemy != 0)
            {

                GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                anim.SetFloat("Firing", 0f);
            }
            counter = 0f;

        }

    }
    /// <summary>
    /// Entering a "grounded" trigger is the only transition shown into the ground state, and
    /// isground stays true afterwards.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "grounded")
        {
            isground = true;
            Debug.Log("grounded");

        }
    }
}
