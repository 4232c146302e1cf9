using UnityEngine;

public class loadingbar : MonoBehaviour {
public GameObject[] button;
	// Use this for initialization
	void Start ()
	{
		button =new GameObject[5];
		for(int i=0;i<button.Length;i++)
			{
			// Every slot gets the same object named "Button", so the SetActive calls below all act
			// on that one object and leave it inactive.
			button [i] = GameObject.Find ("Button");
			}
				button [1].SetActive (true);
				button [2].SetActive (false);
				button [1].SetActive (false);
				button [1].SetActive (false);
				button [1].SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
