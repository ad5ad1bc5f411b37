/*
 * Runs one stage of the hunting game. Start resets the shared static flags, picks a countdown from
 * SelectionMenuControl.count and sizes the on-screen buttons from the screen. Each frame, Update
 * finds the remaining targets by the stage's tag, eases the camera's field of view to follow the
 * archer's animation, handles Escape pausing, runs the clock and starts the fail sequence. OnGUI
 * draws the HUD and the pause, win and fail screens, and switches the touch controls on or off. A
 * count and its negative select the same stage, and static flags such as isPause, missionComplete,
 * levelFailed and playerDeath carry state between these methods.
 */
using UnityEngine;
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Update rebuilds this every frame from the objects tagged for the current stage. An empty
	/// array marks the stage as won, and OnGUI shows its Length over 3 as the count of remaining
	/// targets.
	/// </summary>
	public GameObject[] gos;	
	public AnimationClip dieAnim;
	/// <summary>
	/// This latch makes the fail handling run once per stage. Start sets it, Update clears it when
	/// time runs out or health reaches zero, and the fail-screen buttons set it again.
	/// </summary>
	public bool Once;
	public bool isbutton;
	/// <summary>
	/// isGUI gates the Escape pause, the HUD, and whether OnGUI keeps the touch controls active.
	/// Start sets it true, and the fail screen sets it false.
	/// </summary>
	[System.NonSerialized]
	public static bool isGUI;
	
	public float intForTex;
	/// <summary>
	/// This one-shot latch shows the win ads. Start sets it true, and the first OnGUI pass with
	/// missionComplete set clears it.
	/// </summary>
	public bool levelComplete;
	[System.NonSerialized]
	public static bool isSecondLevel = false;
	 
	[System.NonSerialized]
	public static bool levelFailed=false;
		 
	public static bool  iscrossbars;
	public static bool blink , blinkcontrol;
	/// <summary>
	/// Start resets this to 0. Update adds one each time the "practice" preference reads "yes",
	/// then writes "no" back so each flag is counted once.
	/// </summary>
	public static int arrowHitted;
	public static int  totalArrows;
	/// <summary>
	/// Countdown in seconds. Start picks it per stage, and it is static, so its value outlives a
	/// scene.
	/// </summary>
	public static float myTimer;
	/// <summary>
	/// Whole seconds left, cut toward zero from myTimer. OnGUI shows it as mm:ss; for example, 75.6
	/// gives 75, which shows as "01:15".
	/// </summary>
	int secondsLeft;
	public int w;
	public int h;	
	public Texture healthTex , healthBackTex , timerTexture ,stagsTexture,stagTex,boarTex , wolfTex , EleTex , bearTex,lionTex;
	int[] lapTimes;
	public Texture2D targetPointer;
	Rect crossRect;
	Rect crossRectH;
	/// <summary>
	/// These are captured once, when the component is created, and do not follow later screen size
	/// changes. They lay out the stage icons in OnGUI.
	/// </summary>
	float SW = Screen.width , SH = Screen.height;
	public GUISkin  guiSkin;
	public Texture texPause;
	Texture texResume;
	Texture texRestart;
	Texture texMenu;
	public Texture texBG;
	public Texture pausetex , texlevelfailed, TimeOver , missionCom , missionComLast;

	public static bool isPause = false;
	[System.NonSerialized]
	public static bool isPauseAds = true;
	public Texture clockBG;
	public Texture clockFG;
	public Texture texSnipper;
	public Texture FireTexture;
	public Texture FireTextureHover;
	public float currentHealth;
	public static float playerHealth;
	[System.NonSerialized]
	public static int coinsTotal;
	[System.NonSerialized]
	public static int XpTotal;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	public int timeReload;
	public bool isDeathAds , LevelClearAds;

	public GameObject joystick  , touchpad , roundTex , fireButton ;
	public GameObject level;

	/// <summary>
	/// This is true while the pause banner is up, so the banner and the mediation message are sent
	/// only once per pause. Both Update and OnGUI check it, and resuming clears it.
	/// </summary>
	bool isP_Ads;

	[System.NonSerialized]
	public static bool stage1;
	[System.NonSerialized]
	public static bool stage2;
	[System.NonSerialized]
	public static bool stage3;
	[System.NonSerialized]
	public static bool stage4;
	[System.NonSerialized]
	public static bool stage5;
	
	public virtual void Start ()
	{

		// Once LEV is stored or the sixth stage is running, lastDialog runs a second later. It
		// stores LED, which OnGUI needs before it shows the final win image and buttons.
		if(PlayerPrefs.GetString("LEV")=="true" || SelectionMenuControl.count == 6 || SelectionMenuControl.count == -6)

			Invoke("lastDialog",1);

		// The crosshair is drawn at half the texture size and centred, using integer division. On
		// a 1920x1080 screen with a 128x128 pointer, the size is 64, x is (1920-64)/2 = 928 and y
		// is (1080-64)/2 = 508.
		crossRect = new Rect ((Screen.width - targetPointer.width / 2) / 2, (Screen.height - targetPointer.height / 2) / 2, targetPointer.width / 2, targetPointer.height / 2);
		arrowHitted = 0;
		totalArrows = 10;
		
		// Each button has a normal rect and a larger hover rect shifted up and left, so it grows
		// over roughly the same spot. The pause rects are squares sized from the screen height:
		// 0.1 of the height when normal, 0.14 when hovered.
		rectPauseNormal = new Rect( Screen.width * 0.05f,  Screen.height * 0.035f,  Screen.height * 0.1f, Screen.height * 0.1f);
		rectPauseHover = new Rect( Screen.width * 0.04f,  Screen.height * 0.025f,  Screen.height * 0.14f, Screen.height * 0.14f);
		
		// The fire rects are sized from the screen width, so on a 1920-wide screen the normal one
		// is a 288-pixel square.
		rectFireNormal = new Rect( Screen.width * 0.8f,  Screen.height * 0.7f,  Screen.width * 0.15f, Screen.width * 0.15f);
		rectFireHover = new Rect( Screen.width * 0.78f,  Screen.height * 0.68f,  Screen.width * 0.18f, Screen.width * 0.17f);
		
		
		rectSniperNormal = new Rect( Screen.width * 0.8f,  Screen.height * 0.45f,  Screen.height * 0.18f, Screen.height * 0.18f);
		rectSniperHover = new Rect( Screen.width * 0.79f,  Screen.height * 0.43f,  Screen.height * 0.22f, Screen.height * 0.22f);
		
		// Restart, menu and resume share one row at 0.48 of the height. The pause, win and fail
		// screens reuse these rects with different button styles.
		rectRestartNormal = new Rect( Screen.width * 0.275f,  Screen.height * 0.48f,  Screen.width * 0.1f, Screen.width * 0.1f);
		rectRestartHover = new Rect( Screen.width * 0.255f,  Screen.height * 0.465f,  Screen.width * 0.13f, Screen.width * 0.13f);
		
		rectMenuNormal = new Rect( Screen.width * 0.44f,  Screen.height * 0.48f,  Screen.width * 0.1f, Screen.width * 0.1f);
		rectMenuHover = new Rect( Screen.width * 0.425f,  Screen.height * 0.465f,  Screen.width * 0.13f, Screen.width * 0.13f);
		
		rectResumeNormal = new Rect( Screen.width * 0.61f,  Screen.height * 0.48f,  Screen.width * 0.1f, Screen.width * 0.1f);
		rectResumeHover = new Rect( Screen.width * 0.595f,  Screen.height * 0.465f,  Screen.width * 0.13f, Screen.width * 0.13f);		
		// Clearing the flag here keeps a "yes" left from elsewhere from counting as a hit in this
		// stage.
		PlayerPrefs.SetString("practice","no");
		PlayerPrefs.Save();
		
		isbutton = false;
		isGUI=true;
		levelComplete = true;
		Once = true;
		blinkcontrol = true;
		blink = false;
		LevelClearAds = true;
		isDeathAds = true;
		AudioListener.volume = 1;
		
		w = Screen.width;
		h = Screen.height;

		PlayerPrefs.SetInt("selectlevel",1);
		PlayerPrefs.Save();
		iscrossbars = false;
		isPauseAds = true;
		isP_Ads=false;
		levelFailed= false;
		// Time.timeScale is global and survives scene loads, so it is set back to 1 here after any
		// earlier pause.
		Time.timeScale = 1;

		coinsTotal=0;
		XpTotal = 0 ;

		minutes = 0;
		seconds=0;
		fraction =0 ;

		// Stages 1, 2 and 4 get 90 seconds, and stages 3, 5 and 6 get 60. Any other count leaves
		// myTimer with the value it already held.
		if(SelectionMenuControl.count==1 || SelectionMenuControl.count==-1)
			myTimer = 90;
		else if(SelectionMenuControl.count==2 || SelectionMenuControl.count==-2)
			myTimer = 90;
		else if(SelectionMenuControl.count==3 || SelectionMenuControl.count==-3)
			myTimer = 60;
		else if(SelectionMenuControl.count==4 || SelectionMenuControl.count==-4)
			myTimer = 90;
		else if(SelectionMenuControl.count==5 || SelectionMenuControl.count==-5)
			myTimer = 60;
		else if(SelectionMenuControl.count==6 || SelectionMenuControl.count==-6)
			myTimer = 60;
		
		touchpad.SetActive(true);
		fireButton.SetActive(true);
		playerDeath = false;
		missionComplete = false;
		joystick.SetActive(true);
		roundTex.SetActive(true);
		onDeath = false;
		isPause = false;
		score = 0;
		// The health bar is sized from the screen height; on a 1080-high screen the width is
		// (int)(1080*0.332) = 358.
		btnHealthWidth = (int)(Screen.height * 0.332f);
		btnHealthHeight = (int)(Screen.height * 0.043f);
		btnHealthX = (int)(Screen.height * 0.06f);
		btnHealthY = (int)(Screen.height * 0.03f);
		// This loads the overlay textures by name, and the texBG load replaces whatever texture
		// was set on the field.
		loadResources ();
		// playerHealth is static and is reset here on every scene load; it is the value that the
		// death check in Update reads.
		playerHealth = 1000;

		// This is a copy taken once; later changes to playerHealth do not update it.
		currentHealth = playerHealth;
		
		isSnipper = false;
	
				
		// Any ads still shown from the previous scene are hidden when the stage starts.
		AdsManager.SharedObject().HideHeyzapInterstitial();
		AdsManager.SharedObject().HideAdmobInterstitial();
		AdsManager.SharedObject().HideBanner();
	}

	/// <summary>
	/// Stores LED as "true" and saves it. On the sixth stage, OnGUI shows the final win image and
	/// its buttons only once this value is stored.
	/// </summary>
	public virtual void lastDialog()
	{
		PlayerPrefs.SetString("LED","true");
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// The first match picks the stage's tag. A count outside ±1..±6 leaves gos holding its
		// earlier array.
		if(SelectionMenuControl.count==1 || SelectionMenuControl.count==-1)
			gos= GameObject.FindGameObjectsWithTag("enemy");
		
		else if(SelectionMenuControl.count==2 || SelectionMenuControl.count==-2)
			gos= GameObject.FindGameObjectsWithTag("enemy1");
		
		else if(SelectionMenuControl.count==3 || SelectionMenuControl.count==-3)
			gos= GameObject.FindGameObjectsWithTag("enemy2");
		
		else if(SelectionMenuControl.count==4 || SelectionMenuControl.count==-4)
			gos= GameObject.FindGameObjectsWithTag("enemy3");
		
		else if(SelectionMenuControl.count==5 || SelectionMenuControl.count==-5)
			gos= GameObject.FindGameObjectsWithTag("enemy4");
		
		else if(SelectionMenuControl.count==6 || SelectionMenuControl.count==-6)
			gos= GameObject.FindGameObjectsWithTag("enemy5");
		
		// Nothing here sets missionComplete back to false, so it stays true until a win-screen
		// button or Start clears it.
		if(gos.Length == 0)
			missionComplete=true;
		
		
		// The first branch that matches wins, so "shoot" without sniper mode and with shootSpeed at
		// -1 never reaches the later zoom-in branch. Lerp by deltaTime times a rate moves the view
		// gradually toward 65, 100, 20 or 35 degrees.
		if(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !isSnipper && FireButton.shootSpeed==-1)
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 1);
		else if(GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 100, Time.deltaTime * 4);
		else if(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && isSnipper)
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 20, Time.deltaTime * 4);
		else if(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !isSnipper && FireButton.shootSpeed!=-1)
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 35, Time.deltaTime * 3);
		else 
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 2);

		// Escape toggles the pause only while isGUI is true, so it does nothing once the fail
		// screen has cleared isGUI.
		if(Input.GetKeyDown(KeyCode.Escape) && isGUI)
		{
			isPause = !isPause;
			if(isPause)
			{
				// playerDeath is set during a pause as well as on death and on the end screens.
				playerDeath=true;
				touchpad.SetActive(false);
				fireButton.SetActive(false);
				isPauseAds = true;
				callOnce = true;
				if(!isP_Ads)
				{
				
					isP_Ads = true;
					AdsManager.SharedObject().ShowBanner();
					callUnityAdScript.BroadcastMessage("callMediation",1);
				}
			}
			else
			{
				// Unpausing restores time, volume and the controls, and hides the pause ads.
				playerDeath=false;
				AudioListener.volume = 1;
				Time.timeScale = 1;
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				isPauseAds = false;
				callMeOnce = true;
				isP_Ads = false;
				AdsManager.SharedObject().HideHeyzapInterstitial();
					AdsManager.SharedObject().HideAdmobInterstitial();
					AdsManager.SharedObject().HideBanner();
			}
		}
		
		if(PlayerPrefs.GetString("practice")=="yes")
		{
			arrowHitted = arrowHitted + 1;
			PlayerPrefs.SetString("practice","no");
			PlayerPrefs.Save();
		}
		
		// The clock stops once the stage is won or the player is dead, so neither screen turns
		// into time over.
		if(!missionComplete && playerHealth > 0)
			myTimer-=Time.deltaTime;
				
		secondsLeft = (int)myTimer;	
		
		// A timeout sets levelFailed at once, with no delay. Because the clock keeps running while
		// the player is alive, myTimer then drops below zero, and OnGUI shows the time-over image.
		if(myTimer<=0)
		{
			if(Once)
			{
				levelFailed = true;
				Once=false;
			}
		}

		// The death crossfade is issued every frame while health is at or below zero. The Once
		// latch schedules levelfailfunc only once, and the fail screen follows 1.5 seconds of
		// scaled time later.
		if(playerHealth<=0)
		{

			GameObject.Find("ArcherPlayer").animation.CrossFade (dieAnim.name, 0.2f, PlayMode.StopAll);
			
			// If the timer ran out first, Once is already false, so no second fail is scheduled.
			if(Once)
			{
				Invoke("levelfailfunc" , 1.5f);
				Once=false;
			}
			
		}
		// isHide starts true, so the first Update hides the ads. The end screens clear it to keep
		// their ads visible, and their buttons set it again.
		if(isHide){
			isHide =false;
			AdsManager.SharedObject().HideHeyzapInterstitial();
			AdsManager.SharedObject().HideAdmobInterstitial();
			AdsManager.SharedObject().HideBanner();
		}
	}
	

	/// <summary>
	/// Called through Invoke from Update after the player dies; setting levelFailed makes OnGUI
	/// show the fail screen.
	/// </summary>
	public virtual void levelfailfunc()
	{		
		levelFailed = true;
	}


	
	/// <summary>
	/// Setting onDeath removes the timer, crosshair and target count from OnGUI.
	/// </summary>
	public virtual void DeathDialogueBox()
	{
		onDeath = true;
	}
	
	/// <summary>
	/// Toggled by the sniper button. While "shoot" plays, Update narrows the view to 20 degrees in
	/// this mode.
	/// </summary>
	[System.NonSerialized]
	public static bool isSnipper;
	public GameObject playerRagdoll;

	public static  int score ;
	int bestScore;

	[System.NonSerialized]
	public static bool  playerDeath;

	[System.NonSerialized]

	public static bool   onDeath;
	[System.NonSerialized]

	public static bool  missionComplete;

	public AudioClip buttonClick;

	/// <summary>
	/// Loads the resume, restart, menu and background textures by name from Resources and casts
	/// each one to Texture.
	/// </summary>
	public virtual void loadResources ()
	{
	
		texResume = (Texture)Resources.Load ("texResume" , typeof(Texture));
		texRestart = (Texture)Resources.Load ("texRestart" , typeof(Texture));
		texMenu = (Texture)Resources.Load ("texMenu" , typeof(Texture));
		texBG = (Texture)Resources.Load ("texBG" , typeof(Texture));
	}
	
	string textTime; 
	int minutes ;
	int seconds;
	int fraction;
	bool callOnce, callMeOnce;
	bool isHide =true;
	public GameObject callUnityAdScript;
	public GUIStyle timerStyle;
	
	/// <summary>
	/// OnGUI draws and hit-tests with these current rects, and HoverControl swaps each one between
	/// its normal and hover version on every pass.
	/// </summary>
	public Rect rectPause;
	public Rect rectPauseNormal;
	public Rect rectPauseHover;
	
	public Rect rectFire;
	public Rect rectFireNormal;
	public Rect rectFireHover;
	
	public Rect rectSniper;
	public Rect rectSniperNormal;
	public Rect rectSniperHover;
	
	public Rect rectRestart;
	public Rect rectRestartNormal;
	public Rect rectRestartHover;
	
	public Rect rectMenu;
	public Rect rectMenuNormal;
	public Rect rectMenuHover;
	
	public Rect rectResume;
	public Rect rectResumeNormal;
	public Rect rectResumeHover;
	


	/// <summary>
	/// Flips the pointer's y because GUI coordinates start at the top left. For example, on a
	/// 1080-high screen a pointer at y = 100 becomes 980. A button is enlarged while a touch is
	/// down and the point lies inside it.
	/// </summary>
	public virtual void HoverControl ()
	{


		var hoverPoint = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		

		// The test uses the current rect, so once a button is enlarged, the larger hover rect
		// decides whether it stays enlarged.
		if (rectPause.Contains (hoverPoint) && Input.touchCount > 0)
			rectPause = rectPauseHover;
		else
			rectPause = rectPauseNormal;
		
		if (rectFire.Contains (hoverPoint) && Input.touchCount > 0)
			rectFire = rectFireHover;
		else
			rectFire = rectFireNormal;
		
		if (rectSniper.Contains (hoverPoint) && Input.touchCount > 0)
			rectSniper = rectSniperHover;
		else
			rectSniper = rectSniperNormal;
		
		// These three go back to normal only when no touch is down, so a touch that slides off
		// keeps the button enlarged until it is released.
		if(rectRestart.Contains(hoverPoint) && Input.touchCount>0)
			rectRestart = rectRestartHover;
		else if(Input.touchCount<=0)
			rectRestart = rectRestartNormal;
		
		
		if(rectMenu.Contains(hoverPoint) && Input.touchCount>0)
			rectMenu = rectMenuHover;
		else if(Input.touchCount<=0)
			rectMenu = rectMenuNormal;
		
		if(rectResume.Contains(hoverPoint) && Input.touchCount>0)
			rectResume = rectResumeHover;
		else if(Input.touchCount<=0)
			rectResume = rectResumeNormal;
	}


	
	
	public virtual void OnGUI ()
	{
		
		// OnGUI can run several times per frame, once for each GUI event, so these SetActive calls
		// repeat on each event.
		if (isGUI) {
			joystick.SetActive (true);
			roundTex.SetActive (true);
			touchpad.SetActive (true);
			fireButton.SetActive (true);
		}
        else if (!isGUI)
        {
			joystick.SetActive (false);
			roundTex.SetActive (false);
			touchpad.SetActive (false);
			fireButton.SetActive (false);
		}

		HoverControl ();
		
		if (!onDeath && !missionComplete && !isPause && isGUI) {
			GUI.DrawTexture (new Rect (Screen.width * 0.38f, Screen.height * 0.03f, Screen.width * 0.175f, Screen.width * 0.07f), timerTexture);
			// The label shows secondsLeft as minutes and seconds, both zero-padded to two digits.
			GUI.Label (new Rect (Screen.width * 0.413f, Screen.height * 0.06f, Screen.width * 0.3f, Screen.width * 0.03f), " " + string.Format ("{0:00}:{1:00}", secondsLeft / 60, secondsLeft % 60), guiSkin.customStyles [0]);
		}
		
		if (!onDeath && !missionComplete && !isPause && isGUI) {
			
			GUI.DrawTexture (crossRect, targetPointer);
			
			
			GUI.DrawTexture (new Rect (SW * 0.85f, SH * 0.04f, SW * 0.08f, SW * 0.08f), stagsTexture);
			
			
			if (SelectionMenuControl.count == 1 || SelectionMenuControl.count == -1)
				GUI.DrawTexture (new Rect (SW * 0.75f, SH * 0.02f, SH * 0.15f, SH * 0.15f), stagTex);
			
			else if (SelectionMenuControl.count == 2 || SelectionMenuControl.count == -2)
				GUI.DrawTexture (new Rect (SW * 0.75f, SH * 0.02f, SH * 0.12f, SH * 0.15f), boarTex);
			
			else if (SelectionMenuControl.count == 3 || SelectionMenuControl.count == -3)
				GUI.DrawTexture (new Rect (SW * 0.75f, SH * 0.03f, SH * 0.15f, SH * 0.15f), wolfTex);
			
			else if (SelectionMenuControl.count == 5 || SelectionMenuControl.count == -5)
				GUI.DrawTexture (new Rect (SW * 0.75f, SH * 0.045f, SH * 0.15f, SH * 0.15f), EleTex);
			else if (SelectionMenuControl.count == 4 || SelectionMenuControl.count == -4)
				GUI.DrawTexture (new Rect (SW * 0.75f, SH * 0.03f, SH * 0.15f, SH * 0.15f), bearTex);
			else if (SelectionMenuControl.count == 6 || SelectionMenuControl.count == -6)
				GUI.DrawTexture (new Rect (SW * 0.75f, SH * 0.04f, SH * 0.15f, SH * 0.15f), lionTex);
			
			
			// Shows the number of targets still in the scene, over 3.
			GUI.Label (new Rect (Screen.width * 0.86f, Screen.height * 0.09f, Screen.width * 0.01f, Screen.width * 0.01f), " " + gos.Length + "/3", guiSkin.customStyles [10]);
			
			
			// The fire graphic is only drawn here and does not act as a button.
			GUI.DrawTexture (rectFire, FireTextureHover);
			
			// GUI.Button is evaluated first, so a click is used up even when it is rejected. The
			// toggle works only after Time.time passes timeReload seconds.
			if (GUI.Button (rectSniper, texSnipper, guiSkin.customStyles [0]) && Time.time > timeReload)
				isSnipper = !isSnipper;
			
			
			// The && stops the pause button from being drawn or clicked once health is zero or
			// less.
			if (playerHealth > 0 && GUI.Button (rectPause, texPause, guiSkin.customStyles [0])) {
				
				isPause = true;
				isPauseAds = true;
				
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				
			}
			
			
		}
		
		// Pause stops game time, mutes audio and hides the controls on every pass, so any control
		// turned back on above stays hidden while the menu is shown.
		if (playerHealth > 0 && isPause) {
			Time.timeScale = 0;
			AudioListener.volume = 0;
			if (!isP_Ads) {
				
				isP_Ads = true;
				AdsManager.SharedObject ().ShowBanner ();
				callUnityAdScript.BroadcastMessage ("callMediation", 1);
				
			}
			
			playerDeath = true;
			touchpad.SetActive (false);
			fireButton.SetActive (false);
			
			joystick.SetActive (false);
			roundTex.SetActive (false);
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.17f, Screen.height * 0.12f, Screen.width * 0.655f, Screen.width * 0.42f), pausetex);
			
			
			// Resume undoes the pause: it restores time and volume, turns the controls back on and
			// hides the ads.
			if (GUI.Button (rectResume, string.Empty, guiSkin.customStyles [3])) {
				Time.timeScale = 1;
				isPause = !isPause;
				isPauseAds = true;
				isHide=true;
				isP_Ads = false;
				touchpad.SetActive (true);
				fireButton.SetActive (true);
				
				joystick.SetActive (true);
				roundTex.SetActive (true);
				
				playerDeath = false;
				callMeOnce = true;
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				AudioListener.volume = 1;
				
				
				AdsManager.SharedObject ().HideHeyzapInterstitial ();
				AdsManager.SharedObject ().HideAdmobInterstitial ();
				AdsManager.SharedObject ().HideBanner ();
			}
			
			
			if (GUI.Button (rectRestart, string.Empty, guiSkin.customStyles [1])) {
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2);

				Time.timeScale = 1;
				isPause = false;
				isPauseAds = true;
				isHide=true;
				AudioListener.volume = 1;
				
				// Start resets playerDeath and the other static flags when the reloaded scene
				// starts, so the assignments after this call do not depend on load timing.
				Application.LoadLevel (Application.loadedLevel);
				playerDeath = false;
				callMeOnce = true;

			}
			
			
			if (GUI.Button (rectMenu, string.Empty, guiSkin.customStyles [2])) {
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				Time.timeScale = 1;
				
				isPauseAds = true;
				isPause = false;
				isHide=true;
				AudioListener.volume = 1;
				
				// Loads the scene with build index 1.
				Application.LoadLevel (1);
				playerDeath = false;
				callMeOnce = true;

			}
			
			// isPauseAds is cleared after the first pass of the pause screen.
			if (isPauseAds)
				isPauseAds = false;
		}
		
		
		// The win screen mutes the audio, hides the controls and blocks input through playerDeath,
		// but leaves Time.timeScale unchanged.
		if (missionComplete) {
			AudioListener.volume = 0;
			playerDeath = true;
			touchpad.SetActive (false);
			fireButton.SetActive (false);
			
			joystick.SetActive (false);
			roundTex.SetActive (false);
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
			
			// Any count but 6 or -6 takes the non-final win path.
			if (SelectionMenuControl.count < 6 && SelectionMenuControl.count > -6)
				GUI.DrawTexture (new Rect (Screen.width * 0.17f, Screen.height * 0.12f, Screen.width * 0.655f, Screen.width * 0.42f), missionCom);
			else if (SelectionMenuControl.count == 6 || SelectionMenuControl.count == -6)
				if (PlayerPrefs.GetString ("LED") == "true")
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.12f, Screen.width * 0.655f, Screen.width * 0.42f), missionComLast);

            // The final stage shows its buttons only after lastDialog has stored LED, about a
            // second after the stage starts.
            if (SelectionMenuControl.count == 6 || SelectionMenuControl.count == -6)
            {
                if (PlayerPrefs.GetString("LED") == "true" && GUI.Button(rectResume, string.Empty, guiSkin.customStyles[2]))
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(buttonClick, 2);

                    Time.timeScale = 1;
                    // Loads the scene with build index 3.
                    Application.LoadLevel(3);
                    missionComplete = false;
                    playerDeath = false;
                    levelComplete = true;
                    AudioListener.volume = 1;
                }

                if (PlayerPrefs.GetString("LED") == "true" && GUI.Button(rectRestart, string.Empty, guiSkin.customStyles[1]))
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(buttonClick, 2);

                    Time.timeScale = 1;
                    missionComplete = false;
                    AudioListener.volume = 1;
                    Application.LoadLevel(Application.loadedLevel);
                    playerDeath = false;
                    levelComplete = true;
                }
            }			
			if (SelectionMenuControl.count < 6 && SelectionMenuControl.count > -6)
            {
                if (GUI.Button(rectMenu, string.Empty, guiSkin.customStyles[2]))
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(buttonClick, 2);
                    Time.timeScale = 1;

                    Application.LoadLevel(1);
                    missionComplete = false;
                    playerDeath = false;
                    AudioListener.volume = 1;
                    levelComplete = true;
                }
            }
			
			if (SelectionMenuControl.count < 6 && SelectionMenuControl.count > -6)
            {
                if (GUI.Button(rectRestart, string.Empty, guiSkin.customStyles[1]))
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(buttonClick, 2);

                    Time.timeScale = 1;
                    missionComplete = false;
                    AudioListener.volume = 1;
                    Application.LoadLevel(Application.loadedLevel);
                    playerDeath = false;
                    levelComplete = true;
                }
            }	
			// The next-stage button adds one to count, stores the unlock for the new stage and
			// reloads the scene. For example, count 2 becomes 3, LEVEL3 is saved, and Start then
			// gives 60 seconds. A negative count moves toward zero, so -3 becomes -2 and saves
			// LEVEL2.
			if (SelectionMenuControl.count < 6 && SelectionMenuControl.count > -6)
            {
                if (GUI.Button(rectResume, string.Empty, guiSkin.customStyles[5]))
                {
                    missionComplete = false;
                    SelectionMenuControl.count = SelectionMenuControl.count + 1;
                    if (SelectionMenuControl.count == 2 || SelectionMenuControl.count == -2)
                    {
                        PlayerPrefs.SetString("LEVEL2", "true");
                        PlayerPrefs.Save();
                    }
                    else if (SelectionMenuControl.count == 3 || SelectionMenuControl.count == -3)
                    {
                        PlayerPrefs.SetString("LEVEL3", "true");
                        PlayerPrefs.Save();
                    }
                    else if (SelectionMenuControl.count == 4 || SelectionMenuControl.count == -4)
                    {
                        PlayerPrefs.SetString("LEVEL4", "true");
                        PlayerPrefs.Save();
                    }
                    else if (SelectionMenuControl.count == 5 || SelectionMenuControl.count == -5)
                    {
                        PlayerPrefs.SetString("LEVEL5", "true");
                        PlayerPrefs.Save();
                    }
                    else if (SelectionMenuControl.count == 6 || SelectionMenuControl.count == -6)
                    {
                        // Reaching stage 6 also stores LEV, so the next Start schedules
                        // lastDialog.
                        PlayerPrefs.SetString("LEV", "true");
                        PlayerPrefs.SetString("LEVEL6", "true");
                        PlayerPrefs.Save();
                    }
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        audio.PlayOneShot(buttonClick, 2);

                    touchpad.SetActive(true);
                    fireButton.SetActive(true);
                    joystick.SetActive(true);
                    roundTex.SetActive(true);
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
			// Shows the banner and interstitial once per win. Clearing isHide keeps Update from
			// hiding them on the next frame.
			if (levelComplete) {
				
				callOnce = true;
				isHide = false;
				levelComplete = false;
				print ("banner and admob Interstitial");
				AdsManager.SharedObject().ShowBanner();
				AdsManager.SharedObject().ShowAdmobInterstitial();
			}
		}

		

		// Clearing isGUI turns off the Escape pause and the HUD for the rest of this scene.
		if (levelFailed) {
			isGUI = false;

			// This latch shows the fail ads once; both fail-screen buttons also keep it false.
			if (isDeathAds) {
				callOnce=true;
				isHide = false;
				isDeathAds = false;
				AdsManager.SharedObject().ShowAdmobInterstitial();
				AdsManager.SharedObject().ShowBanner();
			}
			AudioListener.volume = 0;
			playerDeath = true;
			touchpad.SetActive (false);
			fireButton.SetActive (false);
			
			
			joystick.SetActive (false);
			roundTex.SetActive (false);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), texBG);
			
			// The sign of the timer tells a death from a timeout. A death with time left shows
			// texlevelfailed, while a timeout leaves myTimer below zero (for example -0.006 one
			// frame after 0.01) and shows TimeOver. A value of exactly 0 falls on the death side.
			if (myTimer >= 0)
				GUI.DrawTexture (new Rect (Screen.width * 0.17f, Screen.height * 0.12f, Screen.width * 0.655f, Screen.width * 0.42f), texlevelfailed);
			else
				GUI.DrawTexture (new Rect (Screen.width * 0.17f, Screen.height * 0.12f, Screen.width * 0.655f, Screen.width * 0.42f), TimeOver);
			
			if (GUI.Button (rectResume, string.Empty, guiSkin.customStyles [2])) {
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				AudioListener.volume = 1;
				levelFailed = false;
				Once = true;
				isHide =true;
				Time.timeScale = 1;
				playerDeath = false;
				isDeathAds = false;
				// Loads the scene with build index 3.
				Application.LoadLevel (3);
			}
			
			if (GUI.Button (rectRestart, string.Empty, guiSkin.customStyles [1])) {
				levelFailed = false;
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2);
				AudioListener.volume = 1;
				isDeathAds = false;
				Once = true;
				isHide = true;
				playerDeath = false;
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
			}
		}
	}

	/// <summary>
	/// Sets isbutton and stops game time. Within this class, time resumes only through Start or the
	/// screens that set Time.timeScale to 1.
	/// </summary>
	public virtual void okbuttonfunc()
	{
		isbutton = true;
		Time.timeScale = 0;
	}

   
}
