using UnityEngine;

public class cuberotate : MonoBehaviour {
	public GameObject cube;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by a fixed 10000 degrees every frame regardless of deltaTime, so the apparent
		// spin depends on frame rate.
		cube.transform.Rotate (0f, 10000f, 0f);
	}
}
