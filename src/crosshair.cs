/*
 * Tints the object tagged "cross" red while a physics ray from the main camera through the screen
 * centre hits a collider tagged "Enemy". It is white otherwise, including when the ray hits
 * nothing.
 */
using UnityEngine;

public class crosshair : MonoBehaviour
{
    public GameObject cross;
    // Use this for initialization
    void Start()
    {
        cross = GameObject.FindGameObjectWithTag("cross");
    }

    // Update is called once per frame
    void Update()
    {
        // Screen.width / 2f uses float division, so odd widths aim at the true centre.
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.tag == "Enemy")
            {
                cross.GetComponent<GUITexture>().color = Color.red;
            }
            else
            {
                cross.GetComponent<GUITexture>().color = Color.white;
            }

        }
        else
        {
            cross.GetComponent<GUITexture>().color = Color.white;
        }

    }
}
