/*
 * Runs a laser emitter that wakes when Player comes within minDistance. It first asks the MoveAB
 * on MovingObj to travel out. Once MoveAB reports isDone, it casts a beam along transform.forward
 * for up to distance units and draws it with the LineRenderer. While the beam touches the player
 * it drains HP and turns toward them. Bombs it touches are set off, and while it touches an object
 * named "Quad" it sweeps around. When the player leaves range, the beam and pointer hide and
 * MovingObj moves back. isNear makes each transition run once per crossing of the range.
 */
using UnityEngine;

public class Laser : MonoBehaviour {
	public float distance;
	public GameObject RotationObj;
	public GameObject MovingObj;

	public float speed;
	public float scrollSpeed;
	public float noiseSize;
	public LineRenderer lRender;
	public LayerMask LayerMaskLaser;
	public GameObject pointer;
	public GameObject Player;
	public GameObject EnergySphere;
	public Color tempColor;
	public Color DamageColor;
	public float damageSpeed;
	public bool isAtacked;
	public bool isNear;
	public float minDistance;
	public bool soundLaserIdle;
	public bool soundLaserHit;
	public float aniDir=1;

	void Start () {
		// audio is this object's AudioSource, which plays the idle hum while the player is near;
		// the pointer's AudioSource plays the hit sound.
		audio.volume = 0.2f;
		if(pointer != null)
			pointer.audio.volume = 0.6f;
		DamageColor = new Color (1, 0, 0, 0.5f);
		lRender = gameObject.GetComponent<LineRenderer>();
		// Keeps the sphere's starting color with alpha 0.25, used to restore it after the damage
		// tint.
		tempColor = EnergySphere.renderer.material.color;
		tempColor.a = 0.25f;
		lRender.enabled = true;
		if(pointer != null)
			pointer.SetActive(true);
	}
	
	void Update () {
		if(isNear && !soundLaserIdle){
			audio.Play();
			soundLaserIdle = true;
		}
		if(!isNear){
			audio.Stop();
			soundLaserIdle = false;
		}
		// The !isNear guard fires this only on the frame the player enters range. inMovingOnce
		// must be true before OnceP, because MoveAB checks it as soon as the coroutine starts.
		if(Vector3.Distance(Player.transform.position, gameObject.transform.position) <= minDistance && !isNear){
			MovingObj.GetComponent<MoveAB>().inReverseOnce = false;
			MovingObj.GetComponent<MoveAB>().inMovingOnce = true;
			MovingObj.GetComponent<MoveAB>().OnceP();
			isNear = true;
		}
		// The leaving case mirrors the entering one: the beam is hidden at once, and inReverseOnce
		// is set before ReverseP for the same reason.
		if(Vector3.Distance(Player.transform.position, gameObject.transform.position) > minDistance && isNear){
			lRender.enabled = false;
			if(pointer != null)
				pointer.SetActive(false);
			MovingObj.GetComponent<MoveAB>().inMovingOnce = false;
			MovingObj.GetComponent<MoveAB>().inReverseOnce = true;
			MovingObj.GetComponent<MoveAB>().ReverseP();
			isNear = false;
		}
		// MoveAB sets isDone after reaching pointB and clears it only after the return trip, so
		// the beam fires only while fully extended.
		if(MovingObj.GetComponent<MoveAB>().isDone && isNear){
			lRender.enabled = true;
			if(pointer != null)
				pointer.SetActive(true);
			lRender.SetPosition(0, lRender.gameObject.transform.position);
			
			Ray ray = new Ray(lRender.gameObject.transform.position, transform.forward);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, distance, LayerMaskLaser)) {
				lRender.SetPosition(1, hit.point);
				// The noise tiling grows with beam length; for example, hit.distance 10 and
				// noiseSize 2 give a scale of (2, 2).
				lRender.material.SetTextureScale("_NoiseTex",new Vector2(0.1f*hit.distance*noiseSize,noiseSize));
				if(hit.collider.gameObject.tag == "Player"){
					if(!soundLaserHit){
						if(pointer != null)
							pointer.audio.Play();
						soundLaserHit = true;
					}
					// damageSpeed is HP per second; for example, 20 over a 0.5 second frame
					// removes 10 HP.
					Player.GetComponent<Stats>().HP -= Time.deltaTime*damageSpeed;
					EnergySphere.renderer.material.color = DamageColor;
					GameObject Hit = GameObject.FindGameObjectWithTag("Hit");
					if(Hit)
						Hit.GetComponent<HitDark>().Hit_Overlay("Laser",0.5f,DamageColor,0.5f,1);
					isAtacked = true;
					if(this.RotationObj)
						this.RotationObj.transform.LookAt(new Vector3(Player.transform.position.x,transform.position.y,Player.transform.position.z));
					if(!this.RotationObj)
						gameObject.transform.LookAt(Player.transform.position);
				}
				// Restores the sphere color on the first frame the beam hits anything other than
				// the player.
				if(hit.collider.gameObject.tag != "Player" && isAtacked){
					EnergySphere.renderer.material.color = tempColor;
					isAtacked = false;
				}
				if(hit.collider.gameObject.tag == "Bomb"){
					hit.collider.gameObject.GetComponent<Bomb>().Activation();
					hit.collider.gameObject.GetComponent<Bomb>().AutoExp = true;
					hit.collider.gameObject.GetComponent<Bomb>().Active = true;
				}
				// The idle sweep turns speed degrees per second around local up, and only while
				// not attacking.
				if(hit.collider.gameObject.name == "Quad" && !isAtacked){
					if(soundLaserHit){
						if(pointer != null)
							pointer.audio.Stop();
						soundLaserHit = false;
					}
					if(this.RotationObj)
						this.RotationObj.transform.Rotate(Vector3.up * Time.deltaTime*speed,Space.Self);
					if(!this.RotationObj)
						gameObject.transform.Rotate(Vector3.up * Time.deltaTime*speed,Space.Self);
				}
			}
			// hit.collider is null when the raycast missed, so the pointer is placed only on real
			// hits.
			if(pointer != null && pointer.activeSelf && hit.collider != null){
				// Pulls the pointer 1% of the way back toward the emitter; for example, a hit 10
				// units away puts it 0.1 units off the surface.
				pointer.transform.position = hit.point + (transform.position - hit.point)*0.01f;
				pointer.transform.rotation= Quaternion.LookRotation(hit.normal,transform.up);
				// Zeroes the x tilt and keeps the y and z angles of the surface-facing rotation.
				pointer.transform.eulerAngles = new Vector3(0 ,pointer.transform.eulerAngles.y ,pointer.transform.eulerAngles.z);
			}
		}
	}
}
