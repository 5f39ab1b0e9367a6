/*
 * On every enable, sets the frame rate to 60, keeps the screen awake, starts the AdFresca session
 * and the Icon service, and shows the Icon top-right.
 */
using UnityEngine;
using DirectTapPluginAndroid;

public class SceneManager : MonoSingleton<SceneManager> {
	public GameObject go_main;
	public GameObject go_puzzle;
	
	public void OnEnable() {
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AdFrescaManager.AdFrescaStartSession();
		
		new Starter("YOUR_DIRECTTAP_APP_KEY")
			.SetIconNumber(7)
			.SetIconSize(40)
			.SetTestMode(false)
			.Start();
		new Icon()
			.SetIconPosition("'top-right'")
			.Show();
	}
}
