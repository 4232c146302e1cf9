/*
 * Shows one of four gun information panels at a time. Start hides all four. The public gun1 to
 * gun4 methods only store a panel name, and Update reapplies that choice every frame by showing
 * the named panel and hiding the other three.
 */
using UnityEngine;

public class Guninfo : MonoBehaviour {
    public GameObject gun1panel;
    public GameObject gun2panel;
    public GameObject gun3panel;
    public GameObject gun4panel;
    public string panelname;

    void Start () {
        gun1panel.gameObject.SetActive(false);
        gun2panel.gameObject.SetActive(false);
        gun3panel.gameObject.SetActive(false);
        gun4panel.gameObject.SetActive(false);
    }
    void Update () {
        // A panelname that matches no case, such as an empty string, changes nothing, so all
        // panels stay as Start left them.
        switch (panelname)
        {
            case ("gun1panel"):
                gun1panel.gameObject.SetActive(true);
                gun2panel.gameObject.SetActive(false);
                gun3panel.gameObject.SetActive(false);
                gun4panel.gameObject.SetActive(false);
                break;
            case ("gun2panel"):
                gun1panel.gameObject.SetActive(false);
                gun2panel.gameObject.SetActive(true);
                gun3panel.gameObject.SetActive(false);
                gun4panel.gameObject.SetActive(false);
                break;
            case ("gun3panel"):
                gun1panel.gameObject.SetActive(false);
                gun2panel.gameObject.SetActive(false);
                gun3panel.gameObject.SetActive(true);
                gun4panel.gameObject.SetActive(false);
                break;
            case ("gun4panel"):
                gun1panel.gameObject.SetActive(false);
                gun2panel.gameObject.SetActive(false);
                gun3panel.gameObject.SetActive(false);
                gun4panel.gameObject.SetActive(true);
                break;
        }
	}
    /// <summary>
    /// Takes effect on the next Update.
    /// </summary>
    public void gun1()
    {
        panelname = "gun1panel";
    }
    public void gun2()
    {
        panelname = "gun2panel";
    }
    public void gun3()
    {
        panelname = "gun3panel";
    }
    public void gun4()
    {
        panelname = "gun4panel";
    }
}
