using UnityEngine;

public class HELIMOVE : MonoBehaviour{
    public GameObject position1;
    public GameObject position2;
    public float distance;
    public float speed = 5;
    private bool reached;
    void Start () {
        position1 = GameObject.FindGameObjectWithTag("position1");
        position2 = GameObject.FindGameObjectWithTag("position2");

    }
    /// <summary>
    /// Steps toward position1 until within 5 units of it, then toward position2 from then on. Both
    /// tags must exist in the scene.
    /// </summary>
    void Update(){
        if (!reached) {
            transform.position = Vector3.MoveTowards(transform.position, position1.transform.position, speed * Time.deltaTime);
        }
        distance = Vector3.Distance(transform.position, position1.transform.position);
		if (distance < 5f || reached) {
            reached = true;
            transform.position = Vector3.MoveTowards(transform.position, position2.transform.position, speed * Time.deltaTime);
		}
	}
}
