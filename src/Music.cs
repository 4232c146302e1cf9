/*
 * Plays this object's AudioSource and keeps the on and off icons in step with the "Musicon" string
 * in PlayerPrefs. Start writes back "False" only if that is already stored and "True" otherwise,
 * so a missing key becomes "True". Musiconoff flips the value and saves at once, and Update reacts
 * each frame by swapping the icons and pausing or resuming the source.
 */
using UnityEngine;
using UnityEngine.UI;

public class Music : MonoBehaviour {
    public GameObject musicon;
    public GameObject musicoff;

    void Start () {
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().volume = 1.0f;
        if (PlayerPrefs.GetString("Musicon") == "False") {
            PlayerPrefs.SetString("Musicon", "False");
            PlayerPrefs.Save();
        } else {           
            PlayerPrefs.SetString("Musicon", "True");
            PlayerPrefs.Save();
        }
    }

    void Update () {
        if (PlayerPrefs.GetString("Musicon") == "True"){
            musicon.gameObject.SetActive(true);
            musicoff.gameObject.SetActive(false);
            if (GetComponent<AudioSource>().isPlaying){
                GetComponent<AudioSource>().Pause();
            }
        }
        else if (PlayerPrefs.GetString("Musicon") == "False"){
            musicon.gameObject.SetActive(false);
            musicoff.gameObject.SetActive(true);
            if (!GetComponent<AudioSource>().isPlaying){
                GetComponent<AudioSource>().Play();
            }
        }

    }

    /// <summary>
    /// After PlayerPrefs.DeleteAll, the key reads as empty and neither branch here or in Update
    /// runs until Start runs again.
    /// </summary>
    public void Musiconoff () {
        if (PlayerPrefs.GetString("Musicon") == "True"){
            musicon.gameObject.SetActive(false);
            musicoff.gameObject.SetActive(true);
            PlayerPrefs.SetString("Musicon", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("Musicon") == "False"){
            musicon.gameObject.SetActive(true);
            musicoff.gameObject.SetActive(false);
            PlayerPrefs.SetString("Musicon", "True");
            PlayerPrefs.Save();
        }
	}
}
