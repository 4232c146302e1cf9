/*
 * Runs one combat level. On start it looks up vehicles, helicopters and spawn points by scene
 * name, hides the end-of-level panels and spawns a first wave. It then uses the static
 * locking.levelnumber to set the enemy counts and choose which vehicles appear. Each frame it
 * writes the static totalenemy and score to the labels, applies the screen named by the Panelname
 * string, and adds more soldiers on timers. Helicopter scripts decrement totalenemy, set Panelname
 * to "gameoverpanel", or start the private complete coroutine by name, which unlocks the next
 * level in PlayerPrefs. The public methods pause, resume, restart or leave for the Menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gamemanager : MonoBehaviour {
    public GameObject[] spawnspoints;
    public GameObject[] standspawnpoint;
    public GameObject Enemy;
    public GameObject jeep1;
    public GameObject jeep2;
    public GameObject heli1;
    public GameObject heli2;
    public GameObject standenemy;
    public GameObject sniper;
    public GameObject mp5;
    public GameObject Ak47;
    public int TotalEnemy;
    public GameObject Gameplaypanel;
    public GameObject pausepanel;
    public GameObject completepanel;
    public GameObject gameoverpanel;
    public string Panelname;
    public GameObject fpsplayer;
    public Text enemyleft;
    public Text standleft;
    public Text scorelabel;
    /// <summary>
    /// Static, so it survives scene loads: next() sets it true, MenuManager.Start reads it to open
    /// level selection, and Start here clears it.
    /// </summary>
    public static bool iscomplete;
    public GameObject cfpp;
    public int standenemy1;
    public GameObject standtext1;
    public int jeepenemy;
    /// <summary>
    /// Static count of enemies left, shown in enemyleft. Start sets it per level, helicopter
    /// scripts decrement it and start complete when it hits 0 with health above zero. restart, Menu
    /// and next zero it before loading a scene.
    /// </summary>
    public static int totalenemy;
    private float counter;
    private float standcounter;
    private int total;
    public GameObject heliround;
    public GameObject helilift;
    public GameObject helilift1;
    /// <summary>
    /// Static, so it carries across scene loads; Update only displays it and nothing in this class
    /// changes it.
    /// </summary>
    public static int score;
    public GameObject tank;
    private bool togle;
    /// <summary>
    /// Running soldiers already counted; timed spawns in Update continue while this is below
    /// TotalEnemy.
    /// </summary>
    public int spawnenemy = 1;
    /// <summary>
    /// Stand soldiers already counted; timed spawns continue while this is below standenemy1.
    /// </summary>
    public int standspawn = 1;
    
    private void Start() {
        togle = true;
        // Each lookup is by exact object name and is followed at once by SetActive.
        // GameObject.Find skips inactive objects, so a renamed or already inactive object returns
        // null and the next line throws.
        tank = GameObject.Find("tank1");
        tank.gameObject.SetActive(false);
        helilift1 = GameObject.Find("Z11W BF3 (4)");
        helilift1.gameObject.SetActive(false);
        helilift = GameObject.Find("Z11W BF3 (3)");
        helilift.gameObject.SetActive(false);
        heliround = GameObject.Find("Z11W BF3 (2)");
        heliround.gameObject.SetActive(true);
        heli1 = GameObject.Find("Z11W BF3");
        heli1.gameObject.SetActive(false);
        heli2 = GameObject.Find("Z11W BF3 (1)");
        heli2.gameObject.SetActive(false);
        jeep1=GameObject.Find("3ds file (1)");
        jeep1.gameObject.SetActive(false);
        jeep2 = GameObject.Find("3ds file");
        jeep2.gameObject.SetActive(false);
        iscomplete = false; 
        // All panels start hidden; the game-play panel appears only when Update sees Panelname
        // equal to "Gameplaypanel", as resume() sets it.
        Gameplaypanel.gameObject.SetActive(false);
		cfpp.gameObject.SetActive(true);
		pausepanel.gameObject.SetActive(false);
		completepanel.gameObject.SetActive(false);
		gameoverpanel.gameObject.SetActive(false);
		// Prefabs load from a Resources folder by name; a missing asset leaves the field null and
		// the Instantiate calls below fail.
		Enemy=(Resources.Load("SoldierModel",typeof(GameObject))as GameObject);
		standenemy=(Resources.Load("Standsoldier",typeof(GameObject))as GameObject);
        // Points are found as standSpawnpoint1 to standSpawnpoint5 and Spawnpoint1 to Spawnpoint9;
        // a missing name leaves a null entry that fails only when that index is used.
        standspawnpoint = new GameObject[5];
        for (int ij = 0; ij < standspawnpoint.Length; ij++){
            standspawnpoint[ij] = GameObject.Find("standSpawnpoint" + (ij + 1));
        }
        spawnspoints=new GameObject[9]; 
		for (int i=0;i<spawnspoints.Length;i++){
            spawnspoints[i] = GameObject.Find("Spawnpoint" + (i + 1));
        }
        // These loops run before the level block below, so they use TotalEnemy and standenemy1 as
        // set in the Inspector. TotalEnemy above 9 or standenemy1 above 5 indexes past the arrays.
        for (int l = 0; l < TotalEnemy; l++){
            Instantiate(Enemy, spawnspoints[l].transform.position, spawnspoints[l].transform.rotation);
        }
        for (int k = 0; k < standenemy1; k++){
            Instantiate(standenemy, standspawnpoint[k].transform.position, standspawnpoint[k].transform.rotation);
        }
        // totalenemy is TotalEnemy plus a fixed number per level, and for levels 9 and 10 also
        // standenemy1. Level 1 gives 2 + 2 = 4, and level 9 gives 6 + 4 + 11 = 21. A level number
        // outside 1 to 10 matches no branch and leaves the counts unchanged.
        if (locking.levelnumber == 1)
        {
            TotalEnemy = 2;
            heliround.gameObject.SetActive(true);
            totalenemy = TotalEnemy + 2;
            Debug.Log("total" + totalenemy);
        }
        else if (locking.levelnumber == 2) { TotalEnemy = 4; heliround.gameObject.SetActive(true);  totalenemy = TotalEnemy + 2; }
        else if (locking.levelnumber == 3) { TotalEnemy = 5; standenemy1 = 2; heliround.gameObject.SetActive(true);
        jeep1.gameObject.SetActive(false); totalenemy = TotalEnemy + 3; }
        else if (locking.levelnumber == 4) { TotalEnemy = 5; standenemy1 = 3; heliround.gameObject.SetActive(true); jeep1.gameObject.SetActive(false); totalenemy = TotalEnemy + 4; }
        else if (locking.levelnumber == 5) { TotalEnemy = 5; standenemy1 = 3; helilift1.gameObject.SetActive(true); heliround.gameObject.SetActive(true); jeep1.gameObject.SetActive(false); totalenemy = TotalEnemy + 7;
        }
        else if (locking.levelnumber == 6) { TotalEnemy = 6; standenemy1 = 3; heliround.gameObject.SetActive(true);helilift1.gameObject.SetActive(true);helilift.gameObject.SetActive(false);
        jeep1.gameObject.SetActive(false);jeep2.gameObject.SetActive(false);totalenemy = TotalEnemy + 7;
        }
        else if (locking.levelnumber == 7) { TotalEnemy = 6; standenemy1 = 3; heliround.gameObject.SetActive(true); helilift.gameObject.SetActive(true); heli2.gameObject.SetActive(false);
        jeep1.gameObject.SetActive(false); tank.gameObject.SetActive(false); jeep2.gameObject.SetActive(false);  totalenemy = TotalEnemy + 9;
        }
        else if (locking.levelnumber == 8) { TotalEnemy = 7; standenemy1 = 3; heliround.gameObject.SetActive(true);heliround.gameObject.SetActive(false); heli2.gameObject.SetActive(false);jeep1.gameObject.SetActive(false);
        helilift.gameObject.SetActive(true); tank.gameObject.SetActive(false); heli1.gameObject.SetActive(false); totalenemy = TotalEnemy + 9;
        }
        else if (locking.levelnumber == 9) { TotalEnemy = 6; standenemy1 = 4; heliround.gameObject.SetActive(false); heli2.gameObject.SetActive(true);
        jeep1.gameObject.SetActive(true); helilift.gameObject.SetActive(true); heli1.gameObject.SetActive(true); tank.gameObject.SetActive(true); totalenemy = TotalEnemy + standenemy1 + 11;
        }
        else if (locking.levelnumber == 10) { TotalEnemy = 7; standenemy1 = 4; heliround.gameObject.SetActive(false); heli2.gameObject.SetActive(true);
        jeep1.gameObject.SetActive(true); helilift.gameObject.SetActive(true); heli1.gameObject.SetActive(true); tank.gameObject.SetActive(true); totalenemy = TotalEnemy + standenemy1 + 11;
        }
    }
    /// <summary>
    /// Runs every frame, so the state in Panelname is reapplied continuously and any script can
    /// change the screen just by setting that string.
    /// </summary>
    private void Update() {
        enemyleft.text = totalenemy.ToString();
        scorelabel.text = score.ToString();
        // A Panelname that matches no case, such as an empty string, leaves the panels as they
        // are.
        switch (Panelname) {
            case "Gameplaypanel":
                // Restores time and sound, which the other three states set to 0.
                Time.timeScale = 1;
                AudioListener.volume = 1;
                Gameplaypanel.gameObject.SetActive(true);
                cfpp.gameObject.SetActive(true);
                fpsplayer.gameObject.SetActive(true);
                pausepanel.gameObject.SetActive(false);
                completepanel.gameObject.SetActive(false);
                gameoverpanel.gameObject.SetActive(false);
                break;
            case "pausepanel":
                // With timeScale 0, Time.deltaTime is 0, so the spawn timers below and the
                // helicopter fire timers stop while paused, complete or game over.
                Time.timeScale = 0;
                AudioListener.volume = 0;
                heliround.gameObject.SetActive(true);
                Gameplaypanel.gameObject.SetActive(false);
                cfpp.gameObject.SetActive(false);
                fpsplayer.gameObject.SetActive(false);
                pausepanel.gameObject.SetActive(true);
                completepanel.gameObject.SetActive(false);
                gameoverpanel.gameObject.SetActive(false);
                break;
            case "completepanel":
                Time.timeScale = 0;
                AudioListener.volume = 0;
                heliround.gameObject.SetActive(true);
                Gameplaypanel.gameObject.SetActive(false);
                cfpp.gameObject.SetActive(false);
                pausepanel.gameObject.SetActive(false);
                completepanel.gameObject.SetActive(true);
                gameoverpanel.gameObject.SetActive(false);
                break;
            case "gameoverpanel":
                Time.timeScale = 0;
                AudioListener.volume = 0;
                heliround.gameObject.SetActive(true);
                Gameplaypanel.gameObject.SetActive(false);
                cfpp.gameObject.SetActive(false);
                pausepanel.gameObject.SetActive(false);
                completepanel.gameObject.SetActive(false);
                gameoverpanel.gameObject.SetActive(true);
                break;
        }
        // Each timer has its own counter: a running soldier every 15 s, a stand soldier every 18 s.
        // spawnenemy starts at 1, so TotalEnemy - 1 timed spawns follow. With TotalEnemy 2, one
        // spawn comes after 15 s.
        if (standspawn < standenemy1){
            float waitfor = 18f;
            standcounter += Time.deltaTime;
            // Strict comparison: the spawn comes on the first frame the counter passes 18 s, then
            // the counter restarts from 0 and any time beyond 18 s is dropped.
            if (waitfor < standcounter){
                standspawn++;
                standsoildier();
                standcounter = 0;
            }
        }
        if (spawnenemy < TotalEnemy){
            float waitfor = 15f;
            counter += Time.deltaTime;
            if (waitfor < counter){
                spawnenemy++;
				runningsoilder();
                counter = 0;
            }
        }
    }
	void runningsoilder(){
        // Random.Range with int arguments excludes the upper bound, so i runs 0 to 8 and the same
        // point can be picked twice in a row.
        int i = Random.Range(0, spawnspoints.Length);
        Instantiate(Enemy, spawnspoints[i].transform.position, spawnspoints[i].transform.rotation);
    }
    void standsoildier(){
        // i runs 0 to 4 over the five stand points, picked independently each time.
        int i = Random.Range(0, standspawnpoint.Length);
        Instantiate(standenemy, standspawnpoint[i].transform.position, standspawnpoint[i].transform.rotation);
    }
    /// <summary>
    /// Reloads the current scene so Start runs again. totalenemy is static and would otherwise keep
    /// its value through the reload.
    /// </summary>
    public void restart(){
        totalenemy = 0;
		// AudioListener.volume is global and persists across the reload, and the pause, complete
		// and game-over states leave it at 0.
		AudioListener.volume=1;
        Gameplaypanel.gameObject.SetActive(true);
        fpsplayer.gameObject.SetActive(true);
        cfpp.gameObject.SetActive(true);
        Application.LoadLevel (Application.loadedLevel);
	}
	/// <summary>
	/// Loads the Menu scene asynchronously; MenuManager.Update there sets Time.timeScale back to 1.
	/// </summary>
	public void Menu(){
        totalenemy = 0;
        spawnenemy = 0;
        Application.LoadLevelAsync("Menu");
	}
	/// <summary>
	/// Only records the state; the actual pause happens in the next Update. It also asks AdsManager
	/// to show an ad.
	/// </summary>
	public void pausebutt0n(){
		Panelname="pausepanel";
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }
	/// <summary>
	/// Time.timeScale is restored here at once instead of waiting for Update's Gameplaypanel case.
	/// </summary>
	public void resume(){
        togle = true;
        Time.timeScale = 1f;
		Panelname="Gameplaypanel";
	}
    /// <summary>
    /// Setting iscomplete true makes MenuManager.Start open level selection instead of the main
    /// menu.
    /// </summary>
    public void next(){
        totalenemy = 0;
        spawnenemy = 0;
        iscomplete = true;
        Application.LoadLevel("Menu");
    }
    /// <summary>
    /// HeliAi and HeliAi1 start this by name, which is how this private coroutine is reached.
    /// WaitForSeconds uses scaled time, so the 1.3 s delay stalls if time is paused meanwhile.
    /// </summary>
    private IEnumerator complete()
    {
        yield return new WaitForSeconds(1.3f);
        // Makes the next Update freeze time and show the completion panel.
        Panelname = "completepanel";
       
        // Level n stores key L(n+1) with value 1; for example, level 3 stores L4. Level 10 stores
        // nothing.
        if (locking.levelnumber == 1)
        {
            PlayerPrefs.SetInt("L2", 1);
        }
        if (locking.levelnumber == 2)
        {
            PlayerPrefs.SetInt("L3", 1);
        }
        if (locking.levelnumber == 3)
        {
            PlayerPrefs.SetInt("L4", 1);
        }
        if (locking.levelnumber == 4)
        {
            PlayerPrefs.SetInt("L5", 1);
        }
        if (locking.levelnumber == 5)
        {
            PlayerPrefs.SetInt("L6", 1);
        }
        if (locking.levelnumber == 6)
        {
            PlayerPrefs.SetInt("L7", 1);
        }
        if (locking.levelnumber == 7)
        {
            PlayerPrefs.SetInt("L8", 1);
        }
        if (locking.levelnumber == 8)
        {
            PlayerPrefs.SetInt("L9", 1);
        }
        if (locking.levelnumber == 9)
        {
            PlayerPrefs.SetInt("L10", 1);
        }
        // Shows an ad after the unlock is stored.
        AdsManager.Instance.ShowUnityAdmobHeyzap();    
    }

}
