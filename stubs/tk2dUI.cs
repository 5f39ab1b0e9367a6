// Stand-in for 2D Toolkit's UI items: a tap on a tk2dUIItem raises OnClick, then sends its message,
// as the toolkit's UI manager does on a touch.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour {
	public event System.Action OnClick;
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName;

	internal void Tap() {
		if (OnClick != null) OnClick();
		if (sendMessageTarget != null) sendMessageTarget.SendMessage(SendMessageOnClickMethodName);
	}
}

public class tk2dUIToggleButtonGroup : MonoBehaviour {
	public GameObject[] ToggleBtns;
	public int SelectedIndex;
}
