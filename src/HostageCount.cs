/*
 * Counts hostages colliding with this object and, once TotalHosatge is reached, sets startmoving
 * on the parent's RescuePoliceCar; ObjectiveCompleteFun passes completion on to the gameplay
 * canvas.
 */
using UnityEngine;

public class HostageCount : MonoBehaviour {
    public int TotalHosatge;
    public GameObject GP_canvasObj;
    /// <summary>
    /// Static, so every instance shares one count, which any instance's Start zeroes.
    /// </summary>
    public static int HostagesCount;

    // Use this for initialization
    void Start () {
        GP_canvasObj = GameObject.Find("GamePlayPanelCanvas");
        HostagesCount = 0;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Oncollision");
        if (collision.gameObject.tag == "Hostage")
        {
            HostagesCount++;
            // With TotalHosatge 3, the third hostage hit starts the car; later hits set it again.
            if (HostagesCount >= TotalHosatge)
            {
                transform.parent.GetComponent<RescuePoliceCar>().startmoving = true;
                Debug.Log("complete0");
            }
        }
    }
    public void ObjectiveCompleteFun()
    {
        CancelInvoke("ObjectiveCompleteFun");
        Debug.Log("complete");
        GP_canvasObj.GetComponent<GamePlayCanvasScript>().ObjectiveCompletefun();
    }
}
