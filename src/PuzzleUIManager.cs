/*
 * In-puzzle buttons: one returns to the puzzle menu by swapping the PuzzleInterface roots, the
 * other restarts through PuzzleManager.
 */
using UnityEngine;

public class PuzzleUIManager : MonoBehaviour {	
	public PuzzleManager managerPuzzle;
	
	void GoPuzzleMain() {	
		PuzzleInterface.inst.go_Main.SetActive(true);
		PuzzleInterface.inst.go_Puzzle.SetActive(false);
	}
	
	void ReGame() {
		managerPuzzle.Restart();
	}
}
