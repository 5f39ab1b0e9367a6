// Stand-in for the jigsaw asset's JigsawPuzzle base class: cuts image into size.x × size.y pieces
// under this object, scatters them off the board and lets the mouse, in board units (home of column c,
// row r at (c, r)), drag them home, calling the hooks that Jigsaw overrides.
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public abstract class JigsawPuzzle : MonoBehaviour {
	public static System.Action OnComplete;
	public Texture image;
	public Vector2 size;
	public string topLeftPiece;

	Texture madeImage;
	Vector2 madeSize;
	string madeTopLeftPiece;
	Dictionary<GameObject, Vector3> home = new Dictionary<GameObject, Vector3>();
	List<GameObject> loose = new List<GameObject>();
	GameObject held;
	int moves;
	float startTime;

	protected void Update() {
		if (image != madeImage || size != madeSize || topLeftPiece != madeTopLeftPiece) {
			MakePieces();
		}
		Vector3 pointer = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) {
			held = loose.OrderBy(p => Gap(p.transform.position, pointer)).FirstOrDefault(p => Gap(p.transform.position, pointer) <= 0.5f);
			if (held != null) ActivatePiece(held);
		}
		if (Input.GetMouseButtonUp(0) && held != null) {
			held.transform.position = pointer;
			moves++;
			DeactivatePiece(held);
			if (Gap(pointer, home[held]) < 1f / 3) {
				held.transform.position = home[held];
				loose.Remove(held);
				PiecePlaced(held);
				if (loose.Count == 0) PuzzleSolved(moves, Time.time - startTime);
			}
			held = null;
		}
	}

	void MakePieces() {
		foreach (GameObject piece in home.Keys) Destroy(piece);
		home.Clear();
		loose.Clear();
		held = null;
		madeImage = image;
		madeSize = size;
		madeTopLeftPiece = topLeftPiece;
		for (int r = 0; r < size.y; r++) {
			for (int c = 0; c < size.x; c++) {
				GameObject piece = new GameObject(c + "," + r + " tab " + Tab(0, c) + Tab(1, r));
				piece.transform.parent = transform;
				piece.AddComponent<Renderer>().material.mainTexture = image;
				home[piece] = new Vector3(c, r);
				loose.Add(piece);
			}
		}
		PuzzleStart();
		foreach (GameObject piece in loose) {
			piece.transform.position = new Vector3(size.x + 1 + Random.value * size.x, Random.value * size.y);
			ScatterPiece(piece);
		}
		moves = 0;
		startTime = Time.time;
	}

	int Tab(int digit, int cell) {
		return (topLeftPiece[digit] - '1' + cell) % 2 + 1;
	}

	static float Gap(Vector3 a, Vector3 b) {
		return System.Math.Max(System.Math.Abs(a.x - b.x), System.Math.Abs(a.y - b.y));
	}

	protected abstract void PuzzleStart();
	protected abstract void ActivatePiece(GameObject piece);
	protected abstract void DeactivatePiece(GameObject piece);
	protected abstract void PiecePlaced(GameObject piece);
	protected abstract void PuzzleSolved(int moves, float time);
	protected abstract GameObject ScatterPiece(GameObject piece);
}
