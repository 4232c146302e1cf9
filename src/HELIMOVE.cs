using UnityEngine;

public class HELIMOVE : MonoBehaviour{
    public GameObject position1;
    public GameObject position2;
    public float distance;
    public float speed = 5;
    void Start () {
        position1 = GameObject.FindGameObjectWithTag("position1");
        position2 = GameObject.FindGameObjectWithTag("position2");

    }
    /// <summary>
    /// Every frame first steps toward position1. Only within 5 units of it is a second step taken
    /// toward position2. Both tags must exist in the scene.
    /// </summary>
    void Update(){
        transform.position = Vector3.MoveTowards(transform.position, position1.transform.position, speed * Time.deltaTime);
        distance = Vector3.Distance(transform.position, position1.transform.position);
		if (distance < 5f) {
            transform.position = Vector3.MoveTowards(transform.position, position2.transform.position, speed * Time.deltaTime);
		}
	}
}
