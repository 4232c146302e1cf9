/*
 * Gun1 sets each weapon's haveWeapon flag from its PlayerPrefs key, where 1 means owned and a
 * missing key reads as 0.
 */
using UnityEngine;

public class Haveweapon : MonoBehaviour{
    public GameObject mp5;
    public GameObject m1911;
    public GameObject Ak47;
    public GameObject sniper;
    void Start () {
	
	}
	void Update () {
	
	}
    public void Gun1(){
        if (PlayerPrefs.GetInt("MP5") == 1){
            // Each object must carry a WeaponBehavior component, or GetComponent returns null and
            // this line throws.
            mp5.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else{
            mp5.GetComponent<WeaponBehavior>().haveWeapon = false;
        }
        if (PlayerPrefs.GetInt("M1911") == 1){
            Debug.Log("m1911");
            m1911.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else{
            m1911.GetComponent<WeaponBehavior>().haveWeapon = false;
        }
        if (PlayerPrefs.GetInt("AK47") == 1){
            // Owning the AK47 also sets the static Gunselect.gunnumber to 3, replacing the 2 that
            // Gunselect.Gun stores.
            Gunselect.gunnumber = 3;
            Ak47.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else{
            Ak47.GetComponent<WeaponBehavior>().haveWeapon = false;
        }
        if (PlayerPrefs.GetInt("Sniper") == 1){
            sniper.GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        else{
            sniper.GetComponent<WeaponBehavior>().haveWeapon = false;
        }
    }
}
