// Unity's part of the game: the scene list, the objects of each scene (Scenes.cs), the blank
// placeholders for fields a scene leaves empty, and the typed commands a player gives.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
	// Starts afresh on a scene: empty world and PlayerPrefs, the scene built, its first frame run.
	public static void Start(string scene, int seed)
	{
		if (Engine.Levels.Count == 0) Scenes.Register();
		Engine.Reset(seed);
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++) Engine.Frame();
	}

	// One command, then its frames (one, or as many as the command's seconds).
	public static void Do(string line)
	{
		string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		float seconds = 0;
		try
		{
			switch (word[0])
			{
				case "click": Click(word[1], word.Length > 2 ? word[2] : null); break;
				case "type": Find(word[1]).GetComponent<InputField>().text = word.Length > 2 ? word[2] : ""; break;
				case "key":
					KeyCode[] keys = word[1].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
					foreach (KeyCode key in keys) Engine.HoldKey(key, true);
					Run(word.Length > 2 ? Number(word[2]) : 0);
					foreach (KeyCode key in keys) Engine.HoldKey(key, false);
					return;
				case "mouse": Engine.Click(new Vector3(Number(word[1]), Number(word[2]), 0)); break;
				case "wait": seconds = Number(word[1]); break;
				case "set": Set(word[1], word[2]); break;
				case "show": Show(); break;
				case "prefs": Prefs(word); break;
				default: Debug.Log("unknown command: " + word[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException || e is InvalidOperationException)
		{
			Debug.Log("cannot do '" + line.Trim() + "': " + e.Message);
		}
		Run(seconds);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// The scene's object of that name, the active one first.
	public static GameObject Find(string name)
	{
		return Engine.Objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).First();
	}

	// The scene's script of that type, on an active object first.
	public static Component Script(string type)
	{
		return Engine.Objects.OrderBy(g => g.activeInHierarchy ? 0 : 1)
			.SelectMany(Engine.Components).First(c => c.GetType().Name == type);
	}

	// As a button does: the script's public method, with the named object where it takes one.
	static void Click(string target, string argument)
	{
		string[] part = target.Split('.');
		Component script = Script(part[0]);
		MethodInfo method = script.GetType().GetMethod(part[1]);
		object[] args = method.GetParameters().Length == 0 ? null : new object[] { Find(argument) };
		try { method.Invoke(script, args); }
		catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
	}

	// As the inspector does: a public field of the scene's script.
	static void Set(string target, string value)
	{
		string[] part = target.Split('.');
		Component script = Script(part[0]);
		FieldInfo field = script.GetType().GetField(part[1]);
		field.SetValue(script, field.FieldType == typeof(string) ? value : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show()
	{
		foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			Vector3 p = go.transform.position;
			Text text = go.GetComponent<Text>();
			InputField field = go.GetComponent<InputField>();
			string shown = text != null ? text.text : field != null ? field.text : null;
			Debug.Log(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] ({2:F3}, {3:F3}, {4:F3}){5}",
				go.name, go.tag, p.x, p.y, p.z, shown == null ? "" : " \"" + shown + "\""));
		}
	}

	// Prints the saved data, or sets one key: a whole number as int, a decimal as float, else a string.
	static void Prefs(string[] word)
	{
		if (word.Length < 3)
		{
			foreach (var pair in Engine.Prefs.OrderBy(p => p.Key)) Debug.Log(pair.Key + " = " + pair.Value);
			return;
		}
		int whole;
		float real;
		if (int.TryParse(word[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)) PlayerPrefs.SetInt(word[1], whole);
		else if (float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out real)) PlayerPrefs.SetFloat(word[1], real);
		else PlayerPrefs.SetString(word[1], word[2]);
	}

	// Every public object field of the game's scripts that the scene left empty gets a blank
	// placeholder named after the field (prefix first), under the given parent.
	public static void Fill(Component script, string prefix = "", Transform parent = null)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(script) as Object != null) continue;
			Type type = field.FieldType;
			if (type == typeof(AudioClip)) { field.SetValue(script, new AudioClip { name = prefix + field.Name }); continue; }
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) continue;
			GameObject blank = new GameObject(prefix + field.Name);
			blank.transform.parent = parent;
			blank.transform.localPosition = Vector3.zero;
			field.SetValue(script, type == typeof(GameObject) ? blank : type == typeof(Transform) ? blank.transform : (object)blank.AddComponent(type));
		}
	}

	public static void FillAll()
	{
		foreach (GameObject go in Engine.Objects)
			foreach (Component c in Engine.Components(go))
				if (c.GetType().Assembly.GetName().Name == "Assembly-CSharp") Fill(c, "", c.transform);
	}
}
