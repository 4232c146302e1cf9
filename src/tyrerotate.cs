using UnityEngine;

public class tyrerotate : MonoBehaviour {

    public GameObject backtyre;

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
        // One full turn about X a second, scaled by frame time.
        backtyre.transform.Rotate(360f * Time.deltaTime,0f,0f);

	}
}
