/*
 * DoSomething calls each MainMenu method on Interact whose flag is set. If several flags are set,
 * all of those methods run, in the order Play, About, Options, Back, Stuff.
 */
using UnityEngine;

public class SendMessgeToButton : MonoBehaviour {
	public bool Play;
	public bool Options;
	public bool About;
	public bool Stuff;
	public bool Back;
	public GameObject Interact;
	
	void DoSomething(){
		if(Play)
			Interact.gameObject.GetComponent<MainMenu>().Play();
		if(About)
			Interact.gameObject.GetComponent<MainMenu>().About();
		if(Options)
			Interact.gameObject.GetComponent<MainMenu>().Options();
		if(Back)
			Interact.gameObject.GetComponent<MainMenu>().Back();
		if(Stuff)
			Interact.gameObject.GetComponent<MainMenu>().Stuff();
	}
}
