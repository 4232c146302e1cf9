/*
 * Drives an enemy that walks a NavMesh to a random object among target1 to target12, then stops
 * there, turns to the player and fires every 2.5 seconds, lowering the scene's "Health" slider
 * with each shot. Once bulletfire reaches 2 it dies a single time, updating Gamemanager's static
 * enemy count and score. changeposition moves it to a new random target after three firing ticks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class EnemyAi : MonoBehaviour
{

    Animator anim;
    public int bulletfire;
    public GameObject player;
    public GameObject spawnpoint;
    public GameObject Muzzle;
    public GameObject Bullet;
    public bool isdead;
    public int bulletcount;
    public GameObject Spawn;
    public AudioClip Enemyfire;
    public Scrollbar healthbar;
    public float PlayerDamage = 0.01f;
   
    float firerate ;
    float counter ;
    public float health = 100;
    NavMeshAgent agent;
    public GameObject cube;
    public float distance;

   public GameObject[] targets;
   public int dest;
   public GameObject targetposition;


    // Use this for initialization
    void Start()
    {
        bulletfire = 0;
        bulletcount = 0;
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        Muzzle = (GameObject)Resources.Load("Muzzle", typeof(GameObject));
        Bullet = (GameObject)Resources.Load("Bullet", typeof(GameObject));
        cube = GameObject.FindGameObjectWithTag("cube");
        agent = GetComponent<NavMeshAgent>();
        
        targets = new GameObject[12];

        for(int i=0;i<targets.Length;i++)
        {
            targets[i] = GameObject.Find("target" +(i+1));
        }
        // Random.Range with ints excludes the upper bound, so dest runs from 0 to 11.
        dest = Random.Range(0, targets.Length);
        targetposition = targets[dest];


    }

    // Update is called once per frame
    void Update()
    {
        // Values below 2 keep the enemy alive; at 2 or more it falls through to the death branch.
        if (bulletfire == 0 || bulletfire< 2)
        {
            distance = Vector3.Distance(agent.transform.position, targetposition.transform.position);
            // Within 5 units of its target the enemy halts and fights; farther away it keeps
            // walking.
            if (distance < 5)
            {
                Quaternion rot = Quaternion.LookRotation((player.transform.position - this.transform.position));
                // Slerp by 5*deltaTime turns a share of the remaining angle each frame, about 8%
                // at 60 fps.
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation,rot, 5 * Time.deltaTime);
                anim.SetFloat("VelocityZ", 0);
                firerate = 2.5f;
                agent.speed = 0;

                counter += Time.deltaTime;

                // counter collects frame time, so a tick comes after 2.5 seconds, about 150 frames
                // at 60 fps.
                if (firerate < counter)
                {
                    if (GameObject.Find("Health").GetComponent<Slider>().value > 0 && Gamemanager.totalenemy != 0)
                    {
                        anim.SetFloat("Firing", 3);
                        Instantiate(Bullet, Spawn.transform.position, Spawn.transform.rotation);
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Enemyfire);
                        Instantiate(Muzzle, Spawn.transform.position, Spawn.transform.rotation);
                        GameObject.Find("Health").GetComponent<Slider>().value -= PlayerDamage;
                    }
                    else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.2 && Gamemanager.totalenemy != 0)
                    {
                        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                        anim.SetFloat("Firing", 0);
                        AdsManager.Instance.ShowHeyzappadd();
                    }

                    // Ticks are counted whether or not a shot fired; changeposition needs three.
                    bulletcount++;
                    counter = 0;
                }


            }


            else
            {
                agent.SetDestination(targetposition.transform.position);
                agent.speed = 10f;
                anim.SetFloat("VelocityZ", 5);

            }


        }
        else if (bulletfire >= 1)
        {
            // togle is set to 1 after this block, so the count decrement and score bonus happen
            // once per enemy.
            if (togle == 0)
            {
                anim.SetBool("Dead", true);
                Destroy(this.gameObject, 5);
                Gamemanager.totalenemy--;
                Gamemanager.score += 5;
                // Only the enemy that brings the count to zero, with health left, starts the
                // completion coroutine.
                if (Gamemanager.totalenemy == 0 && GameObject.Find("Health").GetComponent<Slider>().value>0)
                {

                  
                    GameObject.Find("Gamemaster").GetComponent<Gamemanager>().StartCoroutine("complete");

                }
                agent.speed = 0;
                
            }
            togle = 1;
        }

    }
    public void changeposition()
    {
        // Below three ticks nothing changes; the new random target may repeat the old one.
        if (bulletcount>=3)
        {
            anim.SetFloat("Firing", 0);
            anim.SetFloat("VelocityZ", 5);
            dest = Random.Range(0, targets.Length);
            targetposition = targets[dest];
            Quaternion rot = Quaternion.LookRotation((targetposition.transform.position - this.transform.position));
            // Run once, this Slerp turns only part way toward the target.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rot, 5 * Time.deltaTime);
            distance = Vector3.Distance(agent.transform.position, targetposition.transform.position);
            agent.SetDestination(targetposition.transform.position);
            agent.speed = 10f;
            bulletcount = 0;
        }


    }

    public int togle;
}
