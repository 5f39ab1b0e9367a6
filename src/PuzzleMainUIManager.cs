/*
 * Puzzle menu actions: cycling the size toggle, returning to the main menu behind a loading popup,
 * and switching straight to the puzzle view.
 */
using UnityEngine;

public class PuzzleMainUIManager : MonoBehaviour {
	public tk2dUIToggleButtonGroup tglst_Size;
	
	void SetToggleState() {
		// Advances and wraps the selection: with three buttons, index 2 becomes 3, which is reset
		// to 0.
		if (++tglst_Size.SelectedIndex >= tglst_Size.ToggleBtns.Length) {
			tglst_Size.SelectedIndex = 0;
		}
		// selectIndex and Image are read by PuzzleManager when the puzzle view is enabled.
		PuzzleInterface.inst.selectIndex = tglst_Size.SelectedIndex;
		PuzzleInterface.inst.Image = PuzzleInterface.inst.main.GetComponent<PuzzleImageLoader>().target.renderer.material.mainTexture;
	}
	
	public void GoMain() {
		DirectTapPluginAndroid.Icon.MakeVisible(true);
		MonoSingleton<Loading>.inst.OnPopup(() => {
			MonoSingleton<SceneManager>.inst.go_main.SetActive(true);
			MonoSingleton<SceneManager>.inst.go_puzzle.SetActive(false);
			
			MonoSingleton<Loading>.inst.OffPopup();
		});
	}
	
	public void GoPuzzle() {
		PuzzleInterface.inst.go_Puzzle.SetActive(true);
		PuzzleInterface.inst.go_Main.SetActive(false);
	}
}
