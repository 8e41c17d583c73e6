/*
 * Subtracts enemy bullet damage from the Invector controller's currentHealth. When health reaches
 * zero, it runs the level-failed sequence once, 1.5 seconds later, which shows the fail reason and
 * pauses the game.
 */
using UnityEngine;
using UnityEngine.UI;
public class Damage_Bullets : MonoBehaviour
{
    public float enemyBulletDamage;
    public float playerHealth;
    public bool ObjectiveFailedbool;
    public GameObject gameplayCanvasManger;
    public string gamefailsReason;

    // Use this for initialization
    void Start()
    {
        gamefailsReason = " Health RUNSOUT !!";
        gameplayCanvasManger = GameObject.Find("GamePlayPanelCanvas");
    }

    // Update is called once per frame
    void Update()
    {
        playerHealth = this.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth;

        if (playerHealth <= 0f)
        {
            if (!ObjectiveFailedbool)
            {
                Invoke("levelfailedfun", 1.5f);
                // Set once so later frames at zero health do not schedule more calls; it is never
                // cleared here.
                ObjectiveFailedbool = true;
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        Debug.Log("playerhit");
        if (other.gameObject.tag == "enemyBullet")
        {
            this.GetComponent<Invector.CharacterController.vThirdPersonController>().currentHealth -= enemyBulletDamage;
        }

    }

    public void levelfailedfun()
    {
        CancelInvoke("levelfailedfun");
        // Writes the reason into the Text on the fail panel's second child.
        gameplayCanvasManger.gameObject.transform.FindChild("ObjectriveFailPanel").transform.GetChild(1).transform.GetComponent<Text>().text = gamefailsReason;
        gameplayCanvasManger.GetComponent<GamePlayCanvasScript>().ObjectiveFailfun();
        // Stopping time also halts scaled updates until timeScale is restored.
        Time.timeScale = 0f;
    }
}
