/*
 * Handles the Escape key, which Unity raises for the Android back button: offline it shows a
 * native quit alert and quits when END is clicked, online it shows a FinishScreen instead.
 */
using UnityEngine;
using DirectTapPluginAndroid;

public class AndroidQuitMessage : MonoSingleton<AndroidQuitMessage> {
	
	public void Create() {
		// Keeps this object alive across scene loads so the key check keeps running.
		DontDestroyOnLoad(this);
	}
	
	void OnEnable() {
		EtceteraAndroidManager.alertButtonClickedEvent += AlertButtonClicked;
	}
	
	
	
	void OnDisable() {
		EtceteraAndroidManager.alertButtonClickedEvent -= AlertButtonClicked;
	}
	
	
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				EtceteraAndroid.showAlert(string.Empty, StringBag.GetString("QUIT"), StringBag.GetString("END"), StringBag.GetString("NO"));
			} else {
				new FinishScreen().SetNoWait(false).Show();
			}
		}
	}
	
	
	
	void AlertButtonClicked( string button )
	{
		if (button == StringBag.GetString("END")) {
			Application.Quit();
		}
		
	}
}
