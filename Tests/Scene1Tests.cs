/*
 * Tests the Scene_1 scripts through what they leave in the scene: which model the player gets from
 * the saved unlocks, and how fog, colours, rain and snow change over time with the saved options.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChooseCharacterTests : LevelTest
{
	[Fact]
	public void SpawnsOneOfTheUnlockedCharactersUnderThePlayer()
	{
		// The unlocks are saved as keys 2 and 7, yet the sprites expected are Character3 and
		// Character8.
		PlayerPrefs.SetInt("Character2", 1);
		PlayerPrefs.SetInt("Character7", 1);
		var seen = new HashSet<string>();
		// Forty builds make it all but certain that both characters show up if the pick is random.
		for (var i = 0; i < 40; i++)
		{
			Load("Scene_1");
			var model = Find("Prisoner(MecAnim)").transform;
			seen.Add(model.GetComponent<Image>().sprite.name);
			Assert.Equal(("Player", "(0.3, -1.3, 0)", "(0, 90, 0)"), (model.parent.gameObject.name, model.localPosition.ToString(), model.localRotation.eulerAngles.ToString()));
		}
		Assert.Equal(new[] { "Character3", "Character8" }, seen.OrderBy(name => name));
	}

	[Fact]
	public void NoneUnlockedSpawnsNoModel()
	{
		Load("Scene_1");
		Assert.DoesNotContain(Engine.objects, o => o.name == "Prisoner(MecAnim)");
	}
}

public class WeatherManagerTests : LevelTest
{
	const string day = "RGBA(1, 1, 1, 1)", night = "RGBA(0, 0, 0, 1)";

	// Fog, its colour and the camera's background, rain, snow.
	static (bool, string, string, bool, bool) Sky()
	{
		return (RenderSettings.fog, RenderSettings.fogColor.ToString(), Camera.main.backgroundColor.ToString(), Find("Rain").activeSelf, Find("Snow").activeSelf);
	}

	[Fact]
	public void NightRainSunSnowAndDryFollowTheClock()
	{
		PlayerPrefs.SetInt("Moon", 1);
		PlayerPrefs.SetInt("Rain", 1);
		PlayerPrefs.SetInt("Snow", 1);
		Load("Scene_1");
		Assert.Equal((false, day, day, false, false), Sky());
		// Night with rain is expected after 13 s, day with snow 8 s later, dry 6 s after that, and
		// night again 12 s on.
		Wait(13);
		Assert.Equal((true, night, night, true, false), Sky());
		Wait(8);
		Assert.Equal((false, day, day, false, true), Sky());
		Wait(6);
		Assert.Equal((false, day, day, false, false), Sky());
		Wait(12);
		Assert.Equal((true, night, night, true, false), Sky());
	}

	[Fact]
	public void WithoutOptionsTheSkyStaysClearAndDry()
	{
		Load("Scene_1");
		// Checks every frame for 40 seconds.
		for (var i = 0; i < 40 * 30; i++)
		{
			Wait(0);
			Assert.Equal((false, day, day, false, false), Sky());
		}
	}
}
