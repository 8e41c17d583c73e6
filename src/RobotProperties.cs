/*
 * Reads the saved mission number on Awake. In gameplay, the saber and shield are shown only on
 * missions 1, 2, 7 and 9, and only when their saved flag equals 1. On any other mission both are
 * hidden.
 */
using UnityEngine;

public class RobotProperties : MonoBehaviour {

	public float Healthprice;
	public float Missileprice;
	public float SaberPrice;
	public float ShieldPrice;
	public bool GameplayBool;
	public int levelno;

	public GameObject Saber;
	public GameObject Shield;
	void Awake()
	{
		levelno=PlayerPrefs.GetInt("Missons");
		// When GameplayBool is false, neither object is touched, so both keep their scene state.
		if(GameplayBool)
		{
			if(levelno==1 || levelno==2 || levelno==7 || levelno==9)
			{
				if(PlayerPrefs.GetInt("Saber")==1)
					Saber.SetActive(true);
				else
					Saber.SetActive(false);

				if(PlayerPrefs.GetInt("Shield")==1)
					Shield.SetActive(true);
				else
					Shield.SetActive(false);
			}

			else
			{
				Saber.SetActive(false);
				Shield.SetActive(false);
			}
		}
	}

	void Start () 
	{
		
	}
	

	void Update () 
	{
		
	}
}
