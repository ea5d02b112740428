/*
 * Declares a serializable swipe enum; Null is zero, so an unset field reads Null.
 */
using System;
using UnityEngine;

[Serializable]
public enum SwipeDirection
{
	Null, Duck, Jump, Right, Left
}
