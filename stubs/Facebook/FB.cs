// Stand-in for the Facebook SDK: sign-in is not rebuilt, so a login is refused unless a test accepts it; posts are logged.
using UnityEngine;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Error;
}

public static class FB
{
	// Whether a login is accepted; only a test's own call sets it.
	public static bool AnswerLogin;
	public static bool IsLoggedIn { get; private set; }

	static FB() { Host.Resetting += () => AnswerLogin = IsLoggedIn = false; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { onInitComplete(); }

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = AnswerLogin;
		Host.Print("[facebook] login " + (IsLoggedIn ? "accepted" : "refused"));
		callback(new FBResult { Error = IsLoggedIn ? null : "login refused" });
	}

	public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", FacebookDelegate callback = null)
	{
		Host.Print("[facebook] feed " + linkName + ": " + link);
		if (callback != null) callback(new FBResult());
	}
}
