/*
 * Stores a music on/off flag in PlayerPrefs under "MusicOn" as the strings "True" or "False", and
 * keeps the two toggle button objects and this object's AudioSource matched to it. Start plays the
 * clip and normalizes the stored value. Update re-applies the flag on every frame. MusicOnOff
 * flips the flag and saves it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    public GameObject MusicOn;
    public GameObject MusicOff;
    void Start () {
        GetComponent <AudioSource >().Play ();

        // Any value other than "False" is rewritten as "True", including the empty string
        // GetString returns for a missing key. After this, the exact string comparisons in Update
        // and MusicOnOff always match one branch.
        if (PlayerPrefs .GetString ("MusicOn") == "False") {
            
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else{
            
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }
    void Update () {
        // Because this check runs every frame, a flag change made by MusicOnOff takes effect on
        // the buttons and audio by the next frame.
        if (PlayerPrefs .GetString ("MusicOn") == "True") {
             MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Pause();
            }
           
        } else if (PlayerPrefs .GetString ("MusicOn") == "False"){
             MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
    /// <summary>
    /// Toggle entry point; it sets button visibility itself and saves immediately, so the new state
    /// persists even if the scene ends before the next Update.
    /// </summary>
    public void MusicOnOff(){
        if (PlayerPrefs .GetString ("MusicOn") == "True") {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs .GetString ("MusicOn") == "False") {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }
}
