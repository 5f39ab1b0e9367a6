/*
 * Shows a texture on target and, when its tk2dUIItem is clicked, copies that texture to the main
 * preview and to PuzzleInterface.Image, which PuzzleManager reads later.
 */
using UnityEngine;

public class PuzzleImageLoader : MonoBehaviour {
	public Renderer target;
	
	tk2dUIItem btn_Click;
	
	void OnEnable() {	
		btn_Click = gameObject.GetComponent<tk2dUIItem>();
		if (btn_Click != null) {
			btn_Click.OnClick += MainChange;
		}
	}
	
	void OnDisable() {	
		if (btn_Click != null) {
			btn_Click.OnClick -= MainChange;
		}
	}
	
	void MainChange() {
		PuzzleInterface.inst.main.SetTexture(target.material.mainTexture);
		PuzzleInterface.inst.Image = target.material.mainTexture;
	}
	
	public void SetTexture(Texture Image) {
		target.material.mainTexture = Image;
	}
}
