/*
 * Scrolls the level list sideways while exactly one finger touches the screen. Each Moved phase
 * sets swipe and turns that frame's finger movement into a fraction of the screen size. Began,
 * Stationary and Ended reset that fraction to 0, and Ended or Canceled clear swipe for LevelBtn to
 * read.
 */
using UnityEngine;

public class LevelScroll : MonoBehaviour {

public float speed;
public float minX;
public float maxX;
public float slideMagnitudeX= 0;
public bool swipe;
  private Vector2 leftFingerPos =  Vector2.zero;
  private Vector2 leftFingerLastPos = Vector2.zero;
  private Vector2 leftFingerMovedBy = Vector2.zero; 
  
  public float slideMagnitudeY= 0;
  public LevelScroll scroll;
// Update is called once per frame
 void Update()
{
	if( Input.touchCount == 1 ){
  Touch leftFinger = Input.GetTouch(0);
  if(leftFinger.phase == TouchPhase.Began)
  {
    leftFingerPos =  Vector2.zero;
    leftFingerLastPos = Vector2.zero;
    leftFingerMovedBy = Vector2.zero; 
	
	slideMagnitudeX = 0;
	slideMagnitudeY = 0;
	
    leftFingerPos = leftFinger.position;
	
  }

   else if(leftFinger.phase == TouchPhase.Moved)
  {
    swipe = true;
	leftFingerMovedBy = leftFinger.position - leftFingerPos;
    leftFingerLastPos = leftFingerPos;
    leftFingerPos = leftFinger.position;
	
	// A 54-pixel move on a 1080-pixel-wide screen gives 0.05, which with speed 20 shifts the list
	// by 1 unit.
	slideMagnitudeX = leftFingerMovedBy.x / Screen.width;
	slideMagnitudeY = leftFingerMovedBy.y / Screen.height;
		
   }
	
  else if(leftFinger.phase == TouchPhase.Stationary)
  {
    leftFingerLastPos = leftFingerPos;
    leftFingerPos = leftFinger.position;
	
	slideMagnitudeX = 0;
	slideMagnitudeY = 0;
	
  }

    else if(leftFinger.phase == TouchPhase.Ended || leftFinger.phase ==TouchPhase.Canceled)
	{
	swipe = false;
	
	slideMagnitudeX = 0;
	slideMagnitudeY = 0;
	}
	
		Vector3 temp = transform.position;
		temp.x += slideMagnitudeX * speed;
		// maxX is passed as the lower limit and minX as the upper.
		temp.x = Mathf.Clamp(temp.x, maxX, minX);
		transform.position = temp;
	
	}
	
	}
	
}
