/*
 * Serializable min/max Vector2 pair; the constructor zeroes both corners.
 */
using UnityEngine;

[System.Serializable]
public class Boundarys
{
public Vector2 min;
public Vector2 max;

public Boundarys () {
min = Vector2.zero;
max = Vector2.zero;
}
}
