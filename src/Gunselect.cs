/*
 * Gun() marks the M1911 as owned in PlayerPrefs and sets the static gunnumber to 2.
 */
using UnityEngine;

public class Gunselect : MonoBehaviour {
    public static int gunnumber;
	void Start () {
	
	}
	void Update () {
	
	}
    public void Gun(){
        PlayerPrefs.SetInt("M1911",1);
        gunnumber = 2;
        Debug.Log("gun1");
    }
}
