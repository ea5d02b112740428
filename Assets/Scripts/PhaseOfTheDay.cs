/*
 * Declares two serializable enums: four phases of the day and three fog modes.
 */
using System;
using UnityEngine;

[Serializable]
public enum phaseOfTheDay
{
	Sunrise, Day, Sunset, Night
}

[Serializable]
public enum modeOfTheFog
{
	Linear, Exponential, Exp2
}
