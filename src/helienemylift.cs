using System.Collections;
using UnityEngine;

/// <summary>
/// A helicopter that flies to the liftpoint, lowers the rope, drops soldiers at intervals, then
/// waits and pulls the rope back up.
/// </summary>
public class helienemylift : MonoBehaviour {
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
        roop.SetActive(false);
        destroy =false;
		liftpoint=GameObject.FindGameObjectWithTag ("liftpoint");
		player=GameObject.FindGameObjectWithTag ("Player");
		// firstpos is the return point used by delayroop. It comes from the object named "H".
		firstpos = GameObject.Find ("H").transform;
		soildier=(GameObject)Resources.Load ("helisoldier", typeof(GameObject));
	}
	
	// Update is called once per frame
	void Update () {
		if (!destroy) {
			// Drops continue while soildierno is 0 through 4, which gives five soldiers in all. At
			// exactly 5 the helicopter switches to leaving.
			if (soildierno <= 4)
            {
                float distance = Vector3.Distance(liftpoint.transform.position, transform.position);
				// When distance is exactly 3, neither branch runs, so that frame does nothing.
				if (distance > 3) {
					var lookrot = Quaternion.LookRotation (liftpoint.transform.position - transform.position);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookrot, 10 * Time.deltaTime);
               transform.position = Vector3.MoveTowards(transform.position, liftpoint.transform.position, speed * Time.deltaTime);
                }
				if (distance < 3) {

					transform.rotation = Quaternion.Slerp (transform.rotation, liftpoint.transform.rotation, 3 * Time.deltaTime);
					float firerate = 4f;
					counter += Time.deltaTime;
					// One soldier every 4 seconds once within 3 units. The rope is activated on
					// the first drop.
					if (firerate < counter) {
                        roop.SetActive(true);
                        Instantiate(soildier, lifting.transform.position, lifting.transform.rotation);
                        soildierno++;
                        counter = 0;
                        
                    }
				}
			} else if (soildierno == 5) {
                
                // This is started again on every frame while soildierno is 5. Each run waits 5
                // seconds, then takes a single movement step and hides the rope.
                StartCoroutine("delayroop");



            }

		}

	}
    IEnumerator delayroop()
    {
        yield return new WaitForSeconds(5f);
        var lookrot = Quaternion.LookRotation(firstpos.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, lookrot, 1 * Time.deltaTime);
        transform.position = Vector3.MoveTowards(transform.position, firstpos.position, speed * Time.deltaTime);
        roop.SetActive(false);
    }
}
