/*
 * Commands are matched by name and word count and sent to the host, to messages on named objects,
 * to EasyTouch, to collider contacts or to the last open dialog. A command whose case ends in
 * break gets one host frame afterwards. The wait, key and prefs commands, failed lookups and
 * unknown commands continue without that frame.
 */
using System;
using System.Linq;
using UnityEngine;

// The host: loads Start, then plays the game from commands read one a line.
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Start");
		string line;
		while (!Host.Quitted && (line = Console.ReadLine()) != null)
		{
			// Runs of spaces yield no empty words, so a blank or all-space line gives zero words
			// and is skipped.
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			// The key joins the command to its argument count, so "swipe 40 0" matches "swipe/2",
			// and a wrong count falls to default.
			switch (w[0] + "/" + (w.Length - 1))
			{
				case "wait/1": Host.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); continue;
				case "click/1": Send(w[1], "OnClick", null); break;
				case "press/1": Send(w[1], "OnPress", true); break;
				case "release/1": Send(w[1], "OnPress", false); break;
				case "key/1":
					KeyCode key;
					if (!Enum.TryParse(w[1], out key)) { Console.WriteLine("unknown key: " + w[1]); continue; }
					// The key is down for exactly one frame, then released.
					Host.Press(key);
					Host.Frame();
					Host.Release(key);
					continue;
				case "swipe/2":
					// The offsets are pixels from the screen centre. In the EasyTouch stub, a move
					// longer than its swipe distance reports a swipe and a shorter one a tap.
					Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
					EasyTouch.Touch(centre, new Vector2(centre.x + float.Parse(w[1]), centre.y + float.Parse(w[2])));
					break;
				case "touch/2":
					Collider a = Find<Collider>(w[1]), b = Find<Collider>(w[2]);
					if (a == null || b == null) continue;
					Host.Contact(a, b, "Enter");
					Host.Contact(a, b, "Stay");
					break;
				case "answer/1":
					AndroidDialogResult result;
					if (AndroidPopUp.Open.Count == 0) { Console.WriteLine("no dialog is open"); continue; }
					if (!Enum.TryParse(w[1].ToUpperInvariant(), out result)) { Console.WriteLine("unknown answer: " + w[1]); continue; }
					// Only the most recently opened dialog is answered.
					AndroidPopUp.Open.Last().Answer(result);
					break;
				case "prefs/0": foreach (string p in Host.Prefs()) Console.WriteLine("  " + p); continue;
				case "quit/0": return;
				default: Console.WriteLine("unknown command: " + line.Trim()); continue;
			}
			Host.Frame();
		}
	}

	static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		// Null is returned both when the object is missing and when it lacks the component, and
		// the log line tells the two cases apart.
		T found = go != null ? go.GetComponent<T>() : null;
		if (found == null) Console.WriteLine("no object named " + name + (go != null ? " with a " + typeof(T).Name : ""));
		return found;
	}

	static void Send(string name, string message, object value)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no object named " + name);
		else go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}
}
