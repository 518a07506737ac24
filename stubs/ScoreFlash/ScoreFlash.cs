// Stand-in for ScoreFlash: a pushed text is shown (logged) at the followed object's position, and the last ones are kept.
using System.Collections.Generic;
using UnityEngine;

public class ScoreFlashFollow3D : MonoBehaviour { }

public class ScoreFlash
{
	static ScoreFlash single;
	static ScoreFlash() { Host.Resetting += () => single = null; }
	public static ScoreFlash Instance { get { if (single == null) single = new ScoreFlash(); return single; } }

	public readonly List<string> Messages = new List<string>();

	public void PushWorld(ScoreFlashFollow3D follow, string text)
	{
		Messages.Add(text);
		if (Messages.Count > 20) Messages.RemoveAt(0);
		Host.Print("[scoreflash] " + text + (follow != null ? " at " + follow.transform.position : ""));
	}
}
