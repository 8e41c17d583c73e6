using UnityEngine;

public class stopingGass : MonoBehaviour {
	public int levelno;
	public GameObject[] items;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			// Every time the player enters, another call is scheduled 1.5 seconds later.
			Invoke ("InvokeParticals", 1.5f);
		}
			

	}
	void InvokeParticals()
	{
		var i = 0;
		// Every element must be non-null, or the loop throws partway through.
		while (i < items.Length) {
			items [i].SetActive (false);
			i++;
		}
	}
}
