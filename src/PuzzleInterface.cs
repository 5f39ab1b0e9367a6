/*
 * Holds the puzzle menu state shared with other scripts and, on Start, fills the main preview with
 * resource Puzzle/0 and thumbnail i with Puzzle/i.
 */
using UnityEngine;
using System.Collections;

public class PuzzleInterface : MonoSingleton<PuzzleInterface> {
	public GameObject go_Main;
	public GameObject go_Puzzle;
	public PuzzleImageLoader main;
	public PuzzleImageLoader[] thumnail;
	public int selectIndex = 0;
	public Texture Image;
	
	void Start() {
		StartCoroutine("LoadImage");
	}
	
	IEnumerator LoadImage() {
		Image = Resources.Load("Puzzle/0") as Texture;
		main.SetTexture(Image);
		
		for (int i = 0; i < thumnail.Length; i++)
		{
			// Yields first so each thumbnail loads on its own frame; thumbnail 0 also gets
			// Puzzle/0.
			yield return null;
			thumnail[i].SetTexture(Resources.Load("Puzzle/"+ i.ToString()) as Texture);
		}
	}
}
