// The start program: plays Unity's part for the game. It registers the scenes and prefabs, loads
// LoadScene, then takes one command a line from standard input and lets a frame pass after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start must run once before any call to Run. Run turns one text command into engine calls or game
/// method calls, then advances frames; Show reads the current state back as text.
/// </summary>
public static class Host
{
	public static void Start(string dataFolder)
	{
		// Application.dataPath returns this full path, and PlayerPrefs keeps its save file in that
		// folder.
		Engine.DataPath = Path.GetFullPath(dataFolder);
		// Registering must come before LoadScene, which looks the scene's builder up by name; the
		// single Frame then runs the new scene's pending Start calls.
		Scenes.Register();
		Engine.LoadScene("LoadScene");
		Engine.Frame();
	}

	/// <summary>Carries out one command and lets its frames pass; returns what it prints.</summary>
	public static string Run(string line)
	{
		// Empty words are dropped, so two spaces between words still give two words. A blank line
		// returns an empty string and lets no frame pass.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		// Every command except frames lets one frame pass. "frames 30" runs thirty instead, and
		// "frames 0" runs none. A missing argument word throws IndexOutOfRangeException, which
		// Main prints as an error.
		int frames = 1;
		string said = "";
		switch (w[0])
		{
			case "click":
				// A third word becomes the single int argument, so "click X 2" calls a
				// one-parameter method X with 2.
				Click(w[1], w.Length > 2 ? int.Parse(w[2]) : (int?)null);
				break;
			case "toggle":
				SetToggle(w[1], w[2] == "on");
				break;
			case "press":
				// Key names match ignoring case, so "press d" works. The key counts as down only
				// during the next frame.
				Engine.Press(Enum.Parse<KeyCode>(w[1], true));
				break;
			case "release":
				Engine.Release(Enum.Parse<KeyCode>(w[1], true));
				break;
			case "frames":
				frames = int.Parse(w[1]);
				break;
			case "place":
				Transform body = Find(w[1]).transform;
				// The object keeps its own z. An optional fourth word sets only the z rotation, in
				// degrees.
				body.position = new Vector3(Number(w[2]), Number(w[3]), body.position.z);
				if (w.Length > 4)
					body.eulerAngles = new Vector3(0, 0, Number(w[4]));
				break;
			case "speed":
				Find(w[1]).GetComponent<Rigidbody2D>().velocity = new Vector2(Number(w[2]), Number(w[3]));
				break;
			case "touch":
				// Triggers pass the other object's Collider2D itself. "hit" instead wraps that
				// collider in a Collision2D.
				Contact(w[1], w[2], "OnTriggerEnter2D", collider => collider);
				break;
			case "leave":
				Contact(w[1], w[2], "OnTriggerExit2D", collider => collider);
				break;
			case "hit":
				Contact(w[1], w[2], "OnCollisionEnter2D", collider => new Collision2D { collider = collider });
				break;
			case "show":
				said = Show();
				break;
			default:
				return "unknown command: " + line + "\n";
		}
		// The loop stops early once the game has asked to quit, so no frame runs after that.
		for (int i = 0; i < frames && !Engine.QuitRequested; i++)
			Engine.Frame();
		return said;
	}

	/// <summary>A button wired to a public method of an active UIManager, InApp or Test.</summary>
	static void Click(string method, int? argument)
	{
		// Only behaviours under the active Canvas are searched, in GetComponentsInChildren order.
		// A matching method name with the wrong parameter count is skipped, and the first full
		// match is invoked.
		foreach (MonoBehaviour mb in Find("Canvas").GetComponentsInChildren<MonoBehaviour>())
		{
			if (!(mb is UIManager || mb is InApp || mb is Test))
				continue;
			MethodInfo m = mb.GetType().GetMethod(method);
			if (m != null && m.GetParameters().Length == (argument.HasValue ? 1 : 0))
			{
				m.Invoke(mb, argument.HasValue ? new object[] { argument.Value } : null);
				return;
			}
		}
		throw new ArgumentException("no shown button calls " + method);
	}

	/// <summary>A toggle: sets isOn, then calls the handler that it is wired to.</summary>
	static void SetToggle(string name, bool on)
	{
		Toggle toggle = Find(name).GetComponent<Toggle>();
		// isOn is set before the handler runs, so the handler reads the new state. Any toggle not
		// named Music or Sound is treated as a car button.
		toggle.isOn = on;
		UIManager ui = Find("Canvas").GetComponent<UIManager>();
		if (name == "Music")
			ui.MusicSettings();
		else if (name == "Sound")
			ui.SoundSettings();
		else
			ui.SelectCar(toggle);
	}

