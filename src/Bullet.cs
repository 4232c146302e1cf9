/*
 * Homes a projectile on the object tagged Player by turning to face it and moving toward it every
 * frame; the projectile removes itself two seconds after starting.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    public GameObject player;
    private float speed=100;
    private bool hit=false;
	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        Destroy(this.gameObject,2);
    }

    // Update is called once per frame
    void Update () {
            this.transform.LookAt(player.transform.position);
            this.transform.position = Vector3.MoveTowards(this.transform.position, player.transform.position,speed * Time.deltaTime);

            // hit lasts only one frame: the trigger sets it and this line clears it.
            if (hit) {
            hit = false;
        }
    }
    private void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Player")
        {
            hit = true;
            Debug.Log("playerhit");
        }
    }
}
