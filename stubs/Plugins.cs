// Stand-ins for the native plug-ins: DirectTap's partner icon and finish screen, AdFresca's ad
// session and Etcetera's native alert. Each call prints a line; no ad, icon or alert exists here.
using System;

namespace DirectTapPluginAndroid {
	public class Starter {
		public Starter(string key) { Console.WriteLine("partner icon key " + key); }
		public Starter SetIconNumber(int number) { Console.WriteLine("partner icon number " + number); return this; }
		public Starter SetIconSize(int size) { Console.WriteLine("partner icon size " + size); return this; }
		public Starter SetTestMode(bool test) { Console.WriteLine("partner icon test mode " + test); return this; }
		public void Start() { Console.WriteLine("partner icon started"); }
	}

	public class Icon {
		public Icon SetIconPosition(string position) { Console.WriteLine("partner icon at " + position); return this; }
		public void Show() { Console.WriteLine("partner icon shown"); }
		public static void MakeVisible(bool visible) { Console.WriteLine(visible ? "partner icon shown" : "partner icon hidden"); }
	}

	public class FinishScreen {
		public FinishScreen SetNoWait(bool noWait) { Console.WriteLine("finish screen no wait " + noWait); return this; }
		public void Show() { Console.WriteLine("finish screen shown"); }
	}
}

public static class AdFrescaManager {
	public static void AdFrescaStartSession() { Console.WriteLine("ad session started"); }
}

public static class EtceteraAndroid {
	internal static string[] buttons;
	public static void showAlert(string title, string message, string positiveButton, string negativeButton) {
		Console.WriteLine("alert " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		buttons = new[] { positiveButton, negativeButton };
	}
}

public static class EtceteraAndroidManager {
	public static event Action<string> alertButtonClickedEvent;
	internal static void alertButtonClicked(string button) {
		EtceteraAndroid.buttons = null;
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
	}
}
