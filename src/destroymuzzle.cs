using UnityEngine;

public class destroymuzzle : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Muzzle flashes and other effects spawned with this script remove themselves after 2
		// seconds.
		Destroy (gameObject, 2f);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
