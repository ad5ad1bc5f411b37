/*
 * Flies an arrow, stops it near camm, and handles it hitting the player. Update moves it 10 units
 * per second along its local negative right axis until it is within 1.85 units of camm. It then
 * calls Broken 0.2 seconds later, which turns on gravity and draws a full-screen texture. When it
 * hits an object with one of three player names, it hides itself, shows blood, plays sounds and
 * takes one point from GameController.playerHealth. playerHitFalse runs 0.9 seconds after the hit
 * and resets the shared flags.
 */
using UnityEngine;

public class Ep : MonoBehaviour {
	Vector3 velocity;
	bool disabled=true;
	bool setSpeed=false;
	float life=5;
	float shootTime;
	public GameObject arrowPrefab;
	public static bool check;
	bool goBackToQuiver;
	Vector3 quiverLocalPosition;
	Vector3 quiverLocalRotation;
	Transform quiver;
	bool forOnce1;
	bool forOnce2;
	float directionSetting;
	public bool isBroken;
	public bool isDraw;
	public Texture isDrawTex;
	public bool arrowIns=true;
	public GameObject archerRagdoll;
	public GameObject bloodPrefab;
	public AudioClip arrowHitPlayer;
	public AudioClip arrowHitPlayer1;
	public AudioClip playerDeath;
	public GameObject archer;
	public static bool playerHit;
	public float dist;
	public GameObject camm;
	
	void Start () 
	{
		// Each arrow arms its own drop guard. check and playerHit are static, so every Ep shares
		// them.
		isBroken = true;
		check=false;
		// The collider is turned back on half a second after spawning.
		Invoke("colliderOn",.5f);

		gameObject.renderer.enabled = true;
		rigidbody.isKinematic = false;

		quiverLocalPosition = transform.localPosition;
		quiverLocalRotation = transform.localRotation.eulerAngles;

		quiver = transform.parent;
		forOnce1 = true;
		forOnce2 = true;
		playerHit=false; 
	}
	
	void Update () 
	{		
		// Once broken, the arrow is left to gravity.
		if(isDraw) return;
		// For example, at 60 frames per second the arrow moves about 0.167 units per frame.
		velocity = transform.right * -10;	
		transform.position += velocity *Time.deltaTime;	
		
		// This is requested every frame, so the first request removes the arrow 4 seconds after
		// its first moving frame.
		Destroy(gameObject, 4);
		
		 dist=Mathf.Abs((gameObject.transform.position-camm.transform.position).magnitude);
		// Within 1.85 units of camm, this component is disabled and Update stops moving it. The
		// guard lets each arrow schedule Broken once.
		if(dist<1.85f)
		{
			(gameObject.GetComponent(typeof(Ep))as Ep).enabled=false;
			if(isBroken)
			{
				Invoke("Broken",.2f);
				isBroken=false;
				
			}
		}
	
	}
	/// <summary>
	/// While isDraw is set, isDrawTex is stretched over the whole screen every GUI pass.
	/// </summary>
	void OnGUI()
	{
		if(isDraw)
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),isDrawTex);	
	}
	/// <summary>
	/// Runs once per arrow through the delayed Invoke in Update.
	/// </summary>
	public void Broken()
	{
		gameObject.rigidbody.useGravity=true;
		
		isDraw=true;
		// Switched back on so that OnGUI draws the overlay.
		enabled=true;
	}
	void OnCollisionEnter(Collision other)
	{
		// The match is on exact object names, so a renamed player object is ignored.
		if(other.gameObject.name=="Third Person Control" || other.gameObject.name=="ArcherPlayer" || other.gameObject.name=="Player")
		{
			// With its collider off, the arrow gets no further collisions, so one arrow removes
			// health only once.
			gameObject.collider.enabled=false;
			(GameObject.Find("_FireButton").GetComponent(typeof(FireButton))as FireButton).zoomin();
			
			// The check runs before the health drops. At health 1, both hit sounds play, health
			// falls to 0, and then the death sound plays.
			if(GameController.playerHealth >0 && PlayerPrefs.GetString("MusicOn")=="True")
			{
			audio.PlayOneShot(arrowHitPlayer,.5f);
			audio.PlayOneShot(arrowHitPlayer1,.5f);
				
			}
			//set blood to player position
			
			GameObject blood=null;
			gameObject.renderer.enabled = false;
			blood = Instantiate (bloodPrefab, GameObject.Find("ArcherPlayer").transform.position+new Vector3 (0f, 1f, 0f) ,GameObject.Find("ArcherPlayer").transform.rotation) as GameObject;
			playerHit= true;
			    Destroy(blood,1);
			print("...........................before invoke...");
			// playerHit stays true for 0.9 seconds, the same length of time the blood lives.
			Invoke("playerHitFalse",0.9f);
			
			GameController.playerHealth -=1;
			
			if(GameController.playerHealth <= 0 && PlayerPrefs.GetString("MusicOn")=="True")
			audio.PlayOneShot(playerDeath,.5f);
		}

	}
	
	/// <summary>
	/// Clears the FireButton and Ep statics and restores the shoot animation on ArcherPlayer to
	/// normal speed.
	/// </summary>
	public void playerHitFalse()
	{
		print("...........................After invoke...");
		FireButton.general=false;
		FireButton.check=true;
		playerHit = false;
		check=true;
		
		GameObject.Find("ArcherPlayer").animation["shoot"].speed=1;
	}
	public void colliderOn()
	{
		gameObject.collider.enabled=true;
	}
	
}
