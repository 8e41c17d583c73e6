/*
 * Watches an AI controller's health. On the first frame health reaches zero, it counts the kill,
 * plays a death sound and deactivates the object 1.5 seconds later. A kill counter shared by every
 * instance decides when the mission goal is met. On missions 1 and 9, reaching the required count
 * reports completion to the gameplay canvas. On missions 2 and 7, it activates the shutter
 * trigger.
 */
using UnityEngine;

public class bosskilled : MonoBehaviour
{

	public bool ObjectiveCompletebool;
	public GameObject GP_canvasObj;
	public GameObject ShutterOpener;
	public int levelno;
	public AudioClip DeathSound;
	private AudioSource audioSource;
	
	/// <summary>
	/// Static, so all bosses add to one count; each instance's Start resets it to 0.
	/// </summary>
	public static int Bosskilledcount;
	void Awake()
	{
		levelno=PlayerPrefs.GetInt ("Missons");
	}
	void Start ()
	{
		levelno=PlayerPrefs.GetInt ("Missons");
		// Only missions 2 and 7 ever call setFreeTrigger, so other missions skip this lookup.
		if(levelno!=1 && levelno!=9)
			ShutterOpener=GameObject.Find ("ShutterTriggers").transform.GetChild (0).gameObject;
		GP_canvasObj = GameObject.Find ("GamePlayPanelCanvas");
		audioSource = GetComponent<AudioSource> ();
		Bosskilledcount = 0;



	}
	void Update ()
	{
		
		// ObjectiveCompletebool keeps this block to one run per instance, even though health stays
		// at or below zero.
		if (gameObject.GetComponent<Invector.v_AIController>().currentHealth<=0 && !ObjectiveCompletebool) {
			ObjectiveCompletebool = true;
			Bosskilledcount += 1;
			Globle.killcriminals++;
			playDeathSound ();

			// For example, on mission 7 the first two kills only count, and the third schedules
			// the shutter trigger.
			if (levelno == 1 && Bosskilledcount == 2)
			{
				Invoke ("ObjectiveCompleteFun", 1.0f);
			}
			if(levelno==2 && Bosskilledcount==2)
			{
				Invoke("setFreeTrigger",1.0f);
			}
			if(levelno==7 && Bosskilledcount==3)
			{
				Invoke("setFreeTrigger",1.0f);
			}
			if(levelno==9 && Bosskilledcount==1)
			{
				Invoke("ObjectiveCompleteFun",1.0f);
			}
			Invoke ("deadoff", 1.5f);
		}
	}


	public void ObjectiveCompleteFun ()
	{
		CancelInvoke ("ObjectiveCompleteFun");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun ();
	}
	public void setFreeTrigger ()
	{
		CancelInvoke ("setFreeTrigger");
		Debug.Log ("setFreeTrigger");
		ShutterOpener.gameObject.SetActive (true);
	}
	public void deadoff ()
	{
		gameObject.SetActive (false);
	}
	public void playDeathSound ()
	{
		audioSource.clip = DeathSound;
		audioSource.PlayOneShot (DeathSound, 1f);
		
	}


}
