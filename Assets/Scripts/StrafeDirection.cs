/*
 * Declares a serializable enum of two strafe directions, with Strafe_Left as zero.
 */
using System;
using UnityEngine;

[Serializable]
public enum StrafeDirection
{
	Strafe_Left, Strafe_Right
}
