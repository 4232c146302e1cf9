using UnityEngine;

public class tyrerotate : MonoBehaviour {

    public GameObject backtyre;

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
        // A full 360-degree turn about X every frame, not scaled by frame time.
        backtyre.transform.Rotate(360f,0f,0f);

	}
}
