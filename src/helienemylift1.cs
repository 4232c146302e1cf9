/*
 * Flies a helicopter toward the object tagged "liftpoint", turning and moving at speed units per
 * second. Once within 3 units, it lines up with the point's rotation and drops a "helisoldier"
 * prefab at lifting every 4 seconds, showing the object tagged "roop" as it does. After three
 * drops, delayroop heads it back toward the object named "H" and hides the rope. Setting destroy
 * to true stops all of this.
 */
using System.Collections;
using UnityEngine;

public class helienemylift1 : MonoBehaviour {
	public GameObject liftpoint;
	private Transform firstpos;
	public GameObject lifting;
	public GameObject player;
	public float speed = 4;
	public bool destroy;
	public int soildierno;
	public GameObject soildier;
	private float counter;
    public GameObject roop;
    // Use this for initialization
    void Start () {
        roop=GameObject.FindGameObjectWithTag("roop");
        // Hidden at start and shown only once the first drop happens.
        roop.SetActive(false);
        destroy =false;
		liftpoint=GameObject.FindGameObjectWithTag ("liftpoint");
		player=GameObject.FindGameObjectWithTag ("Player");
		firstpos = GameObject.Find ("H").transform;
		soildier=(GameObject)Resources.Load ("helisoldier", typeof(GameObject));
	}
	
	// Update is called once per frame
	void Update () {
		if (!destroy) {
			// Drops while soildierno is 0 through 2, which is three soldiers. The value 3 triggers
			// the leaving coroutine.
			if (soildierno <= 2)
            {
                float distance = Vector3.Distance(liftpoint.transform.position, transform.position);
				// At exactly 3 units neither branch runs, so that frame neither moves nor advances
				// the drop timer.
				if (distance > 3) {
					var lookrot = Quaternion.LookRotation (liftpoint.transform.position - transform.position);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookrot, 10 * Time.deltaTime);
                    // At the default speed of 4, a liftpoint 40 units away takes about 10 seconds
                    // to reach.
                    transform.position = Vector3.MoveTowards(transform.position, liftpoint.transform.position, speed * Time.deltaTime);
                }
				if (distance < 3) {

					transform.rotation = Quaternion.Slerp (transform.rotation, liftpoint.transform.rotation, 3 * Time.deltaTime);
					float firerate = 4f;
					counter += Time.deltaTime;
					// The timer only runs while hovering, so three drops take just over 12 seconds
					// at the point.
					if (firerate < counter) {
                        roop.SetActive(true);
                        Instantiate(soildier, lifting.transform.position, lifting.transform.rotation);
                        // soildierno is public; a value set above 3 matches neither branch and
                        // leaves the helicopter still.
                        soildierno++;
                        counter = 0;
                        
                    }
				}
			} else if (soildierno == 3) {
                
                // A new coroutine starts every frame at soildierno 3. Each one moves the helicopter
                // only one frame's step after its 5-second wait.
                StartCoroutine("delayroop");



            }

		}

	}
    IEnumerator delayroop()
    {
        // Every queued coroutine waits its own 5 seconds, so the return steps begin 5 seconds
        // after soildierno first reached 3.
        yield return new WaitForSeconds(5f);
        var lookrot = Quaternion.LookRotation(firstpos.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 1 * Time.deltaTime);
        transform.position = Vector3.MoveTowards(transform.position, firstpos.position, speed * Time.deltaTime);
        roop.SetActive(false);
    }
}
