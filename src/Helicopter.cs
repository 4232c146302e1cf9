/*
 * Sets the global listener volume to 1, plays the clip once, and spins the upper and back objects
 * by fixed degrees every frame.
 */
using UnityEngine;

public class Helicopter : MonoBehaviour {
    public GameObject upper;
    public GameObject back;
    public AudioClip heliaudio;
    void Start()
    {
        AudioListener.volume = 1;
        gameObject.GetComponent<AudioSource>().PlayOneShot(heliaudio);
    }
    void Update () {
        upper.transform.Rotate(0,138.2675f,0);
        back.transform.Rotate(100.396f,0,0);
    }
}
