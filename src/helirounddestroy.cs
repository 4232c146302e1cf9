/*
 * Once the public firehit count exceeds 3 (from 4 hits on), spawns one "Explosion" at spawn and
 * destroys this object 0.3 seconds later; togle keeps the explosion from repeating.
 */
using UnityEngine;

public class helirounddestroy : MonoBehaviour
{
    public int firehit;
    public GameObject heliblast;
    public GameObject spawn;
    public int togle;
    // Use this for initialization
    void Start()
    {
        heliblast = (GameObject)Resources.Load("Explosion", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        if (firehit > 3)
        {
            if (togle == 0)
            {
                Instantiate(heliblast, spawn.transform.position, spawn.transform.rotation);
                Destroy(gameObject, 0.3f);

            }
            togle = 1;

        }
    }
}
