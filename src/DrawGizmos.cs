using UnityEngine;

public class DrawGizmos : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Editor-only red sphere of radius 1 marking this object's position.
        Gizmos.DrawSphere(transform.position, 1f);
    }
}
