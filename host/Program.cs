// The engine's part: builds the scene as the engine would load it, runs the frames and turns typed
// lines into taps, keys and drags.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	public static void Main() {
		Build();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static GameObject Find(string name) {
		return GameObject.all.FirstOrDefault(g => g.name == name);
	}

	static GameObject Make(string name, GameObject parent, bool shown = true) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(shown && parent != null);
		return go;
	}

	static tk2dUIItem Button(string name, GameObject parent, GameObject target, string method) {
		tk2dUIItem button = Make(name, parent).AddComponent<tk2dUIItem>();
		button.sendMessageTarget = target;
		button.SendMessageOnClickMethodName = method;
		return button;
	}

	static PuzzleImageLoader Picture(string name, GameObject parent, bool shown = true) {
		PuzzleImageLoader loader = Make(name, parent, shown).AddComponent<PuzzleImageLoader>();
		loader.target = loader.gameObject.AddComponent<Renderer>();
		return loader;
	}

	static AudioClip[] Clips(string name) {
		return new[] { new AudioClip { name = name + "1", length = 2 }, new AudioClip { name = name + "2", length = 3 } };
	}

	public static void Build() {
		GameObject.all.ToList().ForEach(UnityEngine.Object.Destroy);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.systemLanguage = SystemLanguage.English;
		Application.quitting = false;
		EtceteraAndroid.buttons = null;

		GameObject scene = Make("Scene", null), main = Make("Main", null), puzzleScene = Make("PuzzleScene", null);
		SceneManager managerScene = scene.AddComponent<SceneManager>();
		managerScene.go_main = main;
		managerScene.go_puzzle = puzzleScene;
		scene.AddComponent<Loading>().go_Popup = Make("Popup", scene, false);
		scene.AddComponent<AndroidQuitMessage>();

		main.AddComponent<MainInterface>().strMovie = "story.mp4";
		Button("Puzzle", main, main, "OnPuzzle");
		Button("Story", main, main, "OnStory");
		MeshMaker meshMaker = Make("Background", main).AddComponent<MeshMaker>();
		meshMaker.totalSize = meshMaker.planeSize = new Vector2(1280, 720);
		meshMaker.fCameraSize = 3.6f;

		PuzzleInterface managerInterface = puzzleScene.AddComponent<PuzzleInterface>();
		GameObject menu = Make("Menu", puzzleScene), play = Make("Play", puzzleScene, false);
		managerInterface.go_Main = menu;
		managerInterface.go_Puzzle = play;
		managerInterface.main = Picture("Preview", menu);
		managerInterface.thumnail = Enumerable.Range(0, 3).Select(i => Picture("Thumb" + i, menu)).ToArray();
		managerInterface.thumnail.ToList().ForEach(t => t.gameObject.AddComponent<tk2dUIItem>());
		tk2dUIToggleButtonGroup sizes = Button("Size", menu, menu, "SetToggleState").gameObject.AddComponent<tk2dUIToggleButtonGroup>();
		sizes.ToggleBtns = new GameObject[3];
		menu.AddComponent<PuzzleMainUIManager>().tglst_Size = sizes;
		Button("Start", menu, menu, "GoPuzzle");
		Button("Back", menu, menu, "GoMain");

		play.AddComponent<BGMManager>().clip_BGM = Clips("music");
		PuzzleManager managerPuzzle = play.AddComponent<PuzzleManager>();
		play.AddComponent<PuzzleUIManager>().managerPuzzle = managerPuzzle;
		managerPuzzle.managerBGM = play.GetComponent<BGMManager>();
		managerPuzzle.puzzle = Make("Jigsaw", play);
		managerPuzzle.puzzle.AddComponent<Jigsaw>();
		managerPuzzle.size = new[] { new Vector2(2, 2), new Vector2(3, 3), new Vector2(4, 4) };
		managerPuzzle.go_Result = Picture("Result", play, false);
		managerPuzzle.go_ResultEffect = Make("Effect", play, false);
		managerPuzzle.go_ResultEffect.AddComponent<ParticleSystem>();
		managerPuzzle.go_ResultEffect.AddComponent<SoundPlayer>().clip_Sound = Clips("sound");
		Button("Retry", play, play, "ReGame");
		Button("Exit", play, play, "GoPuzzleMain");

		scene.SetActive(true);
		main.SetActive(true);
		Frame();
	}

	public static void Frame() {
		Time.time += Time.deltaTime;
		var live = Components();
		foreach (Component c in live.Where(c => c.live)) {
			if (!c.started) {
				c.started = true;
				c.Send("Start");
			}
			if (c.live) c.Send("Update");
		}
		foreach (MonoBehaviour b in live.OfType<MonoBehaviour>().Where(b => b.live)) b.Resume();
		Input.key = null;
		Input.down = Input.up = false;
	}

	static List<Component> Components() {
		return GameObject.all.SelectMany(g => g.components).ToList();
	}

	public static void Command(string line) {
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] number = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		string arg = word.Length == 2 ? word[1] : null;
		tk2dUIItem button = Find(arg ?? "")?.GetComponent<tk2dUIItem>();
		switch (word.FirstOrDefault()) {
		case "click" when button != null && button.gameObject.activeInHierarchy:
			button.Tap();
			break;
		case "drag" when number.Length == 4 && !number.Any(float.IsNaN):
			Input.mousePosition = new Vector3(number[0], number[1]);
			Input.down = true;
			Frame();
			Input.mousePosition = new Vector3(number[2], number[3]);
			Input.up = true;
			break;
		case "key" when arg == "escape":
			Input.key = KeyCode.Escape;
			break;
		case "alert" when (arg == "yes" || arg == "no") && EtceteraAndroid.buttons != null:
			EtceteraAndroidManager.alertButtonClicked(EtceteraAndroid.buttons[arg == "yes" ? 0 : 1]);
			break;
		case "wait" when number.Length == 1 && number[0] >= 0:
			for (int i = 1; i < Math.Round(number[0] / Time.deltaTime); i++) Frame();
			break;
		case "pause":
		case "resume":
			foreach (Component c in Components().Where(c => c.live)) c.Send("OnApplicationPause", word[0] == "pause");
			break;
		case "offline":
		case "online":
			Application.internetReachability = word[0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "lang" when Enum.TryParse(arg, out SystemLanguage language):
			Application.systemLanguage = language;
			break;
		case "look":
			Look(null, "");
			return;
		default:
			Console.WriteLine("can't do: " + line);
			return;
		}
		Frame();
	}

	static void Look(Transform parent, string indent) {
		foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == parent && g.activeInHierarchy).ToList()) {
			string text = indent + go.name;
			Texture picture = go.GetComponent<Renderer>()?.material.mainTexture;
			if (picture != null) text += " picture " + picture.name;
			Vector3[] mesh = go.GetComponent<MeshFilter>()?.mesh.vertices;
			if (mesh != null) text += FormattableString.Invariant($" mesh {mesh.Max(v => v.x) - mesh.Min(v => v.x):0.##}x{mesh.Max(v => v.y) - mesh.Min(v => v.y):0.##}");
			if (go.transform.position != new Vector3()) text += FormattableString.Invariant($" at {go.transform.position.x:0.##} {go.transform.position.y:0.##}");
			AudioSource source = go.GetComponent<AudioSource>();
			if (source != null && source.isPlaying) text += FormattableString.Invariant($" playing {source.clip.name} at volume {source.volume:0.##}");
			if (go.GetComponent<ParticleSystem>()?.isPlaying == true) text += " particles playing";
			Console.WriteLine(text);
			Look(go.transform, indent + "  ");
		}
	}
}
