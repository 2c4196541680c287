/*
 * Gameplay data types: colours, movement settings, and colour-count objectives.
 */
using UnityEngine;

public enum ColorType { Red, Blue, Yellow, Purple, Green }

[System.Serializable]
public struct Movement {
	public float step;
	public float rotationSpeed;
}

[System.Serializable]
public struct Objective {
	public ColorType color;
	public int amount;
}
