/*
 * Once the public jeepblast count exceeds 2, spawns one "Explosion" at spawn, lowers
 * Gamemanager.totalenemy and destroys the object after 0.3 seconds; togle limits this to one run.
 * Start stops the object's AudioSource.
 */
using UnityEngine;

public class jeepdestroy : MonoBehaviour
{
    public int jeepblast;
    public GameObject blast;
    private int togle;
    public GameObject spawn;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<AudioSource>().Stop();
        blast = (GameObject)Resources.Load("Explosion", typeof(GameObject));
    }

    // Update is called once per frame
    void Update()
    {
        if (jeepblast > 2)
        {

            if (togle == 0)
            {

                Instantiate(blast, spawn.transform.position, spawn.transform.rotation);
                Gamemanager.totalenemy--;
                Destroy(gameObject, 0.3f);
            }
            togle = 1;

        }
    }
}
