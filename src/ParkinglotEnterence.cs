/*
 * When the player enters this trigger, switches on children 0 and 6 of parked cars: one random car
 * of the first two on level 3, both of the first two on level 5, and nothing on other levels.
 */
using UnityEngine;

public class ParkinglotEnterence : MonoBehaviour {

    public GameObject[] cars;
    public int index;
    public int levelno;
    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
       
        if (levelno == 3)
        {

            if (other.gameObject.tag == "Player")
            {// level 3
                // Integer Random.Range excludes the maximum, so index is 0 or 1.
                index = Random.Range(0, 2);
                // Each chosen car needs at least seven children; re-entering can switch on the
                // other car.
                cars[index].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                cars[index].gameObject.transform.GetChild(6).gameObject.SetActive(true);
            }
        }
        
        if (levelno == 5)
        {
            if (other.gameObject.tag == "Player")
            {
                index = 0;
                cars[index].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                cars[index].gameObject.transform.GetChild(6).gameObject.SetActive(true);
                index = 1;
                cars[index].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                cars[index].gameObject.transform.GetChild(6).gameObject.SetActive(true);
                // level 5
            }
        }
    }
}
