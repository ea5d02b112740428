// The example: plays Unity's part. It builds the levels Home, Shop and Scene_1 as the game's scenes
// would, runs their frames on the engine stand-in and turns lines of standard input into player input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Wait turns seconds into frames: "wait 0.5" gives 0.5 / (1/30) = 15 frames, and "wait 0.01"
	/// rounds to 0, which Math.Max raises to 1.
	/// </summary>
	const float frameTime = 1f / 30;
	/// <summary>
	/// Only Print reads this, for its header.
	/// </summary>
	static string level;

	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "Home");
		// The first, empty line starts the level before any input.
		for (var line = ""; line != null && !Application.quitRequested; line = Console.ReadLine())
		{
			// An empty line gives no words, so FirstOrDefault is null, no case matches and the
			// line just runs one frame.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var frames = 1;
			switch (words.FirstOrDefault())
			{
				case "tap":
					// tap Type.Method [argument], for example "tap HomeManager.PlayGame".
					Tap(words[1], words.Skip(2).FirstOrDefault());
					break;
				case "touch":
					// touch Phase x y; the engine clears input after each frame, so only the first
					// frame of this line sees it.
					Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1]), position = new Vector2(Number(words[2]), Number(words[3])) } };
					break;
				case "key":
					Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
					break;
				case "click":
					Input.mouseButtonsDown.Add(0);
					break;
				case "wait":
					// A single word after "wait" throws, because words[1] is then read past the
					// end of the array.
					frames = Math.Max(1, (int)Math.Round(Number(words[1]) / frameTime));
					break;
			}
			// Stops within the line as soon as a script asks to quit.
			for (var i = 0; i < frames && !Application.quitRequested; i++)
			{
				// A level a script asked for is built before the next frame, so its Awake and
				// Start run in that frame; Load resets the request, so the level is built only
				// once.
				if (Application.levelToLoad != null)
				{
					Load(Application.levelToLoad);
				}
				Engine.Frame(frameTime);
			}
			Print();
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// A UI button: calls the public method on the scene's first component of that type.
	static void Tap(string target, string argument)
	{
		var names = target.Split('.');
		// Matches the runtime type's short name, so the first component of that type in object
		// order wins; with none, First throws.
		var component = Engine.objects.SelectMany(o => o.components).First(c => c.GetType().Name == names[0]);
		var method = component.GetType().GetMethod(names[1]);
		// Every parameter gets the same argument converted to its type; a method without
		// parameters ignores it.
		var parameters = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture));
		// An exception thrown by the method arrives here wrapped in a TargetInvocationException
		// and is not caught, unlike the engine's own calls.
		method.Invoke(component, parameters.ToArray());
	}

	static void Print()
	{
		Console.WriteLine("== " + level + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s, fog " + (RenderSettings.fog ? "on " : "off ") + RenderSettings.fogColor);
		foreach (var o in Engine.objects)
		{
			var parent = o.transform.parent == null ? "" : " in " + o.transform.parent.gameObject.name;
			// Newlines are escaped so that each object stays on one output line.
			var components = o.components.Select(c => c is Text text ? "\"" + text.text.Replace("\n", "\\n") + "\""
				: c is Image image ? "sprite " + image.sprite?.name
				: c is AudioSource audio ? "volume " + audio.volume
				: c is Camera camera ? "background " + camera.backgroundColor
				: c.GetType().Name);
			Console.WriteLine("  " + o.name + (o.activeSelf ? "" : " (inactive)") + " " + o.transform.position + parent + ": " + string.Join(", ", components));
		}
	}

	static GameObject Add(string name, bool active = true)
	{
		var o = new GameObject(name);
		// Engine.Frame skips the behaviours of inactive objects, so prefabs and pop-ups built
		// inactive neither start nor update.
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, string text)
	{
		var label = Add(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// Builds a level as its scene holds it; the next frame starts it.
	public static void Load(string name)
	{
		// Clearing first drops the previous level's objects; resetting the request keeps Main from
		// building this level again.
		Engine.Clear();
		Application.levelToLoad = null;
		level = name;
		// Built first, so Camera.main, which returns the first camera in object order, finds this
		// one.
		Add("Main Camera").AddComponent<Camera>();
		if (name == "Scene_1")
		{
			var player = Add("Player").AddComponent<ChooseCharacter>();
			for (var i = 1; i <= 10; i++)
			{
				var prefab = Add("Character" + i, false);
				prefab.AddComponent<Image>().sprite = new Sprite { name = "Character" + i };
				// Fills the fields character1 to character10 by name; if a field is missing,
				// GetField returns null and SetValue throws.
				typeof(ChooseCharacter).GetField("character" + i).SetValue(player, prefab);
			}
			var weather = Add("Weather").AddComponent<WeatherManager>();
			weather.rainEffect = Add("Rain", false);
			weather.snowEffect = Add("Snow", false);
			return;
		}
		// Home and Shop put the audio source, HomeManager, AdManager and LeaderBoard on one
		// object, so the manager's own GetComponent finds the AudioSource.
		var home = Add(name);
		home.AddComponent<AudioSource>();
		var manager = home.AddComponent<HomeManager>();
		manager.admanager = home.AddComponent<AdManager>();
		home.AddComponent<LeaderBoard>();
		manager.coinText = Label("Coins", "0");
		manager.gemsText = Label("Gems", "0");
		manager.buyMessage = Label("BuyMessage", "Unlock character by \n \n 500 coins or 1 gems");
		manager.rewardMessage = Label("RewardMessage", "play reward video \n \n to get 100 coins");
		manager.soundImage = Add("Sound").AddComponent<Image>();
		manager.soundOn = new Sprite { name = "soundOn" };
		manager.soundOff = new Sprite { name = "soundOff" };
		manager.buyPopUp = Add("BuyPopUp", false);
		manager.purchaseCoin = Add("PurchaseCoin", false);
		manager.purchaseGem = Add("PurchaseGem", false);
		manager.rewardPopup = Add("RewardPopup", false);
		// The Shop returns before the character list is built, so its manager has no list, no
		// arrows, no lock and no character total.
		if (name == "Shop")
		{
			Add("Billing").AddComponent<SimpleRunBilling>().billing = Add("BillingManager").AddComponent<BillingManager>();
			return;
		}
		manager.CharacterListObj = Add("CharacterList");
		manager.leftArrow = Add("LeftArrow");
		manager.rightArrow = Add("RightArrow");
		manager.lockItem = Add("Lock", false);
		manager.characterTotal = 10;
	}
}
