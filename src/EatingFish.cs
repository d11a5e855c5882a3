/*
 * Sits on a child of the fish and drives the parent's rigidbody sideways at direction times speed.
 * The fish turns around when it touches listed walls, bars, gates or bumpers, when a periodic
 * check finds it barely moving, and, if enabled, at random. A ball of mass 1 that touches it is
 * eaten. Eating starts a timed chain of chewing, burp sound, burp animation and a return to
 * floating. While eating, speed is halved and the idle animation is skipped.
 */
using UnityEngine;

public class EatingFish : MonoBehaviour
{
	public GameObject fishParticle ;
	
	private Vector3 newScale ;
	
	
	private int direction = -1;
	private float speed = 1.0f;
	private bool isFirstTime = true ;
	
	
	private Transform eatingFishTransform;
	public PackedSprite mySprite ;
	
	private GameObject fish ;
	private GameObject ballObject;
	
	public bool moveRandomly ;
	
	private float initialForceFactor ;
	
	private Vector3 newPosition ;
	private bool isEating = false ;
	
	public AudioClip burpSound ;
	public AudioClip eatingSound ;
	
	private Vector3 previousPosition ;
	private int previousDirection ;
	
	
	
	void Start()
	{
		
		fishParticle.active = false ;
		
		eatingFishTransform = transform.parent.gameObject.transform;
		
		previousPosition = eatingFishTransform.position ;
		previousDirection = direction ;
		
		initialForceFactor = speed ;
		
		fish = transform.parent.gameObject ;
		
		if (moveRandomly) {
			InvokeRepeating("MoveRandomly" , 0.1f , 2.0f) ;
		}
		
		// The first call only records a baseline, so the first real comparison comes 1.5 s after
		// start.
		InvokeRepeating("CheckForGoldfishStruck" , 1f , 0.5f) ;
		Invoke("PlayRandomAnimations" , 2f) ;
		
	}
	
	void CheckForGoldfishStruck()
	{
		
		if (isFirstTime) {
			isFirstTime = false ;
			return ;
		}
		
		// Example: at speed 1 the fish must move at least 0.1 in x between two checks 0.5 s apart,
		// and at 0.5 while eating 0.05; if another path has flipped the direction since the last
		// check, this test is skipped.
		if (Mathf.Abs(previousPosition.x - eatingFishTransform.position.x) < 0.1f * speed&& previousDirection == direction) {
			eatingFishTransform.Rotate (0, 180 , 0) ;
			direction = -direction ;
		}
		
		previousPosition = eatingFishTransform.position ;
		previousDirection = direction ;
	}
	
	
	void MoveRandomly () {
		
		float random = Random.value ;
		if (random > 0.5f) {
			eatingFishTransform.Rotate (0, 180 , 0) ;
			direction = -direction ;
		}
		
		// Only the position is refreshed, so after a random flip previousDirection differs from
		// direction and the next stuck check does not flip.
		previousPosition = eatingFishTransform.position ;
	}
	
	
	void FixedUpdate()
	{
		
		fish.rigidbody.velocity = new Vector3(this.direction * speed, 0.0f, 0.0f);
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if (other.tag == "Ball" && other.rigidbody.mass == 1) {
			other.rigidbody.isKinematic = true ;
			
			AchievementsScript.CheckEatingFishAchievements() ;
			
			// Cancels a pending return to floating from an idle or burp animation, so it cannot
			// cut the new chewing sequence short.
			CancelInvoke("PlayFloatingAnimation") ;
			
			PlayChewingAnimation() ;
			
			Destroy(other.gameObject);
			
			// PlayChewingAnimation has already switched the clip to eatingSound, so this restarts
			// that clip at the game's effect volume.
			audio.volume = Game.soundEffectVolume ;
			audio.Play() ;
		}
		
		// The check below mixes tags and object names.
		string objectTag = other.tag ;
		string objectName = other.name ;
		
		if (objectName == "Collider 2" || objectName == "Collider 1"
			|| objectName == "FLeft" || objectName == "FRight"
				|| objectName == "Rebounding" || objectTag == "Fish"
				|| objectTag == "N Bar" || objectTag == "D Bar" || objectName == "Gate 1"
				|| objectName == "Gate 2" || objectTag == "Bumper")
		{
			
			eatingFishTransform.Rotate (0, 180 , 0) ;
			direction = -direction ;
		}
		
	}
	
	
	public void PlayChewingAnimation () {
		
		audio.clip = eatingSound ;
		audio.Play() ;
		
		isEating = true ;
		speed = 0.5f ;
		
		mySprite.PlayAnim(2) ;
		
		Invoke("PlayBurpSound" , 1) ;
		// Timeline from the bite: burp sound at 1 s, burp animation at 2 s, floating and full
		// speed again at 3.25 s.
		Invoke("PlayBurpAnimation" , 2) ;
	}
	
	void PlayBurpSound () {
		audio.clip = burpSound ;
		audio.Play() ;
	}
	
	void PlayBurpAnimation () {
		mySprite.PlayAnim(3) ;
		
		Invoke("PlayFloatingAnimation" , 1.25f) ;
	}
	
	void PlayFloatingAnimation() {
		
		isEating = false ;
		speed = 1.0f ;
		
		mySprite.PlayAnim(0) ;
	}
	
	
	void PlayRandomAnimations () {
		
		float random = Random.Range(5f , 7f) ;
		// Rescheduled before the isEating check, so the idle cycle keeps running every 5 to 7 s
		// even when this turn is skipped.
		Invoke("PlayRandomAnimations" , random) ;
		
		if (isEating) {
			return ;
		}
		
		mySprite.PlayAnim(1) ;
		Invoke("PlayFloatingAnimation" , 0.6f) ;
		
		
		
	}
	
}
