// Stand-in for the analytics plug-in: it keeps the logged screen titles; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public readonly List<string> screens = new List<string> ();

	void Awake () { instance = this; }

	public void LogScreen (string title) { screens.Add (title); }
}
