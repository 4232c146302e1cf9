/*
 * Runs the same flight, firing and destruction logic as HeliAi, but flies toward the object tagged
 * helicube2, plays no firing sound and has no change method. Within 2 units of that target it aims
 * at the Player and fires two bullets every 1.5 s, lowering the Health slider by 0.001. Once the
 * public helifire reaches 4 it explodes and counts down Gamemanager.totalenemy once.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliAi1 : MonoBehaviour {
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
    void Start()
    {
        helilook = GameObject.FindGameObjectWithTag("helicube2");
        player = GameObject.FindGameObjectWithTag("Player");
        Bullet = (Resources.Load("Bullet", typeof(GameObject)) as GameObject);
        muzzle = (Resources.Load("Muzzle", typeof(GameObject)) as GameObject);
        blast = (Resources.Load("WW2_Dead", typeof(GameObject)) as GameObject);
    }
    void Update(){
        transform.position = Vector3.MoveTowards(transform.position, helilook.transform.position, speed * Time.deltaTime);
        if ((helifire == 0) || (helifire < 4)){
            distance = Vector3.Distance(transform.position, helilook.transform.position);
            if (distance < 2f){
                Quaternion rotation = Quaternion.LookRotation(player.transform.position - transform.position);// calculate the rotation of the helicopter
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 5 * Time.deltaTime);
                firerate = 1.5f;
                counter += Time.deltaTime;
                if (firerate < counter){
                    // Firing stops once the slider is not above 0 or totalenemy is 0.
                    if (GameObject.Find("Health").GetComponent<Slider>().value > 0f && Gamemanager.totalenemy !=0){
                        Instantiate(Bullet, spawn.transform.position, spawn.transform.rotation);
                        Instantiate(Bullet, spawn1.transform.position, spawn1.transform.rotation);
                        Instantiate(muzzle, spawn.transform.position, spawn.transform.rotation);
                        Instantiate(muzzle, spawn1.transform.position, spawn1.transform.rotation);
                        GameObject.Find("Health").GetComponent<Slider>().value -= 0.001f;
                    }
                    else if (GameObject.Find("Health").GetComponent<Slider>().value <0.1 && Gamemanager.totalenemy != 0)
                    {
                        Debug.Log("health");
                        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "gameoverpanel";
                    }
                    // The counter restarts after each 1.5 s check, whether or not a volley fired.
                    counter = 0;
                }
            }
        }
        else if (helifire >= 3){
            if (togle == 0){
                Debug.Log("helidestroy");
                Instantiate(blast, spawn.transform.position, spawn.transform.rotation);
                // Destroy is deferred by 0.3 s and the object stays live this frame, so the
                // decrement and completion check below still run.
                Destroy(gameObject,0.3f);
                Gamemanager.totalenemy--;
                if (Gamemanager.totalenemy == 0 && GameObject.Find("Health").GetComponent<Slider>().value > 0f){
                    // Starts the private complete coroutine by name.
                    GameObject.Find("Gamemaster").GetComponent<Gamemanager>().StartCoroutine("complete");
                }
            }
            // Set after the first pass, so later frames inside the delay skip the block.
            togle = 1;
            Debug.Log("helidestroy");
        }
    }//update
}//class
