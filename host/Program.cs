// The start: does the engine's part. Registers the two scenes, loads the main menu, drives
// frames and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public const string Help = "commands: send <object> <method> [arg] | press <button> | set <slider|dropdown|input> <value> | net on|off | tick <seconds> | drag <dx> <dy> | show | quit";
	static int shown;
	static System.Collections.Generic.Dictionary<FieldInfo, object> statics;

	// Starts the game at a scene; prefs is the PlayerPrefs file (a setting: GAME_PREFS).
	// A start is a new process: the scripts' static fields go back to their first values.
	public static void Start(string prefs = null, int scene = 0) {
		Engine.Reset();
		if (statics == null) statics = typeof(main_menu_1).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var kv in statics) kv.Key.SetValue(null, kv.Value);
		if (prefs != null) PlayerPrefs.path = prefs;
		Engine.RegisterScene(0, "main_menu", MainMenuScene.Build);
		Engine.RegisterScene(1, "1", GameScene.Build);
		Engine.LoadScene(scene);
		Engine.Step();
		shown = 0;
	}

	// As the engine does, a script's exception is logged and the game goes on.
	public static string Run(string line) {
		try { return Command(line); }
		catch (Exception e) {
			if (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
			return Recorded(new StringBuilder());
		}
	}

	// What the engine recorded since the last command, after the command's own output.
	static string Recorded(StringBuilder sb) {
		for (; shown < Engine.records.Count; shown++) sb.AppendLine(Engine.records[shown]);
		return sb.ToString().TrimEnd();
	}

	static string Command(string line) {
		var parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) return "";
		var sb = new StringBuilder();
		switch (parts[0]) {
			case "send": {
				if (parts.Length < 3) return "usage: send <object> <method> [arg]";
				var go = Build.Find(parts[1]);
				if (go == null) return "no object " + parts[1];
				object arg = parts.Length > 3 ? Arg(string.Join(" ", parts.Skip(3))) : null;
				if (arg is GameObject pressed && UnityEngine.EventSystems.EventSystem.current != null) UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject = pressed;
				go.SendMessage(parts[2], arg);
				Engine.Step();
				break;
			}
			case "press": {
				if (parts.Length < 2) return "usage: press <button>";
				var go = Build.Find(string.Join(" ", parts.Skip(1)));
				var b = go != null ? go.GetComponent<UnityEngine.UI.Button>() : null;
				if (b == null || !go.activeInHierarchy || !b.interactable) return "no visible button " + parts[1];
				if (UnityEngine.EventSystems.EventSystem.current != null) UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject = go;
				b.onClick.Invoke();
				Engine.Step();
				break;
			}
			case "tick":
				Engine.Tick(parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : Engine.frameTime);
				break;
			case "drag": {
				var d = new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
				Input.AddTouch(new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width / 2f, Screen.height / 2f), deltaPosition = d });
				Engine.Step();
				break;
			}
			case "set": {
				// A slider, dropdown or text field set as a user does; its wired events run.
				if (parts.Length < 3) return "usage: set <slider|dropdown|input> <value>";
				var go = Build.Find(parts[1]);
				var v = string.Join(" ", parts.Skip(2));
				if (go != null && go.GetComponent<Slider>() != null) go.GetComponent<Slider>().value = float.Parse(v, CultureInfo.InvariantCulture);
				else if (go != null && go.GetComponent<Dropdown>() != null) go.GetComponent<Dropdown>().value = int.Parse(v);
				else if (go != null && go.GetComponent<InputField>() != null) { go.GetComponent<InputField>().text = v; go.GetComponent<InputField>().onEndEdit.Invoke(v); }
				else return "no slider, dropdown or input " + parts[1];
				Engine.Step();
				break;
			}
			case "net":
				Application.internetReachability = parts.Length > 1 && parts[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				sb.AppendLine("network " + Application.internetReachability);
				break;
			case "show":
				sb.Append(Show());
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				return Help;
		}
		return Recorded(sb);
	}

	// A number, true/false, an object's name, or text.
	static object Arg(string s) {
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
		if (bool.TryParse(s, out var b)) return b;
		var go = Build.Find(s);
		return go != null ? (object)go : s;
	}

	// What a player sees: the scene and time, the shown panels, texts and buttons.
	public static string Show() {
		var sb = new StringBuilder();
		sb.AppendLine("scene: " + Engine.SceneName(Engine.currentSceneIndex) + "  time: " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "  timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		var panels = Engine.objects.Where(g => g.activeInHierarchy && g.transform.parent != null && g.transform.parent.parent == null && g.transform.childCount > 0).Select(g => Build.Path(g));
		sb.AppendLine("shown: " + string.Join(", ", panels));
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
			sb.AppendLine("  " + Build.Path(t.gameObject) + ": " + t.text);
		foreach (var b in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>())
			sb.AppendLine("  [" + Build.Path(b.gameObject) + "]");
		return sb.ToString();
	}
}

public static class Program {
	public static void Main(string[] args) {
		Console.OutputEncoding = Encoding.UTF8;
		Host.Start();
		// `1`: on to the game scene after the launch's first frame at the menu, which seeds the saved progress.
		if (args.Length > 0 && args[0] == "1") { Engine.LoadScene(1); Engine.Step(); }
		Console.WriteLine(Host.Run("show"));
		Console.WriteLine(Host.Help);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine(Host.Run(line));
		}
	}
}