	/// <summary>Sends the contact to both objects, each with what it got from the other's collider.</summary>
	static void Contact(string name, string otherName, string message, Func<Collider2D, object> with)
	{
		GameObject one = Find(name), other = Find(otherName);
		// Each side receives a value built from the other object's collider: "touch A B" gives A
		// the collider of B, and B the collider of A.
		Engine.Send(one, message, with(other.GetComponent<Collider2D>()));
		Engine.Send(other, message, with(one.GetComponent<Collider2D>()));
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	static float Number(string text)
	{
		// Invariant culture makes "1.5" mean one and a half whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + Application.loadedLevelName + ", UI " + Global.CurrentUI + (Time.timeScale == 0 ? ", time stopped" : ""));
		// The coins and progress line appears only after user data has been loaded.
		if (Global.myUserData != null)
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "coins {0}, score {1}, metres {2:0}, fuel {3:0.000}, car status {4}", Global.myUserData.coin, Global.Score, Global.Meters, Global.Oil, Global.CarStatus));
		foreach (Drive car in UnityEngine.Object.FindObjectsOfType<Drive>())
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "car {0} at {1} angle {2:0} velocity {3}; front wheel {4}; back wheel {5}; force {6}, torque {7:0.0}", car.name, car.transform.position, car.transform.eulerAngles.z, car.rigid.velocity, Motor(car.frontWheel), Motor(car.backWheel), car.rigid.force, car.rigid.torque));
		List<string> sounds = new List<string>();
		foreach (AudioSource sound in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			if (sound.isPlaying)
				sounds.Add(sound.name);
		}
		s.AppendLine("sounds playing: " + (sounds.Count == 0 ? "none" : string.Join(", ", sounds)));
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas == null)
			return s.ToString();
		// Only direct children of Canvas that are themselves active are listed. Inside each one,
		// only enabled texts, toggles, raw images and MapCoin images print. A car button, which
		// has both Toggle and MapCoin, also shows its image alpha. A map button has MapCoin but no
		// Toggle, so it shows alpha alone.
		foreach (Transform panel in canvas.transform)
		{
			if (!panel.gameObject.activeSelf)
				continue;
			s.AppendLine("[" + panel.name + "]");
			foreach (Component c in panel.gameObject.GetComponentsInChildren<Component>())
			{
				if (c is Text && ((Text)c).enabled)
					s.AppendLine("  " + c.name + ": " + ((Text)c).text.Replace("\n", " "));
				else if (c is Toggle)
					s.AppendLine("  " + c.name + ": " + (((Toggle)c).isOn ? "on" : "off") + (c.GetComponent<MapCoin>() == null ? "" : ", shown at " + c.GetComponent<Image>().color.a.ToString(CultureInfo.InvariantCulture)));
				else if (c is RawImage)
					s.AppendLine("  " + c.name + ": " + (((RawImage)c).texture == null ? "no picture" : "picture " + ((RawImage)c).texture.width + "x" + ((RawImage)c).texture.height));
				else if (c is MapCoin && c.GetComponent<Toggle>() == null)
					s.AppendLine("  " + c.name + ": shown at " + c.GetComponent<Image>().color.a.ToString(CultureInfo.InvariantCulture));
			}
		}
		return s.ToString();
	}

	static string Motor(WheelJoint2D wheel)
	{
		// Speed and torque are rounded to whole numbers; a wheel whose motor is off prints only
		// "free".
		if (!wheel.useMotor)
			return "free";
		return string.Format(CultureInfo.InvariantCulture, "motor {0:0} (torque {1:0})", wheel.motor.motorSpeed, wheel.motor.maxMotorTorque);
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the data folder is "data", relative to the working directory.
		Host.Start(args.Length > 0 ? args[0] : "data");
		string line;
		// The loop ends on a "quit" line, at the end of input, or when the game has asked to quit.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// When input comes from a file, each command is echoed after "> ", so the output reads
			// as a transcript.
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			try
			{
				Console.Write(Host.Run(line));
			}
			catch (Exception e)
			{
				// Methods run by Click through reflection wrap their exceptions in
				// TargetInvocationException, so the inner message is printed. Any error leaves the
				// loop running.
				Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Console.WriteLine("error: " + cause.Message);
			}
		}
	}
}
