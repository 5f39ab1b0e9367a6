/*
 * Extends JigsawPuzzle so that solving the puzzle raises the static OnComplete event and records
 * the solved flag, move count and elapsed time behind read-only properties.
 */
using UnityEngine;

public class Jigsaw : JigsawPuzzle {
	bool _solved;
	int _moves;
	float _time;
	
	public bool solved {
		get { return _solved; }
	}
	
	public int moves {
		get { return _moves; }
	}
	
	public float time {
		get { return _time; }
	}
	
	void Start() {
	}
	
	void Update() {
		base.Update();
	}
	
	protected override void PuzzleStart() {
		_solved = false;
	}
	
	protected override void ActivatePiece(GameObject piece) {
	}
	
	protected override void DeactivatePiece(GameObject piece) {
	}
	
	protected override void PiecePlaced(GameObject piece) {
	}
	
	protected override void PuzzleSolved(int moves, float time) {
		// Handlers run before the fields are set, so during the event they still see the previous
		// solved, moves and time values.
		if (JigsawPuzzle.OnComplete != null) {
			JigsawPuzzle.OnComplete();
		}
		_solved = true;
		_moves = moves;
		_time = time;
	}
	
	protected override GameObject ScatterPiece(GameObject piece) {
		return null;
	}
}
