/*
 * Watches the health on this object's OponentRobotController and, half a second after it drops to
 * zero or below, activates the Robot and antenna objects.
 */
using UnityEngine;

public class ActiveNewOponent : MonoBehaviour {

    public GameObject Robot;
    public GameObject antenna;
    public float OponentRobotHealth;

    public bool isdisabled;

    // Use this for initialization
    
    void Start () {
	
	}
	// Update is called once per frame
	void Update ()
    {
      if (gameObject.GetComponent<OponentRobotController>().OponentRobotHealth<=0 && !isdisabled)
        {
            Invoke("NewOponent", 0.5f);
            // Set at once so the delayed call is scheduled only once rather than every frame.
            isdisabled = true;
        }
	}
    public void NewOponent()
    {
        CancelInvoke("NewOponent");
        Robot.SetActive(true);
        antenna.SetActive(true);
    }
}
