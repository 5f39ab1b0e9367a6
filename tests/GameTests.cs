using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		Host.Build();
	}

	string Run(params string[] lines) {
		foreach (string line in lines) Host.Command(line);
		return output.ToString();
	}

	static bool Shown(string name) { return Find(name).activeInHierarchy; }
	static string Picture(string name) { return Find(name).GetComponent<Renderer>().material.mainTexture?.name; }
	static AudioSource Source(string name) { return Find(name).GetComponent<AudioSource>(); }
	static GameObject[] Pieces() { return GameObject.all.Where(g => g.transform.parent == Find("Jigsaw").transform).ToArray(); }

	void StartPuzzle() { Run("click Puzzle", "wait 1", "click Thumb1", "click Size", "click Start"); }

	void Solve() {
		foreach (GameObject piece in Pieces()) {
			Run(FormattableString.Invariant($"drag {piece.transform.position.x} {piece.transform.position.y} {piece.name.Split(' ')[0].Replace(',', ' ')}"));
		}
	}

	static int Drive(IEnumerator routine) {
		int frames = 0;
		for (; routine.MoveNext(); frames++) Host.Frame();
		return frames;
	}

	[Fact]
	public void StartsTheSessionAndTheIconTopRight() {
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains("ad session started", output.ToString());
		Assert.Contains("partner icon started\npartner icon at 'top-right'\npartner icon shown", output.ToString());
	}

	[Fact]
	public void PuzzleButtonSwitchesBehindTheLoadingPopup() {
		Find("Puzzle").GetComponent<tk2dUIItem>().Tap();
		Assert.True(Shown("Popup") && Shown("Main") && !Shown("PuzzleScene"));
		Host.Frame();
		Assert.True(!Shown("Popup") && !Shown("Main") && Shown("Menu"));
		Assert.EndsWith("partner icon hidden\n", output.ToString());
	}

	[Fact]
	public void StoryPlaysTheMovieAndResumeShowsTheIcon() {
		Assert.EndsWith("partner icon hidden\nmovie story.mp4 full screen\n", Run("click Story"));
		Assert.EndsWith("partner icon shown\n", Run("pause", "resume"));
	}

	[Fact]
	public void IconIsHiddenOnlyWhenOnline() {
		Assert.DoesNotContain("hidden", Run("offline", "click Story", "click Puzzle"));
	}

	[Fact]
	public void MenuLoadsOnePictureAFrame() {
		Run("click Puzzle");
		int[] loaded = Enumerable.Range(0, 5).Select(_ => { Host.Frame(); return Enumerable.Range(0, 3).Count(i => Picture("Thumb" + i) != null); }).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 3, 3 }, loaded);
		Assert.Equal(new[] { "Puzzle/0", "Puzzle/0", "Puzzle/1", "Puzzle/2" }, new[] { "Preview", "Thumb0", "Thumb1", "Thumb2" }.Select(Picture));
	}

	[Fact]
	public void ThumbnailBecomesTheChosenPicture() {
		Run("click Puzzle", "wait 1", "click Thumb2");
		Assert.Equal("Puzzle/2", Picture("Preview"));
		Assert.Equal("Puzzle/2", PuzzleInterface.inst.Image.name);
	}

	[Fact]
	public void SizeButtonCyclesAndWraps() {
		Run("click Puzzle", "wait 1");
		Assert.Equal(new[] { 1, 2, 0 }, Enumerable.Range(0, 3).Select(_ => { Run("click Size"); return PuzzleInterface.inst.selectIndex; }));
	}

	[Fact]
	public void BackReturnsToTheMainMenu() {
		Assert.EndsWith("partner icon shown\n", Run("click Puzzle", "wait 1", "click Back"));
		Assert.True(Shown("Main") && !Shown("PuzzleScene") && !Shown("Popup"));
	}

	[Fact]
	public void StartCutsTheChosenPictureIntoTheChosenSize() {
		StartPuzzle();
		Assert.False(Shown("Menu"));
		Assert.Equal(9, Pieces().Length);
		Assert.All(Pieces(), p => Assert.True(p.transform.position.x > 3 && p.GetComponent<Renderer>().material.mainTexture.name == "Puzzle/1"));
		Assert.True(Source("Play").isPlaying && Source("Play").volume == 1);
	}

	[Fact]
	public void PiecesSnapHomeAndTheLastShowsTheResult() {
		StartPuzzle();
		GameObject piece = Pieces()[4];
		Run(FormattableString.Invariant($"drag {piece.transform.position.x} {piece.transform.position.y} 1.5 1"), "drag 1.5 1 1.2 1.2");
		Assert.Equal(new Vector3(1, 1), piece.transform.position);
		Run("drag 1 1 5 5");
		Assert.Equal(new Vector3(1, 1), piece.transform.position);
		Solve();
		Assert.True(Pieces().All(p => p.transform.position.x < 3) && Source("Play").volume == 0);
		Assert.True(Shown("Result") && Picture("Result") == "Puzzle/1" && Find("Effect").GetComponent<ParticleSystem>().isPlaying && Source("Effect").isPlaying);
		Run("wait 3.4");
		Assert.False(Shown("Menu"));
		Run("wait 0.1");
		Assert.True(Shown("Menu") && !Shown("Play"));
	}

	[Fact]
	public void RetryMakesANewLayoutAndCancelsTheReturn() {
		StartPuzzle();
		Solve();
		Jigsaw jigsaw = Find("Jigsaw").GetComponent<Jigsaw>();
		for (int i = 0; i < 5; i++) {
			string before = jigsaw.topLeftPiece;
			Run("click Retry");
			Assert.NotEqual(before, jigsaw.topLeftPiece);
		}
		Assert.True(!Shown("Result") && Source("Play").volume == 1 && Pieces().All(p => p.transform.position.x > 3));
		Run("wait 4");
		Assert.True(Shown("Play") && !Shown("Menu"));
	}

	[Fact]
	public void ExitReturnsToThePuzzleMenu() {
		StartPuzzle();
		Solve();
		Run("click Exit");
		Assert.True(Shown("Menu") && !Find("Result").activeSelf);
	}

	[Fact]
	public void MusicLoopsAndTheSoundPlaysOnceUntilHidden() {
		StartPuzzle();
		Solve();
		AudioSource music = Source("Play"), sound = Source("Effect");
		Assert.True(music.loop && !sound.loop && music.clip.name.StartsWith("music") && sound.clip.name.StartsWith("sound"));
		Run("wait 3.2");
		Assert.True(music.isPlaying && !sound.isPlaying);
		Run("click Retry", "click Exit");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void SoundHelpersCallBackFadeAndRestore() {
		AudioSource source = new GameObject("Speaker").AddComponent<AudioSource>();
		AudioClip clip = new AudioClip { name = "clip", length = 0.5f };
		int calls = 0;
		Assert.InRange(Drive(source.playClip(clip, () => calls++)), 29, 31);
		Assert.Equal(1, calls);
		source.loop = true;
		Assert.Equal(0, Drive(source.playClip(clip, () => calls++)));
		source.volume = 0.8f;
		Assert.InRange(Drive(source.fadeOut(clip, 1, () => calls++)), 59, 61);
		Assert.True(calls == 2 && source.volume == 0.8f && !source.isPlaying);
		Drive(source.fadeIn(clip, 1, () => calls++, 0.5f));
		Assert.True(calls == 3 && source.volume >= 0.5f && source.volume < 0.52f);
		Assert.Equal(0, Drive(source.fadeIn(clip, 1, () => calls++)));
		Assert.Equal(3, calls);
	}

	[Fact]
	public void BackKeyAsksOfflineAndShowsTheFinishScreenOnline() {
		Assert.EndsWith("finish screen shown\n", Run("key escape"));
		Assert.Null(EtceteraAndroid.buttons);
		Assert.EndsWith("[종료] [아니요]\n", Run("offline", "lang Korean", "key escape"));
		Run("alert no");
		Assert.False(Application.quitting);
		Run("key escape", "alert yes");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void TextsFollowTheLanguageWithEnglishFallback() {
		string[] texts = new[] { "English", "Korean", "Japanese", "Chinese" }.Select(l => { Run("lang " + l); return StringBag.GetString("END"); }).ToArray();
		Assert.Equal(new[] { "Quit", "종료", "終了", "退出" }, texts);
		Assert.Equal("", StringBag.GetString("NOPE"));
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "stringBag.xml"), xml = File.ReadAllText(path);
		try {
			File.WriteAllText(path, Regex.Replace(xml, "(key=\"END\".*?) cn=\"[^\"]*\"", "$1"));
			Assert.Equal("Quit", StringBag.GetString("END"));
		} finally {
			File.WriteAllText(path, xml);
		}
	}

	[Fact]
	public void BackgroundPlaneFitsTheCamera() {
		Mesh mesh = Find("Background").GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { new Vector3(-6.4f, -3.6f), new Vector3(-6.4f, 3.6f), new Vector3(6.4f, -3.6f), new Vector3(6.4f, 3.6f) }, mesh.vertices);
	}

	class Probe : MonoSingleton<Probe> {
		public static void Forget() { _instance = null; }
	}

	[Fact]
	public void FirstSingletonServesAndDuplicatesAreDestroyed() {
		Probe first = new GameObject("first").AddComponent<Probe>();
		GameObject second = new GameObject("second");
		second.AddComponent<Probe>();
		Assert.True(second == null && Probe.inst == first);
		Probe.Forget();
		Assert.Same(first, Probe.inst);
	}
}
