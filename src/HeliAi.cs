/*
 * Drives an attack helicopter that flies each frame toward the object tagged helicube. Within 2
 * units it turns toward the Player and fires two bullets every 1.5 s, each volley taking 0.001 off
 * the scene's Health slider. When the slider is no longer above 0 it sets Gamemanager.Panelname to
 * "gameoverpanel". Once the public helifire reaches 4 it explodes, decrements
 * Gamemanager.totalenemy once and, if that leaves 0 with health above 0, starts the level-complete
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliAi : MonoBehaviour {
    public GameObject helilook;
    public GameObject player;
    public float distance;
    public GameObject Bullet;
    public GameObject spawn;
    public GameObject spawn1;
    public int helifire;
    public GameObject muzzle;
    private float firerate;
    private float counter;
    public int togle;
    public GameObject blast;
    public float speed = 10;
    public AudioClip helifiresound;
    public static int helidestroy;
    public int bulletcount;
    public GameObject moveheli;
    /// <summary>
    /// The tag and name lookups must all find objects, or Update throws on first use.
    /// </summary>
    void Start()
    {
        moveheli = GameObject.Find("GameObject");
        helilook = GameObject.FindGameObjectWithTag("helicube");
        player = GameObject.FindGameObjectWithTag("Player");
        Bullet = (Resources.Load("Bullet", typeof(GameObject)) as GameObject);
        muzzle = (Resources.Load("Muzzle", typeof(GameObject)) as GameObject);
        blast = (Resources.Load("WW2_Dead", typeof(GameObject)) as GameObject);

    }
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, helilook.transform.position, speed * Time.deltaTime);
        if ((helifire == 0) || (helifire<4)){
            distance = Vector3.Distance(transform.position, helilook.transform.position);
            if (distance < 2f){
                Quaternion rotation = Quaternion.LookRotation(player.transform.position - transform.position);// calculate the rotation of the helicopter
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 5 * Time.deltaTime);
                firerate = 1.5f;
                counter += Time.deltaTime;
                // The volley fires on the first frame after 1.5 s of scaled time.
                if (firerate < counter){
                    if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy != 0){
                        Instantiate(Bullet, spawn.transform.position, spawn.transform.rotation);
                        Instantiate(Bullet, spawn1.transform.position, spawn1.transform.rotation);
                        Instantiate(muzzle, spawn.transform.position, spawn.transform.rotation);
                        Instantiate(muzzle, spawn1.transform.position, spawn1.transform.rotation);
                        gameObject.GetComponent<AudioSource>().PlayOneShot(helifiresound);
                        GameObject.Find("Health").GetComponent<Slider>().value -= 0.001f;
                    }
                    else if (GameObject.Find("Health").GetComponent<Slider>().value < 0.1 && Gamemanager.totalenemy != 0)
                    {

                        Debug.Log("health");
                        // Reached when health is no longer above 0 while enemies remain. It only
                        // sets the state; Gamemanager's Update shows the panel.
                        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                    }
                    // Resets whether or not a volley fired, so the 1.5 s wait restarts either way.
                    counter = 0;
                }
            }
        }
        else if (helifire >= 3){
            // Update keeps running during the 0.3 s Destroy delay; togle makes the explosion and
            // decrement happen once.
            if (togle == 0)
            {
                Debug.Log("helidestroy");
                Instantiate(blast, spawn.transform.position, spawn.transform.rotation);
                Gamemanager.totalenemy--;
                Destroy(gameObject, 0.3f);
                if (Gamemanager.totalenemy == 0 && GameObject.Find("Health").GetComponent<Slider>().value > 0f){
                    // StartCoroutine with a name reaches Gamemanager's private complete method.
                    GameObject.Find("Gamemaster").GetComponent<Gamemanager>().StartCoroutine("complete");
                }
            }
            togle = 1;
            Debug.Log("helidestroy");
        }
    }//update
    /// <summary>
    /// Each call moves one step of speed × deltaTime toward the object named GameObject, and only
    /// once bulletcount exceeds 4, so reaching it takes repeated calls.
    /// </summary>
    public void change() {
        if (bulletcount>4){
            Debug.Log("move");
            moveheli = GameObject.Find("GameObject");
            transform.position = Vector3.MoveTowards(transform.position, moveheli.transform.position, speed * Time.deltaTime);
        }
    }
}//class
