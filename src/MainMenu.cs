/*
 * Runs the main menu. Start stores MusicOn and SoundOn as "True" or "False", builds a normal and
 * an enlarged rectangle for each button from the screen size, shows a banner after 0.1 seconds and
 * hides an interstitial. Each OnGUI pass first calls HoverControl to pick which rectangle each
 * button uses. It then draws either the title with the play, rectMG, share and sound buttons, or a
 * quit dialog. Update turns the AudioSource on or off to match MusicOn, and Escape closes settings
 * or toggles the quit dialog.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour 
{
	public static bool isMenuAds=true;
	public static bool showinterstial=true; 
	public 	void Start ()
	{
		Invoke("adsCalling",0.1f);
		AudioListener.volume = 1; 
		// While the static Levels is true, OnGUI skips drawing the title and buttons.
		Levels = false;
		
	    // The play button sets timeScale to 0 before loading a scene, so it is set back to 1 here.
	    Time.timeScale = 1;
		if(isMenuAds)
		{
			isMenuAds=false;
		}
		
		// Any stored value other than "False", a missing key included, is rewritten as "True", so
		// music defaults to on.
		if(PlayerPrefs.GetString("MusicOn") == "False")
			{
				PlayerPrefs.SetString("MusicOn", "False");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("MusicOn", "True");
				PlayerPrefs.Save();
			}
			
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				PlayerPrefs.SetString("SoundOn", "False");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("SoundOn", "True");
				PlayerPrefs.Save();
			}
			
			print(PlayerPrefs.GetString("MusicOn"));
			
			// At 1280x720, rectYesNormal is placed at (384, 403.2) with size 102.4x89.6. Each
			// hover rectangle is larger and shifted up and to the left.
			rectYesNormal = new Rect(SW*0.3f,SH*0.56f,SW*0.08f,SW*0.07f);
			rectYesHover = new Rect(SW*0.29f,SH*0.54f,SW*0.1f,SW*0.09f);
			
			rectNoNormal =  new Rect(SW*0.6f,SH*0.56f,SW*0.08f,SW*0.07f);
			rectNoHover =   new Rect(SW*0.59f,SH*0.54f,SW*0.1f,SW*0.09f);
			
			// Play, rectMG and share widths come from SH, not SW, which keeps them at a 3:1 shape
			// on any aspect ratio.
			rectPlayNormal =  new Rect(SW*0.78f,SH*0.65f,SH*0.36f,SH*0.12f);
			rectPlayHover =  new Rect(SW*0.77f,SH*0.63f,SH*0.40f,SH*0.16f);
			
			rectMGNormal =  new Rect(SW*0.05f,SH*0.6f,SH*0.36f,SH*0.12f);
			rectMGHover =  new Rect(SW*0.04f,SH*0.58f,SH*0.40f,SH*0.16f);
			
			rectShareNormal =  new Rect(SW*0.05f,SH*0.76f,SH*0.36f,SH*0.12f);
			rectShareHover =  new Rect(SW*0.04f,SH*0.72f,SH*0.40f,SH*0.16f);
			
			rectSoundNormal =  new Rect(SW*0.9f,SH*0.02f,SH*0.1f,SH*0.1f);
			rectSoundHover =  new Rect(SW*0.89f,SH*0.01f,SH*0.14f,SH*0.14f);
		// The interstitial is hidden at once and again one second later.
		Invoke("hide_intestital",1);
		hide_intestital();
	}
	public void adsCalling()
	{
		AdsManager.SharedObject().ShowBanner ();
	}
	public void hide_intestital()
	{
		AdsManager.SharedObject().HideAdmobInterstitial ();
	}
	
	
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape closes settings first. Only when settings are closed does it open or close
			// the quit dialog.
			if (isSetting)
				isSetting = false;
			else
				isQuit = !isQuit;
		}
		
		// Only these two exact strings change the AudioSource. Any other value leaves it as it is.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.enabled  = true;
		}
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			audio.enabled  = false;
		}
	
	}
	
	public void HoverControl()
	{
		// Mouse y counts up from the bottom and GUI rectangles count down from the top. At a
		// height of 720, mouse y 100 becomes 620.
		Vector2 hoverPoint=new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y);
		// A button grows only while a touch is down over it. It shrinks back only when there are
		// no touches, so a touch elsewhere keeps its current size.
		if(rectPlay.Contains(hoverPoint) && Input.touchCount>0)
		{
			rectPlay=rectPlayHover;
		}else if(Input.touchCount<=0)
		{
			rectPlay=rectPlayNormal;
		}
		if(rectMG.Contains(hoverPoint) && Input.touchCount>0)
		{
			rectMG=rectMGHover;
		}else if(Input.touchCount<=0)
		{
			rectMG=rectMGNormal;
		}
		
		if(rectShare.Contains(hoverPoint) && Input.touchCount>0)
		{
			rectShare=rectShareHover;
		}else if(Input.touchCount<=0)
		{
			rectShare=rectShareNormal;
		}
		if(rectSound.Contains(hoverPoint) && Input.touchCount>0)
		{
			rectSound=rectSoundHover;
		}else if(Input.touchCount<=0)
		{
			rectSound=rectSoundNormal;
		}
		
		if(rectYes.Contains(hoverPoint) && Input.touchCount>0)
		{
			rectYes=rectYesHover;
		}else if(Input.touchCount<=0)
		{
			rectYes=rectYesNormal;
		}
		if(rectNo.Contains(hoverPoint) && Input.touchCount>0)
		{
			rectNo=rectNoHover;
		}else if(Input.touchCount<=0)
		{
			rectNo=rectNoNormal;
		}
	}
    #region OnGui
	public 	void OnGUI()
	{
		GUI.skin=mySkin;
		// The rectangles are swapped before the buttons are drawn, so each button uses this
		// frame's size.
		HoverControl();
		
		if(!isQuit)
		{
			if(!Levels)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.16f,Screen.width*0.45f,Screen.height*0.4f),texTitle);
				if (!isSetting)
				{
					if (GUI.Button(rectPlay,"",mySkin.customStyles[1]))
					{
						if(PlayerPrefs.GetString("MusicOn") == "True")
						{
							audio.PlayOneShot(buttonClick,2f);
						}
						
						// The indicator coroutine starts first. Then time is frozen and scene
						// index 2 is loaded.
						StartCoroutine(Load());
						Time.timeScale = 0f;
						Application.LoadLevel(2);
						
					}
				if (GUI.Button(rectMG,"",mySkin.customStyles[3]))
				{
					if(PlayerPrefs.GetString("MusicOn") == "True")
					{
						audio.PlayOneShot(buttonClick,2f);
					}
					// The link is not opened when running in the Windows editor.
					if (Application.platform != RuntimePlatform.WindowsEditor)
					{
						Application.OpenURL("https://play.google.com/store/apps/developer?id=Dordaza+Games");
					} 
				}
					if (GUI.Button(rectShare,"",mySkin.customStyles[4]))
					{
						
					if(PlayerPrefs.GetString("MusicOn") == "True")
					{
						audio.PlayOneShot(buttonClick,2f);
					}
					SocialNetworks.ShareURL("Archer Animal Hunting", "https://play.google.com/store/apps/details?id=com.dordaza.archer.deer.hunt");
				}
			 
					// The sound button shows the "on" style only when both flags are "True".
					// Pressing it sets both flags to "False".
					if(PlayerPrefs.GetString("MusicOn") == "True" && PlayerPrefs.GetString("SoundOn") == "True")
					{
						if (GUI.Button(rectSound,"",mySkin.customStyles[2]))
						{
							PlayerPrefs.SetString("MusicOn", "False");
							PlayerPrefs.Save();
							
							PlayerPrefs.SetString("SoundOn", "False");
							PlayerPrefs.Save();
							audio.PlayOneShot(buttonClick,2f);
						}
					}
					else
					{
						if (GUI.Button(rectSound,"",mySkin.customStyles[11]))
						{
							
							// The AudioSource is enabled before the click is played so that the
							// click can be heard. Both flags are then set to "True".
							audio.enabled = true;
							PlayerPrefs.SetString("MusicOn", "True");
							PlayerPrefs.Save();
							
							PlayerPrefs.SetString("SoundOn", "True");
							PlayerPrefs.Save();
							audio.PlayOneShot(buttonClick,2f);
						}
					}
				}
				}
				
			}
			
		else
		{
			// The quit dialog's height is taken from the screen width, like the Yes and No
			// buttons.
			GUI.DrawTexture(new Rect(Screen.width*0.17f,Screen.height*0.12f,Screen.width*0.655f,Screen.width*0.42f),texQuit);
			if (GUI.Button(rectYes,"",mySkin.customStyles[8]))
			{
				Application.Quit();
			}
			if (GUI.Button(rectNo,"",mySkin.customStyles[9]))
			{
				isQuit=false;
			}
		}
		
	}
    #endregion
	public static bool Levels;
	
	#region LoadResources
	/// <summary>
	/// Each texture is loaded by its resource name, and the field is null when no such texture
	/// exists.
	/// </summary>
	public void LoadMyResources()
	{
		playBtn = Resources.Load("Play", typeof(Texture)) as Texture;
            musicOnText=Resources.Load("Music_On_Btn", typeof(Texture)) as Texture;

			musicOffText=Resources.Load("Music_Off_Btn", typeof(Texture)) as Texture;
		
			texShare=Resources.Load("Share_Btn", typeof(Texture)) as Texture;
			texApp=Resources.Load("more_apps_btn", typeof(Texture)) as Texture;
			
			
			texSoundOn=Resources.Load("Sound_On_Btn", typeof(Texture)) as Texture;
			texSoundOff=Resources.Load("Sound_Off_Btn", typeof(Texture)) as Texture;	
			
			texTryMe = Resources.Load("texTryMe", typeof(Texture)) as Texture;
			
			texDialogue=Resources.Load("Dialogue", typeof(Texture)) as Texture;
			
			texCancel=Resources.Load("cancel", typeof(Texture)) as Texture;
			texHelp=Resources.Load("texHelp", typeof(Texture)) as Texture;
	}
	#endregion
	
	#region Variables
	
	public GUISkin mySkin;
	Texture playBtn;
	public Texture levelwindow;
	
	public Texture musicOnText;
	public Texture musicOffText;
	
	public Texture texShare;
	public Texture texApp;
	public Texture texSoundOn;
	public Texture texSoundOff;
	
	public Texture texTitle;
	public Texture texQuit;
	public Texture texTryMe;
	bool isQuit;
	bool istexTryMe=true;
		

	public Texture texDialogue;
	public Texture texCancel;
	
	public Texture texHelp;
	public Texture menu_bg;
	public Texture BG;
	

	public Rect rectYes;
	public Rect rectYesHover;
	public Rect rectYesNormal;
	
	public Rect rectNo;
	public Rect rectNoHover;
	public Rect rectNoNormal;
	
	public Rect rectPlay;
	public Rect rectPlayHover;
	public Rect rectPlayNormal;
	
	public Rect rectMG;
	public Rect rectMGHover;
	public Rect rectMGNormal;
	
	public Rect rectShare;
	public Rect rectShareHover;
	public Rect rectShareNormal;
	
	public Rect rectSound;
	public Rect rectSoundHover;
	public Rect rectSoundNormal;
	
	
	public bool isSetting;
	public bool isHelp;
	
	
	/// <summary>
	/// Both values are captured when the component is created, so the rectangles are not rebuilt if
	/// the screen size changes.
	/// </summary>
	float SW=Screen.width;
	float SH=Screen.height;
	
	public AudioClip buttonClick;
	#endregion
	
	/// <summary>
	/// Starts the large platform activity indicator, then yields a zero-second wait.
	/// </summary>
	public IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);
	}
}
