/*
 * Cycles day/night and weather on timers. Both timers advance every frame: the day loops every 20
 * s and the weather every 26 s. Night, rain and snow appear only when their PlayerPrefs flags are
 * nonzero.
 */
using UnityEngine;

public class WeatherManager : MonoBehaviour 
{
	public GameObject rainEffect;
	public GameObject snowEffect;


	public enum DAY_STATE
	{
		_sun,
		_moon,
	};

	public enum WEATHER_STATE
	{
		_snow,
		_rain,
		_dry,
	};

	/// <summary>
	/// Elapsed seconds in the current cycle; each resets to 0 when its cycle ends.
	/// </summary>
	public float timerDay = 0.0f;
	public float timerWeather = 0.0f;

	private bool startGame;
	// Use this for initialization
	void Start () 
	{
		startGame = false;
		timerDay = 0.0f;
		timerWeather = 0.0f;
		SetSun();
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			startGame = true;
		}

		if (startGame == true)
		{
			startGame = false;
		}

		if (startGame == false)
		{

			timerDay += Time.deltaTime;
			timerWeather += Time.deltaTime;
			// Example: day runs 0–12 s, night 12–20 s, then sun returns and the timer restarts;
			// SetMoon repeats each night frame without harm.
			if (timerDay >=12 && timerDay <20)
			{
				SetMoon();
			}
			else if (timerDay >= 20)
			{
				SetSun();
				timerDay=0;
			}

			// Weather runs dry at 0–12 s, rain at 12–20 s and snow at 20–26 s; a disabled effect
			// leaves the previous state showing.
			if (timerWeather >= 12 && timerWeather <20)
			{
				SetRain();
			}
			else if (timerWeather >= 20 && timerWeather <26)
			{
				SetSnow();
			}
			
			if (timerWeather >= 26)
			{
				SetDry();
				timerWeather = 0;
			}
		}
	}

	void SetRain()
	{
		if (PlayerPrefs.GetInt("Rain")!=0)
		{
			rainEffect.SetActive(true);
			snowEffect.SetActive(false);
		}
	}

	void SetDry()
	{
		rainEffect.SetActive(false);
		snowEffect.SetActive(false);
	}

	void SetSnow()
	{
		if (PlayerPrefs.GetInt("Snow")!=0)
		{
			rainEffect.SetActive(false);
			snowEffect.SetActive(true);
		}
	}
	
	void SetSun()
	{
		// Fog off with white fog and background marks daytime; SetMoon switches both to black.
		RenderSettings.fog = false;
		RenderSettings.fogColor = new Color(1f,1f,1f,1.0f);
		Camera.main.backgroundColor = new Color(1f,1f,1f,1.0f);
	}

	void SetMoon()
	{
		if (PlayerPrefs.GetInt("Moon")!=0)
		{
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color(0f,0f,0f,1.0f);
			Camera.main.backgroundColor = new Color(0f,0f,0f,1.0f);
		}
	}
}
