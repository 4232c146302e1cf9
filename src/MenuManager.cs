/*
 * Switches the menu scene between main menu, exit prompt, level selection and settings using a
 * PanelName string that the public methods set and Update applies every frame. It opens on level
 * selection when Gamemanager.iscomplete is true, which Gamemanager.next sets after a finished
 * level.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
    public GameObject Mainmenu;
    public GameObject Escape;
    public GameObject levelselection;
    public GameObject settingpanel;
    public string PanelName;

    void Start () {
        PanelName = "Mainmenu";
        if (Gamemanager.iscomplete){
            PanelName = "levelselection";
        }
        else{
            PanelName = "Mainmenu";
        }
    }//Start
	void Update () {//Update
        // Forced to 1 every frame because the game scene can leave time at 0 when it loads this
        // scene.
        Time.timeScale = 1;
        // Holding Escape opens the exit prompt only while the main menu is visible.
        if (Input.GetKey(KeyCode.Escape) && (Mainmenu.activeSelf)){
            PanelName = "Escape";
        }
        switch (PanelName){
            case ("Mainmenu"):
                Mainmenu.gameObject.SetActive(true);
                Escape.gameObject.SetActive(false);
                levelselection.gameObject.SetActive(false);
                settingpanel.gameObject.SetActive(false);
                break;
            case ("Escape"):
                Escape.gameObject.SetActive(true);
                Mainmenu.gameObject.SetActive(false);
                levelselection.gameObject.SetActive(false);
                settingpanel.gameObject.SetActive(false);
                break;
            case ("levelselection"):
                Escape.gameObject.SetActive(false);
                Mainmenu.gameObject.SetActive(false);
                levelselection.gameObject.SetActive(true);
                settingpanel.gameObject.SetActive(false);
                break;
            // Home shows the same panels as Mainmenu.
            case ("Home"):
                Mainmenu.SetActive(true);
                Escape.gameObject.SetActive(false);
                levelselection.gameObject.SetActive(false);
                settingpanel.gameObject.SetActive(false);
                break;
            case ("settingpanel"):
                Escape.gameObject.SetActive(false);
                Mainmenu.gameObject.SetActive(false);
                levelselection.gameObject.SetActive(false);
                settingpanel.gameObject.SetActive(true);
                break;
        }
        // Holding F erases every PlayerPrefs key, including level unlocks, gun ownership and the
        // music setting.
        if (Input.GetKey(KeyCode.F)){
            Debug.Log("deleted");
            PlayerPrefs.DeleteAll();
        }
	}//Update
	public void Nobutton(){
        // Acts only while the exit prompt is shown: it returns to the main menu and shows an
        // interstitial ad.
        if (Escape.gameObject.activeSelf){
            PanelName = "Mainmenu";
            AdsManager.Instance.ShowInterstitial();
        }
	}//Nobutton
	public void Play(){
        PanelName = "levelselection";
    }
	public void Back(){
        PanelName = "Mainmenu";
    }
	public void setting(){
        PanelName = "settingpanel";
    }
	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void yes(){
        Application.Quit();
    }
	/// <summary>
	/// moregame and rateus open the same external page.
	/// </summary>
	public void moregame(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.rentatra.CounterTerrorist.strike&hl=en");
    }
	public void rateus(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.rentatra.CounterTerrorist.strike&hl=en");
    }
	public void HomeLevelManager(){
        PanelName = "Home";
    }
}//Class
