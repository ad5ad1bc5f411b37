/*
 * Runs the player's bow shot. A fire input (the T key in the Windows editor, or a touch inside
 * rectFire elsewhere) sets ShootAnim, and Update then calls AttackWithBowNoHorse every frame. That
 * call plays the shoot clip, carries the current arrow from the quiver to the right hand, and
 * freezes the clip at full draw through PausePlayAnimation. A second input sets general, and the
 * next pass resumes the clip through ResumePlayAnimation, which schedules generalfalse to clear
 * the shot and re-arm input one second later. Holding Y instead plays the clip backwards through
 * ReverseAnimation, and Update restores forward speed once the clip's time is back at 0. Most
 * state lives in public static flags visible to other classes, and several short methods are
 * scheduled by name with Invoke.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public partial class FireButton : MonoBehaviour
{
    /// <summary>
    /// Set by the Y key in Update and consumed in the same Update, where it triggers
    /// ReverseAnimation and is cleared again.
    /// </summary>
    [NonSerialized]
    public static bool controller1;
    public GameObject Horse;
    [NonSerialized]
    public static bool isHorse;
    [NonSerialized]
    public static bool isVelocity;
    [NonSerialized]
    public static Vector3 velocity1;
    [NonSerialized]
    public static bool isInvoke;
    [NonSerialized]
    public static bool isSpeedOne;
    [NonSerialized]
    public static bool Stagbool;
    [NonSerialized]
    public static bool stagExcited;
    /// <summary>
    /// The speed last given to the shoot clip: 1 forward, 0 held at full draw, -1 lowering.
    /// GameController's zoom reads it.
    /// </summary>
    [NonSerialized]
    public static int shootSpeed;
    [NonSerialized]
    public static int statespeed;
    [NonSerialized]
    public static bool control;
    [NonSerialized]
    public static float MAX_HEALTH = 1000;
    [NonSerialized]
    public static bool istexFire = true;
    [NonSerialized]
    public static bool fireTexChange = true;
    [NonSerialized]
    public static bool check = true;
    [NonSerialized]
    public static bool noWeaponSelected = true;
    [NonSerialized]
    public static bool getOff = true;
    [NonSerialized]
    public static bool isOne = true;
    [NonSerialized]
    public static bool setHealthbar;
    [NonSerialized]
    public static bool isShooting = true;
    public GameObject bloodEffectStag;
    [NonSerialized]
    private static GameObject CGO;
    [NonSerialized]
    private static GameObject PGO;
    private GameObject ac;
    public projectile projectileScript;
    [NonSerialized]
    public static Transform transformArrow;
    [NonSerialized]
    public static Transform transformBlood;
    [NonSerialized]
    public static Transform bloodeffect;
    private int touchCount;
    [NonSerialized]
    public static int health;
    public Transform parentTransform;
    public Texture2D FireTexture;
    public Texture2D JumpTexture;
    public Texture2D WeaponChangeTexture;
    public Texture2D FireNot;
    /// <summary>
    /// True while the shoot clip is frozen at full draw. PausePlayAnimation sets it and
    /// ResumePlayAnimation clears it. The touch path accepts a fire tap only while it is true.
    /// </summary>
    [NonSerialized]
    public static bool isZero;
    private float SW = Screen.width;
    private float SH = Screen.height;
    /// <summary>
    /// Touch area for fire, compared directly against Touch.position (origin bottom-left). On a
    /// 1280x800 screen it spans x 1024 to 1216 and y 24 to 216, because both sides use 0.15 of the
    /// width.
    /// </summary>
    private Rect rectFire;
    public AnimationClip shootFrontPlayerAnim;
    public AnimationClip attackPlayerWithoutWeaponAnim1;
    public AnimationClip attackPlayerWithoutWeaponAnim2;
    public AnimationClip attackPlayerWithSwordAnim1;
    public AnimationClip attackPlayerWithSwordAnim2;
    public AnimationClip attackPlayerWithBowAnim;
    public AnimationClip HorseAttackWithBowAnim;
    public AnimationClip PlayerAttackWithBowAnim;
    public Animation animcheck;
    public AnimationClip tempStandingAnim;
    public AnimationClip tempStandingAnim1;
    public AnimationClip tempStandingAnim2;
    public AnimationClip tempHorseAttackAnim;
    public GameObject ArrowInstantiate;
    public GameObject Arroww;
    public GameObject Actioncam;
    public GameObject prefebBlood;
    public GameObject prefebSmoke;
    public GameObject prefebDirt;
    public AudioClip FireSound;
    public AudioClip arrowRelease;
    public AudioClip DeerSound;
    public AudioClip ArcherDeathSound;
    public AudioClip DeerDeathSound;
    public AudioClip BoarDeathSound;
    public AudioClip WolfDeathSound;
    public AudioClip BearDeathSound;
    public AudioClip ElephantDeathSound;
    public AudioClip LionDeathSound;
    public AudioClip[] objectSound;
    public AudioClip HorseSound;
    public AudioClip DogSound;
    public AudioClip rabbitDeath;
    public AudioClip boardeathsound;
    public AudioClip wolfdeathsound;
    public AudioClip Elephantdeathsound;
    public AudioClip beardeathsound;
    public AudioClip liondeathsound;
    public AudioClip wolfdeath;
    public float native_width = 1280;
    public float native_height = 800;
    public GameObject muzzelFlash;
    [NonSerialized]
    public static RaycastHit hit;
    [NonSerialized]
    public static RaycastHit hit1;
    [NonSerialized]
    public static RaycastHit hit2;
    public Animation idle_Anim;
    public Animation playerA;
    public GameObject horseOfPlayer;
    [NonSerialized]
    public static bool isHitOne;
    /// <summary>
    /// Release request. The second fire input sets it while ShootAnim is already true, and
    /// ResumePlayAnimation sets it too. generalfalse clears it.
    /// </summary>
    [NonSerialized]
    public static bool general;
    /// <summary>
    /// Input latch. A fire input is accepted only while this is true and then clears it, so a held
    /// T key or touch counts once. PausePlayAnimation and generalfalse set it again.
    /// </summary>
    [NonSerialized]
    public static bool invers;
    public bool isgeneral;
    [NonSerialized]
    public static bool swordSelected;
    [NonSerialized]
    public static bool bowSelected;
    [NonSerialized]
    public static bool enableHorse;
    [NonSerialized]
    public static bool getOn;
    [NonSerialized]
    public static bool playIdleNow;
    public int integ;
    /// <summary>
    /// Redrawn as 0 or 1 on fire up and whenever a non-bow weapon fires, because Random.Range with
    /// ints excludes the upper bound.
    /// </summary>
    public int forRandomAttack = 1;
    public int forWeapon = 1;
    [NonSerialized]
    public static bool fireSelected;
    public bool startFireSound;
    public int enemyPower = 10;
    public Transform archer;
    public Transform sword;
    public Transform bow;
    public Transform quiver;
    public GameObject[] arrows;
    public UnityScript.Lang.Array Firedarrows;
    public int n;
    public Transform horse;
    public Transform rightHand;
    /// <summary>
    /// Index into arrows and both quiver pose arrays. It is 0 at Start and is reset to 0 by
    /// lastArrow.
    /// </summary>
    private int currentArrow;
    /// <summary>
    /// Local pose of each arrow inside the quiver, recorded in Start and indexed in step with
    /// arrows. Every return-to-quiver step copies from these arrays or from tempArrowPos and
    /// tempArrowRot.
    /// </summary>
    private Vector3[] arrowsQuiverPosition;
    private Vector3[] arrowsQuiverRotation;
    /// <summary>
    /// Copy of the current arrow's quiver pose taken in AttackWithBowNoHorse. OnGUI uses it to put
    /// an arrow back when the shot is cut short before normalized time 0.15.
    /// </summary>
    public Vector3 tempArrowPos;
    public Vector3 tempArrowRot;
    /// <summary>
    /// Set while the draw is under normalized time 0.2 and cleared when a release returns the arrow
    /// to the quiver.
    /// </summary>
    private bool arrowGrabbed;
    private bool arrowGrabbed_Horse;
    [NonSerialized]
    public static bool jump;
    public stickTo stickToScript;
    private Rect rectJump;
    private bool istexJump = true;
    private Rect rectWeapon;
    private bool istexWeaponChange = true;
    public bool weaponChangeAllowed = true;
    public bool fireAllowed = true;
    [NonSerialized]
    public static bool fireClicked;
    public ZoomCamera zoomScript;
    public projectile script;
    public GameObject MainCamera;
    public GameObject touchpad;
    public GameObject joystick;
    public bool isEnemyCameraActive;
    public GameObject arrowPrefab;
    public Ray ray1;
    public Ray ray2;
    public Vector3 p1;
    public Vector3 p2;
    public Vector3 player1;
    [NonSerialized]
    public static bool ShootAnim;
    
    public virtual void Start()
    {
        CGO = Actioncam;
        // Every tracked animal is marked "Alive" in PlayerPrefs at scene start, and the values are
        // saved at once.
        PlayerPrefs.SetString("Stag", "Alive");
        PlayerPrefs.SetString("Boar", "Alive");
        PlayerPrefs.SetString("Wolf", "Alive");
        PlayerPrefs.SetString("Bear", "Alive");
        PlayerPrefs.SetString("Elephant", "Alive");
        PlayerPrefs.SetString("Lion", "Alive");
        PlayerPrefs.Save();
        // Health follows the menu selection. Count 5 or 6 gives 3 and count 4 gives 2; any other
        // count leaves the static value from before untouched.
        if (SelectionMenuControl.count == 5 || SelectionMenuControl.count == 6)
        {
            health = 3;
        }
        else
        {
            if (SelectionMenuControl.count == 4)
            {
                health = 2;
            }
        }
        PlayerPrefs.SetString("horseIs", "true");
        PlayerPrefs.Save();
        isHorse = false;
        isVelocity = true;
        isSpeedOne = true;
        n = 0;
        isInvoke = true;
        stagExcited = false;
        Stagbool = false;
        setHealthbar = true;
        isHitOne = false;
        controller1 = false;
        control = true;
        ShootAnim = false;
        check = true;
        statespeed = 1;
        currentArrow = 0;
        fireTexChange = true;
        fireClicked = false;
        forWeapon = 3;
        general = false;
        invers = true;
        noWeaponSelected = true;
        swordSelected = false;
        bowSelected = false;
        enableHorse = false;
        jump = false;
        playIdleNow = true;
        startFireSound = true;
        // Button rectangles take both sides from screen width, so they stay square on any aspect
        // ratio.
        this.rectFire = new Rect(Screen.width * 0.8f, Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f);
        this.rectJump = new Rect(Screen.width * 0.85f, Screen.height * 0.25f, Screen.width * 0.1f, Screen.width * 0.1f);
        this.rectWeapon = new Rect(Screen.width * 0.8f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.width * 0.1f);
        // pixelInset is a Rect struct, so it is edited in a copy and written back. The GUITexture
        // lands at 0.8 of the width and 0.1 of the height, with a side of 0.1 of the width.
        Rect inset = this.guiTexture.pixelInset;
        inset.x = Screen.width * 0.8f;
        inset.y = Screen.height * 0.1f;
        inset.width = Screen.width * 0.1f;
        inset.height = Screen.width * 0.1f;
        this.guiTexture.pixelInset = inset;
        // Legacy Animation blends higher layers over lower ones. These attack and stance clips are
        // put on high layers so they override whatever base clips play beneath them.
        GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithoutWeaponAnim1.name].layer = 27;
        GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithoutWeaponAnim2.name].layer = 28;
        GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithSwordAnim1.name].layer = 29;
        GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithSwordAnim2.name].layer = 30;
        GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithBowAnim.name].layer = 31;
        GameObject.Find("ArcherPlayer").animation[this.PlayerAttackWithBowAnim.name].layer = 59;
        GameObject.Find("ArcherPlayer").animation[this.tempStandingAnim.name].layer = 80;
        GameObject.Find("ArcherPlayer").animation[this.tempHorseAttackAnim.name].layer = 81;
        // Each arrow's quiver pose is recorded before any shot moves it. These arrays must be
        // filled before AttackWithBowNoHorse or lastArrow index them.
        this.arrowsQuiverPosition = new Vector3[this.arrows.Length];
        this.arrowsQuiverRotation = new Vector3[this.arrows.Length];
        for (int i = 0; i < this.arrows.Length; i++)
        {
            this.arrowsQuiverPosition[i] = this.arrows[i].transform.localPosition;
            this.arrowsQuiverRotation[i] = this.arrows[i].transform.localRotation.eulerAngles;
        }
        // The bow-string hand's stickTo is found as a child named bowStringHand under the bow's
        // parent. AttackWithBowNoHorse and ReverseAnimation toggle its disabled flag to attach the
        // string to the hand or release it.
        this.stickToScript = this.bow.parent.Find("bowStringHand").GetComponent<stickTo>();
        // Start ends with the bow as the selected weapon, overriding the no-weapon defaults set a
        // few lines above.
        FireButton.noWeaponSelected = false;
        FireButton.swordSelected = false;
        FireButton.bowSelected = true;
    }

    public virtual void Update()
    {
        if (GameController.isSnipper)
        {
            // In sniper view the main camera is pinned to this fixed local offset every frame.
            this.MainCamera.transform.localPosition = new Vector3(0.2780986f, 0.42f, -0.01f);
        }
        // Ends a reverse play. Once the shoot clip's time reads exactly 0 on foot, each state
        // named shoot gets speed 1 again and shootSpeed returns to 1. Dropping control makes this
        // run only once. Since Start leaves control true, it also runs on the first frames before
        // any shot.
        if (control && !isHorse && GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime == 0)
        {
            ShootAnim = false;
            foreach (AnimationState animationState in animcheck)
            {
                if (animationState.name != "shoot")
                {
                    continue;
                }

                animationState.speed = 1f;
                shootSpeed = 1;
                control = false;
            }
        }
        // Holding Y requests a reverse on every frame the key is down. The block below serves the
        // request in the same frame.
        if (Input.GetKey(KeyCode.Y))
        {
            statespeed = -1;
            controller1 = true;
        }
        // Reversing re-arms both latches: check, so the next draw pauses again at 0.7, and
        // control, so the reset above fires when the clip has run back to 0.
        if (controller1)
        {
            check = true;
            control = true;
            ReverseAnimation(animcheck);
            controller1 = false;
        }
        this.player1 = GameObject.Find("RayPoint").transform.position;
        // On horseback ray1 is not recomputed, so the last on-foot ray is reused.
        if (!isHorse)
        {
            this.ray1 = Camera.main.ViewportPointToRay(new Vector3(0.505f, 0.505f, 0f));
        }
        // The debug lines use hit1 from the previous frame, because the cast that refreshes it
        // comes after them. reflected mirrors the player-to-hit vector about the surface normal.
        Vector3 incoming = FireButton.hit1.point - this.player1;
        Vector3 reflected = Vector3.Reflect(incoming, FireButton.hit1.normal);
        Debug.DrawLine(this.player1, FireButton.hit1.point, Color.green);
        Debug.DrawRay(FireButton.hit1.point, reflected, Color.red);
        // The bool result is ignored. Because hit1 is an out argument, it is overwritten on every
        // call.
        Physics.Raycast(this.ray1, out FireButton.hit1);
        if (ShootAnim)
        {
            this.AttackWithBowNoHorse();
        }
    }
		
    public virtual void OnGUI()
    {
        checkHit();
        // T is the desktop fire input. The first press starts a shot by setting ShootAnim; a press
        // during an active shot sets general to release the held arrow. For example, with the draw
        // frozen at 0.7 and invers re-armed by the pause, the second press leads to release on the
        // next AttackWithBowNoHorse pass.
        if (Input.GetKey(KeyCode.T) && invers)
        {
            fireTexChange = !fireTexChange;
            if (!ShootAnim)
            {
                ShootAnim = true;
            }
            else
            {
                general = true;
            }
            invers = false;
        }
        // Only the Windows editor reads the keyboard here; every other platform goes through
        // touches and rectFire.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // LeftControl or an active shot drives the bow on each GUI event. OnGUI can run
            // several times per frame, so AttackWithBowNoHorse may run more than once in a frame
            // alongside the call from Update.
            if (Input.GetKey(KeyCode.LeftControl) || ShootAnim)
            {
                if (!enableHorse)
                {
                    if (bowSelected == true)
                    {
                        this.AttackWithBowNoHorse();
                    }
                    else
                    {
                        // With a non-bow weapon, a new attack index of 0 or 1 is drawn, and the
                        // string, the fire click and the muzzle flash are reset.
                        this.forRandomAttack = UnityEngine.Random.Range(0, 2);
                        this.stickToScript.disabled = false;
                        FireButton.fireClicked = false;
                        this.muzzelFlash.SetActiveRecursively(false);
                    }
                }
            }
            // An arrow still in the right hand while the clip is early (before 0.15) goes back to
            // the quiver at the pose saved in tempArrowPos and tempArrowRot. On foot this checks
            // shoot; on horseback it checks idleHorseBowShoot.
            if (!isHorse)
            {
                if (arrows[currentArrow].transform.parent.name == "Bip01 R Hand" && GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !(GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime >= 0.15f))
                {
                    arrows[currentArrow].transform.parent = quiver;
                    arrows[currentArrow].transform.localPosition = this.tempArrowPos;
                    arrows[currentArrow].transform.localEulerAngles = this.tempArrowRot;
                }
            }
            else
            {
                if (isHorse && arrows[currentArrow].transform.parent.name == "Bip01 R Hand" && GameObject.Find("ArcherPlayer").animation.IsPlaying("idleHorseBowShoot") && !(GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime >= 0.15f))
                {
                    arrows[currentArrow].transform.parent = quiver;
                    arrows[currentArrow].transform.localPosition = this.tempArrowPos;
                    arrows[currentArrow].transform.localEulerAngles = this.tempArrowRot;
                }
            }
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // A touch counts only inside rectFire, and only while the bow is frozen at full
                // draw (isZero) and input is armed (invers). A hit flips the fire texture and
                // either starts the shot or requests release, as with T above.
                if (this.rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0 && isZero && invers)
                {
                    fireTexChange = !fireTexChange;
                    if (!ShootAnim)
                    {
                        ShootAnim = true;
                    }
                    else
                    {
                        general = true;
                    }
                    invers = false;
                }
            }
            // istexFire false means fire is down. fireAllowed rate-limits repeat presses: it is
            // cleared here and FireAllowedTrue reopens it after 2.4 s for the bow or 0.7 s
            // otherwise, also setting istexFire back to true.
            if (!istexFire)
            {
                FireButton.fireClicked = true;
                FireButton.fireSelected = true;
                if (fireAllowed)
                {
                    this.fireAllowed = false;
                    if (bowSelected == true)
                    {
                        Invoke("FireAllowedTrue", 2.4f);
                    }
                    else
                    {
                        Invoke("FireAllowedTrue", 0.7f);
                    }
                }
            }
            else
            {
                // Fire up: draw the next random attack, clear the fire flags and isShooting, and
                // return an early-held arrow to the quiver as in the editor branch.
                this.forRandomAttack = UnityEngine.Random.Range(0, 2);
                FireButton.fireSelected = false;
                FireButton.fireClicked = false;
                FireButton.isShooting = false;
                if (!isHorse)
                {
                    if (arrows[currentArrow].transform.parent.name == "Bip01 R Hand" && GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !(GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime >= 0.15f))
                    {
                        arrows[currentArrow].transform.parent = quiver;
                        arrows[currentArrow].transform.localPosition = this.tempArrowPos;
                        arrows[currentArrow].transform.localEulerAngles = this.tempArrowRot;
                    }
                }
                else
                {
                    if (isHorse && arrows[currentArrow].transform.parent.name == "Bip01 R Hand" && GameObject.Find("ArcherPlayer").animation.IsPlaying("idleHorseBowShoot") && !(GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime >= 0.15f))
                    {
                        arrows[currentArrow].transform.parent = quiver;
                        arrows[currentArrow].transform.localPosition = this.tempArrowPos;
                        arrows[currentArrow].transform.localEulerAngles = this.tempArrowRot;
                    }
                }
            }
        }
        // GUI drawing is scaled from the 1280x800 native layout. On 1920x1200, rx and ry are both
        // 1.5; on 1920x1080, rx is 1.5 and ry is 1.35.
        var rx = Screen.width / native_width;
        var ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1f));
    }
		
    public virtual void WeaponChangeAllowedTrue() => weaponChangeAllowed = true;
    /// <summary>
    /// Scheduled from OnGUI after a fire press. It reopens fire and resets istexFire so the press
    /// can register again.
    /// </summary>
    public virtual void FireAllowedTrue()
    {
        this.fireAllowed = true;
        istexFire = true;
    }

    /// <summary>
    /// Switches the target of the near-centre ray from patrol to chase once: PatrolBehaviorAHH is
    /// turned off and wolfAI and PatrolToplayer are turned on. Clearing isHitOne makes later calls
    /// do nothing. The hit object must carry all three components.
    /// </summary>
    public virtual void getHitSetting()
    {
        if (isHitOne)
        {
            FireButton.hit1.collider.gameObject.GetComponent<PatrolBehaviorAHH>().enabled = false;
            FireButton.hit1.collider.gameObject.GetComponent<wolfAI>().enabled = true;
            FireButton.hit1.collider.gameObject.GetComponent<PatrolToplayer>().enabled = true;
            isHitOne = false;
        }
    }
		        
    public virtual void levelcomplete() => GameController.missionComplete = true;
    /// <summary>
    /// Hides the object under hit, which is distinct from hit1, unless that object is named
    /// MEP_F_Isle_top, which always stays active.
    /// </summary>
    public virtual void deActive()
    {
        if (FireButton.hit.collider.gameObject.name != "MEP_F_Isle_top")
        {
            FireButton.hit.collider.gameObject.SetActive(false);
        }
    }
		
    public virtual void StagboolFunc() => Stagbool = false;
    public virtual void stablefunc() => stagExcited = false;
    /// <summary>
    /// Brings back the GUI and the main camera and marks the stag excited for 10 s, after which
    /// stablefunc clears the flag.
    /// </summary>
    public virtual void maincamera()
    {
        GameController.isGUI = true;
        GameController.iscrossbars = false;
        this.MainCamera.SetActive(true);
        FireButton.stagExcited = true;
        Invoke("stablefunc", 10f);
    }
		
    public virtual void StartSoundAgain() => startFireSound = true;
    public virtual void jumpFalse() => jump = false;
    public virtual void getOnFalse() => getOn = false;
    public virtual void getOffFalse() => FireButton.getOff = false;
    /// <summary>
    /// Besides allowing idle, this snaps ArcherPlayer back to its parent's origin with zero local
    /// rotation.
    /// </summary>
    public virtual void playIdleNowTrue()
    {
        FireButton.playIdleNow = true;
        GameObject.Find("ArcherPlayer").transform.localPosition = Vector3.zero;
        GameObject.Find("ArcherPlayer").transform.localEulerAngles = Vector3.zero;
    }
    public virtual void ZoomCameraTrue() => this.zoomScript.enabled = true;

    /// <summary>
    /// Called every frame during a shot, it advances the draw-hold-release cycle from the clip's
    /// normalized time. The arrow is grabbed from 0.12, the string attaches from 0.4375, and the
    /// clip pauses at 0.7 until general is set, then resumes and returns the arrow. The on-foot
    /// branch uses shoot and the horse branch uses idleHorseBowShoot, with the same thresholds.
    /// </summary>
    public virtual void AttackWithBowNoHorse()
    {
        if (isSpeedOne)
        {
            FireButton.general = false;
            FireButton.check = true;
            if (!isHorse)
            {
                GameObject.Find("ArcherPlayer").animation["shoot"].speed = 1f;
            }
            FireButton.isSpeedOne = false;
        }
        // shoot is started only on foot and only when shoot, die1 and hit1 are all idle, so
        // repeated calls neither restart it nor cut a hit or death clip. The 0.2 s CrossFade uses
        // PlayMode.StopAll.
        if (!isHorse && !GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("hit1"))
        {
            GameObject.Find("ArcherPlayer").animation.CrossFade("shoot", 0.2f, PlayMode.StopAll);
        }
        // isShooting is set just before the test, so the branch taken depends on isHorse alone.
        FireButton.isShooting = true;
        if (FireButton.isShooting && !isHorse)
        {
            // Weight 1 means shoot is fully faded in. Until then the else branch keeps the arrow
            // in the quiver and the string detached.
            if (GameObject.Find("ArcherPlayer").animation["shoot"].weight == 1)
            {
                // A time past 1 is wrapped back to 0, so the thresholds below apply to a fresh
                // cycle.
                if (GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime > 1)
                {
                    GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime = 0f;
                }
                // The string follows the hand only between 0.4375 of shoot and 0.74 of the
                // attackPlayerWithBowAnim clip; outside that window stickTo is disabled.
                if (GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime <= 0.4375f || GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithBowAnim.name].normalizedTime >= 0.74f)
                {
                    stickToScript.disabled = true;
                }
                else
                {
                    stickToScript.disabled = false;
                }
                float grabStart = 0.12f;
                // From 0.12 on, each frame the arrow is placed in its quiver pose and then in its
                // hand pose only to read both world poses. It is then set between them and stays
                // parented to the right hand, so it tracks both moving bones.
                if (GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime > grabStart)
                {
                    this.arrows[currentArrow].transform.parent = quiver;
                    arrows[currentArrow].transform.localPosition = this.arrowsQuiverPosition[currentArrow];
                    arrows[currentArrow].transform.localEulerAngles = this.arrowsQuiverRotation[currentArrow];
                    this.tempArrowPos = this.arrowsQuiverPosition[currentArrow];
                    this.tempArrowRot = this.arrowsQuiverRotation[currentArrow];
                    Vector3 quiverPosition = arrows[currentArrow].transform.position;
                    Quaternion quiverRotation = arrows[currentArrow].transform.rotation;
                    this.arrows[currentArrow].transform.parent = this.rightHand;
                    this.arrows[currentArrow].transform.localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
                    this.arrows[currentArrow].transform.localEulerAngles = new Vector3(0f, 4.8f, 269.3f);
                    Vector3 handPosition = this.arrows[currentArrow].transform.position;
                    Quaternion handRotation = this.arrows[currentArrow].transform.rotation;
                    // t reaches 1 at time 0.22; t2 starts at 0.21 and reaches 1 near 0.377. Lerp
                    // and Slerp clamp to 0..1, so at time 0.17 the arrow is halfway in position (t
                    // 0.5) while its rotation is still the quiver's (t2 is -0.24, clamped to 0).
                    float t = Mathf.Min((GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime - grabStart) * 10, 1f);
                    float t2 = Mathf.Min((GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime - grabStart - 0.09f) * 6, 1f);
                    this.arrows[currentArrow].transform.position = Vector3.Lerp(quiverPosition, handPosition, t);
                    this.arrows[currentArrow].transform.rotation = Quaternion.Slerp(quiverRotation, handRotation, t2);
                    if (GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime < 0.2f)
                    {
                        this.arrowGrabbed = true;
                    }
                    // Past 0.7 the draw is held. Without a release request, the first pass pauses
                    // the clip and check goes from true to false. Once general is set, the next
                    // pass resumes through PausePlay, check returns to true, and the arrow goes
                    // back to its quiver pose.
                    if (GameObject.Find("ArcherPlayer").animation["shoot"].normalizedTime > 0.7f)
                    {
                        if (!general)
                        {
                            if (check)
                            {
                                // general is false here, so PausePlay freezes the clip through
                                // PausePlayAnimation.
                                this.PausePlay();
                                check = false;
                            }
                        }
                        else
                        {
                            if (!check)
                            {
                                // general is true here, so PausePlay resumes through
                                // ResumePlayAnimation, which also schedules generalfalse.
                                this.PausePlay();
                                check = true;
                            }
                            if (general)
                            {
                                if (this.arrowGrabbed)
                                {
                                    this.arrowGrabbed = false;
                                }
                                this.arrows[currentArrow].transform.parent = quiver;
                                arrows[currentArrow].transform.localPosition = this.arrowsQuiverPosition[currentArrow];
                                arrows[currentArrow].transform.localEulerAngles = this.arrowsQuiverRotation[currentArrow];
                            }
                        }
                    }
                }
            }
            else
            {
                this.arrows[currentArrow].transform.parent = quiver;
                arrows[currentArrow].transform.localPosition = this.arrowsQuiverPosition[currentArrow];
                arrows[currentArrow].transform.localEulerAngles = this.arrowsQuiverRotation[currentArrow];
                stickToScript.disabled = true;
            }
        }
        // Horse branch: the same sequence on idleHorseBowShoot. This method does not start that
        // state; it acts only once the state is at full weight. The upper bound of the string
        // window still reads attackPlayerWithBowAnim, as on foot.
        if (FireButton.isShooting && isHorse)
        {
            if (GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].weight == 1)
            {
                if (GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime > 1)
                {
                    GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime = 0f;
                }
                if (GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime <= 0.4375f || GameObject.Find("ArcherPlayer").animation[this.attackPlayerWithBowAnim.name].normalizedTime >= 0.74f)
                {
                    stickToScript.disabled = true;
                }
                else
                {
                    stickToScript.disabled = false;
                }
                float grabStart = 0.12f;
                if (GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime > grabStart)
                {
                    arrows[currentArrow].transform.parent = quiver;
                    arrows[currentArrow].transform.localPosition = this.arrowsQuiverPosition[currentArrow];
                    arrows[currentArrow].transform.localEulerAngles = this.arrowsQuiverRotation[currentArrow];
                    this.tempArrowPos = this.arrowsQuiverPosition[currentArrow];
                    this.tempArrowRot = this.arrowsQuiverRotation[currentArrow];
                    Vector3 quiverPosition = arrows[currentArrow].transform.position;
                    Quaternion quiverRotation = arrows[currentArrow].transform.rotation;
                    this.arrows[currentArrow].transform.parent = this.rightHand;
                    this.arrows[currentArrow].transform.localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
                    this.arrows[currentArrow].transform.localEulerAngles = new Vector3(0f, 4.8f, 269.3f);
                    Vector3 handPosition = this.arrows[currentArrow].transform.position;
                    Quaternion handRotation = this.arrows[currentArrow].transform.rotation;
                    float t = Mathf.Min((GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime - grabStart) * 10, 1f);
                    float t2 = Mathf.Min((GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime - grabStart - 0.09f) * 6, 1f);
                    this.arrows[currentArrow].transform.position = Vector3.Lerp(quiverPosition, handPosition, t);
                    this.arrows[currentArrow].transform.rotation = Quaternion.Slerp(quiverRotation, handRotation, t2);
                    if (GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime < 0.2f)
                    {
                        this.arrowGrabbed = true;
                    }
                    if (GameObject.Find("ArcherPlayer").animation["idleHorseBowShoot"].normalizedTime > 0.7f)
                    {
                        if (!general)
                        {
                            if (check)
                            {
                                this.PausePlay();
                                check = false;
                            }
                        }
                        else
                        {
                            if (!check)
                            {
                                this.PausePlay();
                                check = true;
                            }
                            if (general)
                            {
                                if (this.arrowGrabbed)
                                {
                                    this.arrowGrabbed = false;
                                }
                                this.arrows[currentArrow].transform.parent = quiver;
                                arrows[currentArrow].transform.localPosition = this.arrowsQuiverPosition[currentArrow];
                                arrows[currentArrow].transform.localEulerAngles = this.arrowsQuiverRotation[currentArrow];
                            }
                        }
                    }
                }
            }
            else
            {
                arrows[currentArrow].transform.parent = quiver;
                arrows[currentArrow].transform.localPosition = this.arrowsQuiverPosition[currentArrow];
                arrows[currentArrow].transform.localEulerAngles = this.arrowsQuiverRotation[currentArrow];
                stickToScript.disabled = true;
            }
        }
    }

    /// <summary>
    /// Chooses between freezing and resuming from general alone.
    /// </summary>
    public virtual void PausePlay()
    {
        if (!general)
        {
            this.PausePlayAnimation(this.animcheck);
        }
        else
        {
            this.ResumePlayAnimation(this.animcheck);
        }
    }

    /// <summary>
    /// Freezes the first matching state at full draw by setting its speed to 0. The chosen state
    /// gets isZero and invers, which arm the touch path in OnGUI to accept the release tap.
    /// shootSpeed becomes 0 while the bow is held.
    /// </summary>
    public virtual void PausePlayAnimation(Animation animcheck)
    {
        bool first = true;
        // When isHorse is true the name test is skipped, so the first state the Animation
        // enumerates is frozen whatever its name.
        foreach (AnimationState animationState in animcheck)
        {
            if (!isHorse && animationState.name != "shoot")
            {
                continue;
            }
            // first is cleared after the first match, so only one animation state is changed per
            // call.
            if (first)
            {
                animationState.speed = 0f;
                shootSpeed = 0;
                FireButton.isZero = true;
                PlayerPrefs.SetString("General", "false");
                PlayerPrefs.Save();
                playIdleNow = false;
                invers = true;
                first = false;
            }
        }
    }

    /// <summary>
    /// Restarts the first matching state at speed 1 to release the arrow. general stays true for 1
    /// s, until generalfalse clears the shot. playIdleNow is set for every matching state, not only
    /// the first.
    /// </summary>
    public virtual void ResumePlayAnimation(Animation animcheck)
    {
        bool first = true;
        foreach (AnimationState animationState in animcheck)
        {
            if (!isHorse && animationState.name != "shoot")
            {
                continue;
            }
            if (first)
            {
                // In loaded level 3, each release takes one arrow from GameController.totalArrows.
                if (Application.loadedLevel == 3)
                {
                    GameController.totalArrows--;
                }
                animationState.speed = 1f;
                shootSpeed = 1;
                isZero = false;
                general = true;
                Invoke("generalfalse", 1f);
                PlayerPrefs.SetString("General", "true");
                PlayerPrefs.Save();
                first = false;
            }
            playIdleNow = true;
        }
    }


    /// <summary>
    /// Plays the first matching state backwards at speed -1 and detaches the string. generalfalse
    /// follows after 0.5 s and zoomin after 1 s. The reset in Update restores forward speed once
    /// the time is back at 0.
    /// </summary>
    public virtual void ReverseAnimation(Animation animcheck)
    {
        bool first = true;
        stickToScript.disabled = true;
        foreach (AnimationState animationState in animcheck)
        {
            if (!isHorse && animationState.name != "shoot")
            {
                continue;
            }
            if (first)
            {
                animationState.speed = -1f;
                shootSpeed = -1;
                Invoke("zoomin", 1f);
                Invoke("generalfalse", 0.5f);
                first = false;
                playIdleNow = true;
            }
        }
    }

    /// <summary>
    /// Ends a shot by clearing general and ShootAnim and re-arming invers, so the next T press or
    /// tap starts a new shot instead of releasing.
    /// </summary>
    public virtual void generalfalse()
    {
        general = false;
        FireButton.playIdleNow = true;
        FireButton.ShootAnim = false;
        invers = true;
    }
		
    /// <summary>
    /// Hides the action camera (CGO, taken from Actioncam at Start). The GUI is restored unless the
    /// last aimed target is an enemy archer; an aim that hit nothing restores it too.
    /// </summary>
    public virtual void flyDeactive()
    {
        CGO.SetActive(false);
        if (FireButton.hit1.collider == null || FireButton.hit1.collider.tag != "EnemyArcher1")
        {
            GameController.isGUI = true;
            GameController.iscrossbars = false;
        }
        setHealthbar = true;
    }
		
    /// <summary>
    /// Drops sniper view for 2.5 s, but only if it was on. After ReverseAnimation, that gap runs
    /// from 1 s to 3.5 s.
    /// </summary>
    public virtual void zoomin()
    {
        if (GameController.isSnipper)
        {
            GameController.isSnipper = false;
            Invoke("zoomout", 2.5f);
        }
    }
		
    public virtual void zoomout()
    {
        if (!GameController.isSnipper)
        {
            GameController.isSnipper = true;
        }
    }
		
    /// <summary>
    /// Coroutine to run with StartCoroutine. After 1 s it sends the projectile back through
    /// GoBackToQuiver, resets currentArrow to 0 and returns every arrow to the pose recorded in
    /// Start.
    /// </summary>
    public virtual IEnumerator lastArrow()
    {
        yield return new WaitForSeconds(1f);
        this.projectileScript.GoBackToQuiver();
        currentArrow = 0;
        for (int i = 0; i < this.arrows.Length; i++)
        {
            this.arrows[i].transform.parent = quiver;
            this.arrows[i].transform.localPosition = this.arrowsQuiverPosition[i];
            this.arrows[i].transform.localEulerAngles = this.arrowsQuiverRotation[i];
        }
        yield break;
    }
		
    public virtual void Main()
    {
    }
}
