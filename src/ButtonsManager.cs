/*
 * Configures the mission screen's buttons once at startup from the saved mission number. Awake
 * reads the number before Start uses it to show or hide the attack, defence, lock-on and equip
 * buttons. Equip buttons also depend on saved Saber and Shield values.
 */
using UnityEngine;

public class ButtonsManager : MonoBehaviour
{

    public int levelno;
    

  public GameObject[] btns;
    public GameObject btnAttack;
    public GameObject btnDefence;
    public GameObject btnlockOnTarget;
    public GameObject btnequipR;
    public GameObject btnequipL;

    // Use this for initialization
    void Awake ()
    {
        // PlayerPrefs.GetInt returns 0 when the key is absent, so a fresh install is treated as
        // mission 0.
        levelno = PlayerPrefs.GetInt("Missons");

    }
    void Start ()
    {  
            // For numbers outside 0 to 9 nothing is changed, so every button keeps its state from
            // the scene.
            if (levelno >= 0 && levelno <= 9)
            {
                // These missions hide the combat buttons; missions 1, 2, 7 and 9 show them.
                if (levelno == 0 || levelno == 3 || levelno == 4 || levelno == 5 || levelno == 6 || levelno == 8)
                {
                    btnAttack.SetActive(false);
                    btnDefence.SetActive(false);
                    btnlockOnTarget.SetActive(false);
                }

                if (levelno == 1 || levelno == 2 || levelno == 7 || levelno == 9)
                {
                    btnAttack.SetActive(true);
                    btnDefence.SetActive(true);
                    btnlockOnTarget.SetActive(true);
                }

                if (levelno == 1 || levelno == 2 || levelno == 7 || levelno == 9)
                {
                    //equip right
                    if (PlayerPrefs.GetInt("Saber") == 1)
                    {
                        btnequipR.SetActive(true);
                    }
                    else
                    {
                        btnequipR.SetActive(false);
                    }

                    //equip left
                    if (PlayerPrefs.GetInt("Shield") == 1)
                    {
                        btnequipL.SetActive(true);
                    }
                    else
                    {
                        btnequipL.SetActive(false);
                    }
                }

                else
                {
                    // Missions without combat never show equip buttons, whatever the saved Saber
                    // and Shield values are.
                    btnequipR.SetActive(false);
                    btnequipL.SetActive(false);
                }
    
            }
        

      
    }

    // Update is called once per frame
    void Update ()
    {



    }
}
