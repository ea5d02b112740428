using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its level with the example's Program.Load and runs its frames as the example does,
// from no saved values and a disconnected Google Play; what the stand-ins print is kept in output.
public abstract class LevelTest
{
	protected readonly StringWriter output = new StringWriter();

	protected LevelTest()
	{
		PlayerPrefs.DeleteAll();
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		Application.quitRequested = false;
		Console.SetOut(output);
	}

	// Builds the level and runs its first frame.
	protected static void Load(string level)
	{
		Program.Load(level);
		Wait(0);
	}

	// Frames for that many seconds, at least one.
	protected static void Wait(float seconds)
	{
		for (var i = 0; i == 0 || i < seconds * 30; i++)
		{
			Engine.Frame(1f / 30);
		}
	}

	protected static GameObject Find(string name)
	{
		return Engine.objects.Single(o => o.name == name);
	}

	protected static T Find<T>() where T : Component
	{
		return Engine.objects.SelectMany(o => o.components).OfType<T>().First();
	}
}
