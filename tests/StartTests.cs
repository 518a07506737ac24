/*
 * Checks that the Start scene, built around Start_CS, switches to Home between 1.45 and 1.55
 * seconds. Tests run serially because each one resets the shared static Host.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void SplashLoadsHomeAfterOneAndAHalfSeconds()
	{
		Host.Reset();
		Host.AddScene("Start", () => new GameObject("Start").AddComponent<Start_CS>());
		Host.AddScene("Home", () => new GameObject("Home"));
		Host.Load("Start");

		Host.Run(1.45f);
		Assert.Equal("Start", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Home"));
		Assert.Null(GameObject.Find("Start"));
	}
}
