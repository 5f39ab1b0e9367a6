using UnityEngine;
using System.Collections;

public class Loading : MonoSingleton<Loading> {
	public GameObject go_Popup;
	System.Action action_Popup;
	
	/// <summary>
	/// Shows the popup now and runs the action on the next frame, behind it.
	/// </summary>
	public void OnPopup(System.Action action) {
		go_Popup.SetActive(true);
		action_Popup = action;
		StartCoroutine("PopupAction");
	}
	
	IEnumerator PopupAction() {
		yield return null;
		action_Popup();
	}
	
	public void OffPopup() {
		go_Popup.SetActive(false);
	}
}
