/*
 * Lists the power-up kinds, Currency included, as a serializable enum for Unity.
 */
using UnityEngine;

[System.Serializable]
public enum PowerUps {Magnetism, Ghost, DoubleCoin, BoostSpeed, LongerJump, Currency};
