/*
 * Drives a level-select screen backed by saved unlock flags. While the selection panel is active,
 * Update reads one PlayerPrefs integer per level from 2 to 10 every frame and shows either that
 * level's lock object or its unlock object. Each button handler, L1 to L10, records the chosen
 * level in a static field, asks AdsManager for an interstitial, resets Gamemanager's enemy count,
 * shows the loading object and starts an async load of the Game scene. Level 1 has no lock pair,
 * so it is always selectable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class locking : MonoBehaviour
{
    /// <summary>
    /// Panel whose active state gates the lock refresh in Update; only L1 hides it before loading.
    /// </summary>
    public GameObject levelselection;

    /// <summary>
    /// Static, so the chosen level survives the scene change started by the L handlers; holds 1 to
    /// 10.
    /// </summary>
    public static int levelnumber;
    /// <summary>
    /// Each level has a lock and an unlock object, and Update keeps exactly one of each pair
    /// active.
    /// </summary>
    public GameObject level2lock;
    public GameObject level2unlock;

    public GameObject level3lock;
    public GameObject level3unlock;

    public GameObject level4lock;
    public GameObject level4unlock;

    public GameObject level5lock;
    public GameObject level5unlock;

    public GameObject level6lock;
    public GameObject level6unlock;

    public GameObject level7lock;
    public GameObject level7unlock;

    public GameObject level8lock;
    public GameObject level8unlock;

    public GameObject level9lock;
    public GameObject level9unlock;

    public GameObject level10lock;
    public GameObject level10unlock;

    /// <summary>
    /// Shown by every L handler just before the Game scene begins loading.
    /// </summary>
    public GameObject loading;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Skips all PlayerPrefs reads while the selection panel is hidden.
        if (levelselection.gameObject.activeSelf == true)
        {
            // GetInt returns 0 for a key never saved, so a level counts as unlocked only when its
            // key holds exactly 1; a stored 2, for example, still shows the lock.
            if (PlayerPrefs.GetInt("L2") == 1)
            {
                level2lock.gameObject.SetActive(false);
                level2unlock.gameObject.SetActive(true);

            }
            else
            {
                // Both objects are set in each branch, so a relock, such as after cleared prefs,
                // is shown as well.
                level2lock.gameObject.SetActive(true);
                level2unlock.gameObject.SetActive(false);

            }

            if (PlayerPrefs.GetInt("L3") == 1)
            {
                level3lock.gameObject.SetActive(false);
                level3unlock.gameObject.SetActive(true);

            }
            else
            {
                level3lock.gameObject.SetActive(true);
                level3unlock.gameObject.SetActive(false);

            }

            if (PlayerPrefs.GetInt("L4") == 1)
            {
                level4lock.gameObject.SetActive(false);
                level4unlock.gameObject.SetActive(true);

            }
            else
            {
                level4lock.gameObject.SetActive(true);
                level4unlock.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("L5") == 1)
            {
                level5lock.gameObject.SetActive(false);
                level5unlock.gameObject.SetActive(true);

            }
            else
            {
                level5lock.gameObject.SetActive(true);
                level5unlock.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("L6") == 1)
            {
                level6lock.gameObject.SetActive(false);
                level6unlock.gameObject.SetActive(true);

            }
            else
            {
                level6lock.gameObject.SetActive(true);
                level6unlock.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("L7") == 1)
            {
                level7lock.gameObject.SetActive(false);
                level7unlock.gameObject.SetActive(true);

            }
            else
            {
                level7lock.gameObject.SetActive(true);
                level7unlock.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("L8") == 1)
            {
                level8lock.gameObject.SetActive(false);
                level8unlock.gameObject.SetActive(true);

            }
            else
            {
                level8lock.gameObject.SetActive(true);
                level8unlock.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("L9") == 1)
            {
                level9lock.gameObject.SetActive(false);
                level9unlock.gameObject.SetActive(true);

            }
            else
            {
                level9lock.gameObject.SetActive(true);
                level9unlock.gameObject.SetActive(false);
            }

            // The keys run from L2 to L10 and match the object pair with the same number.
            if (PlayerPrefs.GetInt("L10") == 1)
            {
                level10lock.gameObject.SetActive(false);
                level10unlock.gameObject.SetActive(true);

            }
            else
            {
                level10lock.gameObject.SetActive(true);
                level10unlock.gameObject.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Button handler for level 1; it sets the level first, then triggers the ad, the enemy reset
    /// and the loading screen.
    /// </summary>
    public void L1()
    {
        levelnumber = 1;
        AdsManager.Instance.ShowInterstitial();
        // Zeroes the shared enemy counter before the Game scene loads.
        Gamemanager.totalenemy = 0;
        loading.gameObject.SetActive(true);
        // Only this handler hides the selection panel, which also stops Update's lock refresh.
        levelselection.gameObject.SetActive(false);
        Application.LoadLevelAsync("Game");
    }

    /// <summary>
    /// Same steps as L1 in a different order and without hiding the selection panel; levelnumber is
    /// still set before the load starts.
    /// </summary>
    public void L2()
    {
        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        Debug.Log("level2");
        levelnumber = 2;
        Application.LoadLevelAsync("Game");
        loading.gameObject.SetActive(true);
    }

    /// <summary>
    /// L3 to L10 differ only in the number stored in levelnumber.
    /// </summary>
    public void L3()
    {

        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 3;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    public void L4()
    {

        AdsManager.Instance.ShowInterstitial();

        Gamemanager.totalenemy = 0;
        levelnumber = 4;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    public void L5()
    {
        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 5;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    public void L6()
    {
        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 6;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    public void L7()
    {
        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 7;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    public void L8()
    {
        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 8;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    public void L9()
    {

        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 9;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
    /// <summary>
    /// Highest level; its unlock state comes from the key L10.
    /// </summary>
    public void L10()
    {
        AdsManager.Instance.ShowInterstitial();
        Gamemanager.totalenemy = 0;
        levelnumber = 10;
        loading.gameObject.SetActive(true);
        Application.LoadLevelAsync("Game");
    }
}
