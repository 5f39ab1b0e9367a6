/*
 * Main-menu buttons: OnPuzzle swaps the main and puzzle roots behind a loading popup, OnStory
 * plays a full-screen movie, and either hides the Icon when online.
 */
using UnityEngine;
using DirectTapPluginAndroid;

public class MainInterface : MonoBehaviour {
	public string strMovie;
	
	public void OnPuzzle() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Icon.MakeVisible(false);
		}
		
		MonoSingleton<Loading>.inst.OnPopup(() => {
			MonoSingleton<SceneManager>.inst.go_puzzle.SetActive(true);
			MonoSingleton<SceneManager>.inst.go_main.SetActive(false);
			MonoSingleton<Loading>.inst.OffPopup();
		});
	}
	
	public void OnStory() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Icon.MakeVisible(false);
		}
		Handheld.PlayFullScreenMovie(strMovie, Color.black, FullScreenMovieControlMode.Full);
	}
	
	void OnApplicationPause(bool isOut) {
		// Playing the movie pauses the app, so resuming with isOut false is where the Icon is
		// shown again.
		if (!isOut) {
			Icon.MakeVisible(true);
		}
	}
}
