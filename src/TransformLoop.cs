/*
 * Every frame adds Rotation through iTween with no duration. The scale tween toward Scale is
 * restarted every second by ScaleLoop scheduling ReScale, which calls ScaleLoop again.
 */
using UnityEngine;

public class TransformLoop : MonoBehaviour 
{
	public Vector3 Rotation;
	public bool scale = false;
	public Vector3 Scale;

	void Start () 
	{
		ScaleLoop ();
	}

	void ReScale () 
	{
		ScaleLoop ();
	}

	void Update () 
	{
		iTween.RotateAdd (gameObject, Rotation, 0);
	}

	void ScaleLoop () 
	{
		iTween.ScaleTo(gameObject, Scale, 1f);
		Invoke ("ReScale", 1f);
	}
}
