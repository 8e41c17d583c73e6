using UnityEngine;

/// <summary>
/// On the object named GamePlayPanelCanvas: shows the panel that ends the objective. The fail panel
/// is the canvas's child ObjectriveFailPanel.
/// </summary>
public class GamePlayCanvasScript : MonoBehaviour {

	public GameObject ObjectiveCompletePanel;
	public GameObject ObjectiveFailPanel;

	public void ObjectiveCompletefun()
	{
		ObjectiveCompletePanel.SetActive (true);
	}
	public void ObjectiveFailfun()
	{
		ObjectiveFailPanel.SetActive (true);
	}
}
