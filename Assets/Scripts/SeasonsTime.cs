/*
 * Declares a serializable enum of four seasons, numbered zero to three.
 */
using System;
using UnityEngine;

[Serializable]
public enum seasonsTime
{
	Spring, Summer, Auttumn, Winter
}
