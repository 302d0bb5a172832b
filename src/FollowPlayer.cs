/*
 * Once Player comes within MinDist, slides this object onto the player's position over 0.2 seconds
 * and then destroys it. isCatch keeps the catch from starting twice.
 */
using UnityEngine;
using System.Collections;

public class FollowPlayer : MonoBehaviour {

public Transform Player;
public float MinDist =10f;

public bool isCatch;


void Update()
{
    if(Vector3.Distance(transform.position, Player.transform.position) < MinDist)
	 {
	   if(!isCatch)
	   {
	StartCoroutine( Catch());
	isCatch = true;
	   }
     }
}

IEnumerator Catch()
{
	// endPos is where the player stood when the catch began, so later player movement is not
	// followed.
	yield return StartCoroutine(MoveTo(gameObject.transform, gameObject.transform.position,Player.transform.position, 0.2f));
	Destroy(gameObject);
}


 IEnumerator MoveTo( Transform thisTransform, Vector3 startPos, Vector3 endPos, float time )
     {
         var i = 0.0f;
         var rate = 1.0f/time;
         while( i < 1.0f )
         {
             i += Time.deltaTime * rate;
             thisTransform.position = Vector3.Lerp(startPos, endPos, i);
             yield return null;
         }
     }

}
