/*
 * Lists the game-over menu choices as a serializable enum for Unity fields.
 */
using UnityEngine;

[System.Serializable]
public enum GameOverMenuEvents { Back, Play, EveryBack, EveryShare }
