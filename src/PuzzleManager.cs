/*
 * Runs one play of the jigsaw: on enable it passes the chosen image and size from PuzzleInterface
 * to the Jigsaw component and rerolls topLeftPiece; on completion it mutes the music, shows the
 * result with particles and returns to the menu after 3.5 seconds unless Restart cancels it.
 */
using UnityEngine;
using System.Collections;

public class PuzzleManager : MonoBehaviour {
	public GameObject puzzle;
	public Vector2[] size;
	public int selectSizeIndex = 0;
	public Texture image;
	public PuzzleImageLoader go_Result;
	public GameObject go_ResultEffect;
	public BGMManager managerBGM;
	
	Jigsaw jigsawPuzzle;
	
	void OnEnable() {	
		managerBGM.SetVolume(1.0f);
		go_ResultEffect.SetActive(false);
		
		// If puzzle is unset, jigsawPuzzle stays null and SetImage throws.
		if (puzzle != null) {
			jigsawPuzzle = puzzle.GetComponent("Jigsaw") as Jigsaw;
		}
		
		Jigsaw.OnComplete += Complete;
		JigsawPuzzle.OnComplete += Complete;
		
		selectSizeIndex = PuzzleInterface.inst.selectIndex;
		image = PuzzleInterface.inst.Image;	
		go_Result.SetTexture(image);	
		
		SetImage();
		SetSize();
		Restart();
	}
	
	void OnDisable() {
		Jigsaw.OnComplete -= Complete;
		JigsawPuzzle.OnComplete -= Complete;
		
		go_Result.gameObject.SetActive(false);
	}
	
	void Complete() 
	{
		managerBGM.SetVolume(0);
		go_Result.gameObject.SetActive(true);
		
		// Toggling off then on and clearing restarts the particles from empty even mid-burst.
		go_ResultEffect.SetActive(false);
		go_ResultEffect.SetActive(true);
		go_ResultEffect.GetComponent<ParticleSystem>().Clear();
		go_ResultEffect.GetComponent<ParticleSystem>().Play();
		StartCoroutine("timeOut");
	}
	
	IEnumerator timeOut() {
		yield return new WaitForSeconds(3.5f);
		
		PuzzleInterface.inst.go_Main.SetActive(true);
		PuzzleInterface.inst.go_Puzzle.SetActive(false);
	}
	
	void SetImage() {
		jigsawPuzzle.image = image;
	}
	
	void SetSize() {
		// selectSizeIndex comes from the toggle group, so size needs at least as many entries as
		// it has buttons.
		jigsawPuzzle.size = size[selectSizeIndex];
	}
	
	public void Restart() {	
		StopCoroutine("timeOut");
		
		managerBGM.SetVolume(1.0f);
		
		// Each digit is Floor(Random.value * 2) + 1, normally 1 or 2, giving strings like "12";
		// the loop rerolls until it differs from the current value, so "11" becomes "12", "21" or
		// "22".
		string selectpiece = string.Empty + (Mathf.Floor(Random.value * 2) + 1) + (Mathf.Floor(Random.value * 2) + 1);
		
		while (jigsawPuzzle.topLeftPiece == selectpiece) {
			selectpiece = string.Empty + (Mathf.Floor(Random.value * 2) + 1) + (Mathf.Floor(Random.value * 2) + 1);
		}
		jigsawPuzzle.topLeftPiece = selectpiece;
		
		go_Result.gameObject.SetActive(false);
	}
}
