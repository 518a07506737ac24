// Stand-in for the Android native plug-in's popups: a dialog stays open until the host answers it.
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO, RATED, REMIND, DECLINED }

public class AndroidPopUp : EventDispatcher
{
	public static readonly List<AndroidPopUp> Open = new List<AndroidPopUp>();
	public string title, message;

	static AndroidPopUp() { Host.Resetting += () => Open.Clear(); }

	protected void Show(string kind)
	{
		Open.Add(this);
		Host.Print("[" + kind + "] " + title + ": " + message);
	}

	// The host's answer: closes the popup and tells its listeners.
	public virtual void Answer(AndroidDialogResult result)
	{
		Open.Remove(this);
		Host.Print("[answer] " + result);
		dispatch("complete", result);
	}
}

public class AndroidDialog : AndroidPopUp
{
	public static AndroidDialog Create(string title, string message)
	{
		AndroidDialog d = new AndroidDialog { title = title, message = message };
		d.Show("dialog");
		return d;
	}
}

public class AndroidRateUsPopUp : AndroidPopUp
{
	string url;

	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		AndroidRateUsPopUp p = new AndroidRateUsPopUp { title = title, message = message, url = url };
		p.Show("rate");
		return p;
	}

	// Rating takes the player to the store page.
	public override void Answer(AndroidDialogResult result)
	{
		if (result == AndroidDialogResult.RATED) Application.OpenURL(url);
		base.Answer(result);
	}
}
