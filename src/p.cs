/*
 * Plays a helicopter arrival. On Start it finds the player by tag and three other objects by name,
 * plays heliaudio through its AudioSource, and hides the player, CF-FPP and Helicopter move
 * objects. Update moves this object toward point1 at speed units per second. Once it is within 0.5
 * units, the heliappear coroutine waits one second, then swaps this object out for the hidden ones
 * and sets the Gamemaster panel to Gameplaypanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class p : MonoBehaviour
{

    public GameObject point;
    public float speed = 10f;
    public float distance;
    public GameObject helimove1;
    public GameObject cfpp;
    public AudioClip heliaudio;
    public GameObject player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        gameObject.GetComponent<AudioSource>().PlayOneShot(heliaudio);
        cfpp = GameObject.Find("CF-FPP");
        point = GameObject.Find("point1");
        helimove1 = GameObject.Find("Helicopter move");
        helimove1.gameObject.SetActive(false);
        cfpp.gameObject.SetActive(false);
        player.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, point.transform.position, speed * Time.deltaTime);
        distance = Vector3.Distance(transform.position, point.transform.position);
        if (distance < .5)
        {
            StartCoroutine("heliappear");
        }
    }
    IEnumerator heliappear()
    {
        yield return new WaitForSeconds(1f);
        helimove1.gameObject.SetActive(true);
        gameObject.SetActive(false);
        player.gameObject.SetActive(true);
        GameObject.Find("Gamemaster").GetComponent<Gamemanager>().Panelname = "Gameplaypanel";
        cfpp.gameObject.SetActive(true);
    }
}
