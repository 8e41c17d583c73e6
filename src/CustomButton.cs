using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Poll buttonPressed: it is true from pointer down until pointer up on this element.
/// </summary>
public class CustomButton : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {

	public bool buttonPressed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnPointerDown(PointerEventData eventData) {
		buttonPressed = true;
	}
	public void OnPointerUp(PointerEventData eventData)	{
		buttonPressed = false;
		Debug.Log ("BtnPressed "+buttonPressed);
	}
}
