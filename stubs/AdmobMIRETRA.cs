// Stand-in for the ad plug-in's banner: showing and hiding only set a flag; no ad is loaded.
using UnityEngine;

public class AdmobMIRETRA : MonoBehaviour
{
	public bool shown;

	public void showBanner () { shown = true; }
	public void hideBanner () { shown = false; }
}
