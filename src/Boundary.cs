/*
 * Holds a serializable pair of 2D corner points, min and max.
 */
using System;
using UnityEngine;



[Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
