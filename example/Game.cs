// The start: builds the Menu and GamePlay scenes from the scripts on the stand-in engine, then
// reads one command a line from standard input and prints what a person would see after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
	/// <summary>
	/// Seconds that one frame lasts.
	/// </summary>
	public const float Frame = 0.02f;
	/// <summary>
	/// The loaded scene's objects by name, inactive ones too.
	/// </summary>
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// The panel that each of its own objects sits on; they show only while it is active.
	/// </summary>
	readonly Dictionary<GameObject, GameObject> panelOf = new Dictionary<GameObject, GameObject>();
	readonly List<GameObject> activeAtStart = new List<GameObject>();

	static void Main()
	{
		Game game = new Game();
		game.Load("Menu");
		Console.WriteLine(game.Show());
		string line;
		while (!Application.quitAsked && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(game.Do(line));
		}
	}

	/// <summary>
	/// Builds the named scene in place of the loaded one, as the engine loads a level: statics and
	/// PlayerPrefs stay. Then runs its first frame.
	/// </summary>
	public void Load(string name)
	{
		Action build = name == "Menu" ? Menu : name == "GamePlay" ? GamePlay : throw new ArgumentException("no scene " + name);
		GameObject.scene.Clear();
		objects.Clear();
		panelOf.Clear();
		activeAtStart.Clear();
		Time.timeSinceLevelLoad = 0;
		build();
		// Wired first, then woken, so that OnEnable finds its fields set.
		foreach (GameObject o in activeAtStart)
		{
			o.SetActive(true);
		}
		GameObject.Step(Frame);
	}

	GameObject Make(string name, bool active, GameObject panel = null, Vector3 position = default)
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		o.transform.position = position;
		objects[name] = o;
		if (active)
		{
			activeAtStart.Add(o);
		}
		if (panel != null)
		{
			panelOf[o] = panel;
		}
		return o;
	}

	Text Label(string name, GameObject panel)
	{
		return Make(name, true, panel).AddComponent<Text>();
	}

	void Menu()
	{
		GameObject camera1 = Make("MainCamera", true);
		GameObject MyCamera = Make("MyCamera", true);
		Make("AndroidCall", true).AddComponent<AndroidCall>().KeyAd = 1;
		GameObject mainmenu = Make("mainmenu", true);
		GameObject dogSelection = Make("dogSelection", false);
		GameObject buyPopUpSuccess = Make("buyPopUpSuccess", false);
		GameObject buyPopUpFailed = Make("buyPopUpFailed", false);
		GameObject levelSelection = Make("levelSelection", false);
		GameObject loading = Make("loading", false);
		buyPopUpSuccess.AddComponent<buyPopUP>();
		mainmenu.AddComponent<MainMenu_Script>().loading = dogSelection;

		PlayerSelection_Script dogs = dogSelection.AddComponent<PlayerSelection_Script>();
		dogs.BIKEMeshObjs = new[] { Make("dog1", false), Make("dog2", false), Make("dog3", false) };
		dogs.playButton = Make("playButton", true, dogSelection);
		dogs.buyButton = Make("buyButton", true, dogSelection);
		dogs.headingText = Label("headingText", dogSelection);
		dogs.speed = Label("speed", dogSelection);
		dogs.BIKEPriceDisplayText = Label("BIKEPriceDisplayText", dogSelection);
		dogs.totalScore = Label("totalScore", dogSelection);
		dogs.dogSelection = dogSelection;
		dogs.buyPopUpSuccess = buyPopUpSuccess;
		dogs.buyPopUpFailed = buyPopUpFailed;
		dogs.levelSelection = levelSelection;
		dogs.MyCamera = MyCamera;
		dogs.loading = loading;
		dogs.mainmenu = mainmenu;
		dogs.camera1 = camera1;

		LevelSelection_Script levels = levelSelection.AddComponent<LevelSelection_Script>();
		levels.UnLockedButton = Enumerable.Range(1, 12).Select(i => Make("Level" + i, true, levelSelection)).ToArray();
		levels.LockedButton = Enumerable.Range(1, 12).Select(i => Make("Level" + i + "Locked", true, levelSelection)).ToArray();
		levels.loading = loading;
		levels.Menu = dogSelection;
	}

	void GamePlay()
	{
		TimerScript timer = Make("timer", true).AddComponent<TimerScript>();
		timer.ShowTimeText = Label("time", null);
		offthings off = Make("MissionOver", false).AddComponent<offthings>();
		off.joystick = Make("joystick", true);
		off.radar = Make("radar", true);
		timer.MissionOver = off.gameObject;

		GameObject runner = Make("runner", true);
		runner.AddComponent<Animation>();
		runner.AddComponent<runOmega>().dpoint = Make("dpoint", true, null, new Vector3(10, 0, 30));

		stagmove stag = Make("stag", true, null, new Vector3(20, 0, 0)).AddComponent<stagmove>();
		stag.target1 = Make("target1", true, null, new Vector3(20, 0, 6));
		stag.target2 = Make("target2", true, null, new Vector3(26, 0, 6));
	}

	/// <summary>
	/// Runs one command and tells what it caused; a wrong command says so and changes nothing.
	/// </summary>
	public string Do(string line)
	{
		int asked = AndroidJavaClass.calls.Count;
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "click":
					string[] args = words.Skip(3).ToArray();
					MonoBehaviour script = Object(words[1]).GetComponent<MonoBehaviour>();
					MethodInfo method = script?.GetType().GetMethod(words[2], args.Select(a => typeof(string)).ToArray())
						?? throw new ArgumentException("no method " + words[2] + " on " + words[1]);
					method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
					GameObject.Step(Frame);
					break;
				case "key":
					Input.Release(Enum.Parse<KeyCode>(words[1]));
					GameObject.Step(Frame);
					break;
				case "wait":
					for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Frame); i > 0; i--)
					{
						GameObject.Step(Frame);
					}
					break;
				case "pref":
					PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
					break;
				case "set":
					string[] names = words[1].Split('.');
					FieldInfo field = typeof(MainMenu_Script).Assembly.GetType(names[0])?.GetField(names.Last(), BindingFlags.Public | BindingFlags.Static)
						?? throw new ArgumentException("no static field " + words[1]);
					field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
					break;
				case "scene":
					Load(words[1]);
					break;
				default:
					throw new ArgumentException("commands: click OBJECT METHOD [ARG], key KEYCODE, wait SECONDS, pref KEY VALUE, set CLASS.FIELD VALUE, scene NAME");
			}
		}
		catch (Exception e)
		{
			return "? " + e.Message;
		}
		string said = Show();
		foreach (string call in AndroidJavaClass.calls.Skip(asked))
		{
			said += "\nad asked: " + call;
		}
		string level = Application.levelAsked;
		if (level != null)
		{
			Application.levelAsked = null;
			said += "\nlevel asked: " + level + "\n" + Do("scene " + level);
		}
		return Application.quitAsked ? said + "\nquit" : said;
	}

	GameObject Object(string name)
	{
		return objects.TryGetValue(name, out GameObject o) ? o : throw new ArgumentException("no object " + name);
	}

	/// <summary>
	/// What a person would see: the shown objects and texts, where the moving things are, the saved
	/// values and the scripts' public static values.
	/// </summary>
	public string Show()
	{
		GameObject[] shown = GameObject.scene.Where(o => o.activeSelf && (!panelOf.TryGetValue(o, out GameObject panel) || panel.activeSelf)).ToArray();
		string said = "shown: " + string.Join(" ", shown.Select(o => o.name))
			+ "\ntexts: " + string.Join("  ", shown.Where(o => o.GetComponent<Text>() != null).Select(o => o.name + "=" + o.GetComponent<Text>().text))
			+ "\nat: " + string.Join("  ", new[] { "MainCamera", "runner", "stag" }.Where(objects.ContainsKey).Select(n => n + " " + objects[n].transform.position
				+ (n == "runner" ? " playing " + objects[n].GetComponent<Animation>().playing : "")))
			+ "\nsaved: " + string.Join(" ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value))
			+ "\nstatics:";
		foreach (FieldInfo field in typeof(MainMenu_Script).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)))
		{
			if (field.FieldType.IsPrimitive || field.FieldType == typeof(string))
			{
				said += " " + field.DeclaringType.Name + "." + field.Name + "=" + field.GetValue(null);
			}
		}
		return said;
	}
}
