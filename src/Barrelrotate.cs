using UnityEngine;

public class Barrelrotate : MonoBehaviour {

    public GameObject barrel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 100 degrees about Y every frame, so spin speed follows frame rate.
        barrel.transform.Rotate(0, 100, 0);
    }
}
