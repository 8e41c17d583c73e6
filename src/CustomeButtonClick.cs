/*
 * Holds a flag that a completed click sets and a press alone leaves unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CustomeButtonClick : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler {
	
	public bool buttonPressed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnPointerDown(PointerEventData eventData) {
		
	}
	public void OnPointerUp(PointerEventData eventData)	{
		buttonPressed = false;
		Debug.Log ("BtnPressed "+buttonPressed);
	}
	/// <summary>
	/// Unity calls this after OnPointerUp on the same release, so the flag stays true until the
	/// next release clears it.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData){
		buttonPressed = true;
		Debug.Log("Clicked!");
		}
}
