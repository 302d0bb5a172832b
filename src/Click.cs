/*
 * Each frame, casts a ray from the main camera through the pointer and sends DoSomething to the
 * object it hits within 50 units, if that object is tagged Button. With isPC set, a left mouse
 * button release fires it; otherwise only a single touch does, in the frame it begins.
 */
using UnityEngine;

public class Click : MonoBehaviour 
{
	public bool isPC = false;
	
	// Select, tap or clip object.


	void Update()
	{
		if(isPC)
		{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		 if (Physics.Raycast(ray, out hit, 50)) 
 		  {
         if(Input.GetMouseButtonUp(0))
         {
          if (hit.collider.CompareTag("Button"))
         {
		  hit.collider.gameObject.SendMessage("DoSomething");
         }
        }
         }
		}

	   else
	  {
		if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			// Construct a ray from the current touch coordinates
			var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 50))
			{
			if (hit.collider.CompareTag("Button")){
			hit.collider.gameObject.SendMessage("DoSomething");
			}
			}
		}
	}
		
	}
}
