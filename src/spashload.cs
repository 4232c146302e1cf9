using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spashload : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine("Splash");

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Waits 3 seconds of scaled game time, then starts loading the Menu scene.
    /// </summary>
    IEnumerator Splash()
    {
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevelAsync("Menu");
    }
}
