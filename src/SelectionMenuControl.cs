/*
 * Runs a six-animal selection menu with Unity's immediate-mode GUI. The static count, kept between
 * 1 and 6 by the arrow buttons, decides which animal model is active, which caption style is drawn
 * and whether the play button or a lock image appears. The lock state comes from LEVEL2 to LEVEL6
 * in PlayerPrefs. Start normalizes the music and sound preferences, shows the first animal and
 * precomputes normal and enlarged button rectangles from the screen size. Each OnGUI pass first
 * lets HoverControl pick between those rectangles and then draws the buttons; the arrows change
 * count and call animationPlay to swap models, the play button loads scene 3, and Update pauses or
 * resumes the audio listener according to MusicOn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SelectionMenuControl : MonoBehaviour
{
    /// <summary>
    /// The six animal models; animationPlay keeps one of them active for each count from 1 to 6.
    /// </summary>
    public GameObject Stag;
    public GameObject Boar;
    public GameObject Wolf;
    public GameObject Elephant;
    public GameObject Bear;
    public GameObject Lion;
    public Texture targetTex;
    public bool check;
    public AudioClip buttonClick;
    /// <summary>
    /// Supplies customStyles 15 to 24: right arrow, left arrow, play button, lock image and the six
    /// captions.
    /// </summary>
    public GUISkin skin;
    [NonSerialized]
    public static int count;
    /// <summary>
    /// The rectangle actually drawn for play; HoverControl copies either rectPlayHover or
    /// rectPlayNormal into it, and rectLeft and rectRight work the same way.
    /// </summary>
    public Rect rectPlay;
    public Rect rectPlayHover;
    public Rect rectPlayNormal;
    public Rect rectLeft;
    public Rect rectLeftHover;
    public Rect rectLeftNormal;
    public Rect rectRight;
    public Rect rectRightHover;
    public Rect rectRightNormal;
    public virtual void Start()
    {
        // Both keys are reset to "false" each time the menu starts.
        PlayerPrefs.SetString("LEV", "false");
        PlayerPrefs.SetString("LED", "false");
        PlayerPrefs.Save();
        AudioListener.volume = 1F;
        // Normalizes the key: only an exact "False" stays off, and any other value, including a
        // missing key, is stored as "True", so later checks see one of the two values.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }

        // Same normalization for SoundOn, which nothing else in this class reads.
        if (PlayerPrefs.GetString("SoundOn") == "False")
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
        // The menu always opens on the first animal, matching the Stag activated below.
        count = 1;
        // Time.timeScale persists across scene loads, so it is restored to normal speed here.
        Time.timeScale = 1F;
        Stag.SetActive(true);
        check = true;
        // Plays the idle1 clip through the legacy Animation component and stops any other clips;
        // animationPlay later only toggles objects and does not restart clips.
        Stag.animation.Play("idle1", PlayMode.StopAll);
        // Rectangles are fractions of the screen, computed once, so a later resolution change is
        // not picked up. On 1280x720, rectPlayNormal is (512, 432, 192, 180) and rectPlayHover is
        // about (492.8, 417.6, 243.2, 208.8), a larger button.
        rectPlayNormal = new Rect(Screen.width * 0.4F, Screen.height * 0.6F, Screen.width * 0.15F, Screen.height * 0.25F);
        rectPlayHover = new Rect(Screen.width * 0.385F, Screen.height * 0.58F, Screen.width * 0.19F, Screen.height * 0.29F);
        // Each arrow's hover rectangle extends its normal one by 2 percent of the screen on every
        // side; for example, the left arrow's x range of 0.05 to 0.15 becomes 0.03 to 0.17.
        rectLeftNormal = new Rect(Screen.width * 0.05F, Screen.height * 0.45F, Screen.width * 0.1F, Screen.height * 0.15F);
        rectLeftHover = new Rect(Screen.width * 0.03F, Screen.height * 0.43F, Screen.width * 0.14F, Screen.height * 0.19F);
        rectRightNormal = new Rect(Screen.width * 0.83F, Screen.height * 0.45F, Screen.width * 0.1F, Screen.height * 0.15F);
        rectRightHover = new Rect(Screen.width * 0.81F, Screen.height * 0.43F, Screen.width * 0.14F, Screen.height * 0.19F);
    }

    /// <summary>
    /// Enlarges a button while a touch is down and the pointer lies inside it, and restores all
    /// three normal sizes once no touches remain. While a touch is down outside a button, that
    /// button keeps whatever size it already had. Because the enlarged rectangle is the one tested
    /// on the next frame, a pointer near the edge stays inside the grown button.
    /// </summary>
    public virtual void HoverControl()
    {
        // Input.mousePosition has its origin at the bottom left while GUI rectangles use the top
        // left, so y is flipped; on a 720-pixel-high screen, mouse y 100 becomes GUI y 620.
        Vector2 point = new Vector2(Mathf.Floor(Input.mousePosition.x), Mathf.Floor(Screen.height - Input.mousePosition.y));
        if (rectPlay.Contains(point) && Input.touchCount > 0)
            rectPlay = rectPlayHover;
                else if (Input.touchCount <= 0)
            rectPlay = rectPlayNormal;
        if (rectLeft.Contains(point) && Input.touchCount > 0)
            rectLeft = rectLeftHover;
                else if (Input.touchCount <= 0)
            rectLeft = rectLeftNormal;
        if (rectRight.Contains(point) && Input.touchCount > 0)
            rectRight = rectRightHover;
                else if (Input.touchCount <= 0)
            rectRight = rectRightNormal;
    }

    /// <summary>
    /// Every frame, MusicOn pauses or resumes all audio through the listener; a value other than
    /// "True" or "False" leaves the pause state unchanged.
    /// </summary>
    public virtual void Update()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            AudioListener.pause = false;
        }

        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// Calls HoverControl first so the buttons use this frame's sizes. The branch for count draws a
    /// caption whose style index is 18 plus the animal number, so count 3 uses style 21. Animal 1
    /// always gets the play button, while animals 2 to 6 get it only when their LEVELn key is
    /// "true" and otherwise show the lock image. A count outside 1 to 6, in either sign, draws no
    /// caption and no play button.
    /// </summary>
    public virtual void OnGUI()
    {
        HoverControl();
        if (count == 1 || count == -1)
        {
            // The return value is ignored, so this button only serves as an image.
            GUI.Button(new Rect(Screen.width * 0.41F, Screen.height * 0.89F, Screen.width * 0.15F, Screen.height * 0.1F), string.Empty, skin.customStyles[19]);
            if (GUI.Button(rectPlay, string.Empty, skin.customStyles[17]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    audio.PlayOneShot(buttonClick, 2F);
                // StartCoroutine runs Load up to its first yield at once, so the activity
                // indicator starts before scene 3 is requested.
                StartCoroutine(Load());
                Application.LoadLevel(3);
            }
        }
        else
        {
            if (count == 2 || count == -2)
            {
                GUI.Button(new Rect(Screen.width * 0.41F, Screen.height * 0.89F, Screen.width * 0.15F, Screen.height * 0.1F), string.Empty, skin.customStyles[20]);
                // An explicit "false" and any other value that is not "true", including a missing
                // key, show the same lock image and no play button.
                if (PlayerPrefs.GetString("LEVEL2") == "false")
                    GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                else
                {
                    if (PlayerPrefs.GetString("LEVEL2") == "true")
                    {
                        if (GUI.Button(rectPlay, string.Empty, skin.customStyles[17]))
                        {
                            if (PlayerPrefs.GetString("MusicOn") == "True")
                                audio.PlayOneShot(buttonClick, 2F);
                            StartCoroutine(Load());
                            Application.LoadLevel(3);
                        }
                    }
                    else
                        GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                }
            }
            else
            {
                if (count == 3 || count == -3)
                {
                    GUI.Button(new Rect(Screen.width * 0.41F, Screen.height * 0.89F, Screen.width * 0.15F, Screen.height * 0.1F), string.Empty, skin.customStyles[21]);
                    if (PlayerPrefs.GetString("LEVEL3") == "false")
                        GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                    else
                    {
                        if (PlayerPrefs.GetString("LEVEL3") == "true")
                        {
                            if (GUI.Button(rectPlay, string.Empty, skin.customStyles[17]))
                            {
                                if (PlayerPrefs.GetString("MusicOn") == "True")
                                    audio.PlayOneShot(buttonClick, 2F);
                                StartCoroutine(Load());
                                Application.LoadLevel(3);
                            }
                        }
                        else
                            GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                    }
                }
                else
                {
                    if (count == 4 || count == -4)
                    {
                        GUI.Button(new Rect(Screen.width * 0.41F, Screen.height * 0.89F, Screen.width * 0.15F, Screen.height * 0.1F), string.Empty, skin.customStyles[22]);
                        if (PlayerPrefs.GetString("LEVEL4") == "false")
                            GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                        else
                        {
                            if (PlayerPrefs.GetString("LEVEL4") == "true")
                            {
                                if (GUI.Button(rectPlay, string.Empty, skin.customStyles[17]))
                                {
                                    if (PlayerPrefs.GetString("MusicOn") == "True")
                                        audio.PlayOneShot(buttonClick, 2F);
                                    StartCoroutine(Load());
                                    Application.LoadLevel(3);
                                }
                            }
                            else
                                GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                        }
                    }
                    else
                    {
                        if (count == 5 || count == -5)
                        {
                            GUI.Button(new Rect(Screen.width * 0.41F, Screen.height * 0.89F, Screen.width * 0.15F, Screen.height * 0.1F), string.Empty, skin.customStyles[23]);
                            if (PlayerPrefs.GetString("LEVEL5") == "false")
                                GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                            else
                            {
                                if (PlayerPrefs.GetString("LEVEL5") == "true")
                                {
                                    if (GUI.Button(rectPlay, string.Empty, skin.customStyles[17]))
                                    {
                                        if (PlayerPrefs.GetString("MusicOn") == "True")
                                            audio.PlayOneShot(buttonClick, 2F);
                                        StartCoroutine(Load());
                                        Application.LoadLevel(3);
                                    }
                                }
                                else
                                    GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                            }
                        }
                        else
                        {
                            if (count == 6 || count == -6)
                            {
                                GUI.Button(new Rect(Screen.width * 0.41F, Screen.height * 0.89F, Screen.width * 0.15F, Screen.height * 0.1F), string.Empty, skin.customStyles[24]);
                                if (PlayerPrefs.GetString("LEVEL6") == "false")
                                    GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                                else
                                {
                                    if (PlayerPrefs.GetString("LEVEL6") == "true")
                                    {
                                        if (GUI.Button(rectPlay, string.Empty, skin.customStyles[17]))
                                        {
                                            if (PlayerPrefs.GetString("MusicOn") == "True")
                                                audio.PlayOneShot(buttonClick, 2F);
                                            StartCoroutine(Load());
                                            Application.LoadLevel(3);
                                        }
                                    }
                                    else
                                        GUI.Button(new Rect(Screen.width * 0.45F, Screen.height * 0.5F, Screen.width * 0.06F, Screen.height * 0.15F), string.Empty, skin.customStyles[18]);
                                }
                            }
                        }
                    }
                }
            }
        }

        // At the first animal the left arrow leaves the menu for scene 1 instead of decrementing,
        // so the arrows never move count below 1.
        if (GUI.Button(rectLeft, string.Empty, skin.customStyles[16]))
            if (count == 1)
            {
                Application.LoadLevel(1);
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    audio.PlayOneShot(buttonClick, 2F);
            }
            else
            {
                // From 4, for example, count becomes 3 and animationPlay switches the visible
                // model from Bear to Wolf.
                count = count - 1;
                animationPlay();
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    audio.PlayOneShot(buttonClick, 2F);
            }

        // The right arrow is hidden at 6, which keeps count from going above 6 through the arrows.
        if (count != 6)
        {
            if (GUI.Button(rectRight, string.Empty, skin.customStyles[15]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    audio.PlayOneShot(buttonClick, 2F);
                count = count + 1;
                animationPlay();
            }
        }
    }

    /// <summary>
    /// Deactivates five of the six models and activates the one mapped to count: 1 Stag, 2 Boar, 3
    /// Wolf, 4 Bear, 5 Elephant, 6 Lion. The order of the branches does not matter because the
    /// cases exclude each other, and any other count leaves the models unchanged. Every handled
    /// count also clears check.
    /// </summary>
    public virtual void animationPlay()
    {
        if (count == 1 || count == -1)
        {
            Lion.SetActive(false);
            Boar.SetActive(false);
            Bear.SetActive(false);
            Wolf.SetActive(false);
            Stag.SetActive(true);
            Elephant.SetActive(false);
            check = false;
        }
        else
        {
            if (count == 2 || count == -2)
            {
                Lion.SetActive(false);
                Boar.SetActive(true);
                Bear.SetActive(false);
                Wolf.SetActive(false);
                Stag.SetActive(false);
                Elephant.SetActive(false);
                check = false;
            }
            else
            {
                if (count == 3 || count == -3)
                {
                    Lion.SetActive(false);
                    Boar.SetActive(false);
                    Bear.SetActive(false);
                    Wolf.SetActive(true);
                    Stag.SetActive(false);
                    Elephant.SetActive(false);
                    check = false;
                }
                else
                {
                    if (count == 5 || count == -5)
                    {
                        Lion.SetActive(false);
                        Boar.SetActive(false);
                        Bear.SetActive(false);
                        Wolf.SetActive(false);
                        Stag.SetActive(false);
                        Elephant.SetActive(true);
                        check = false;
                    }
                    else
                    {
                        if (count == 4 || count == -4)
                        {
                            Lion.SetActive(false);
                            Boar.SetActive(false);
                            Bear.SetActive(true);
                            Wolf.SetActive(false);
                            Stag.SetActive(false);
                            Elephant.SetActive(false);
                            check = false;
                        }
                        else
                        {
                            if (count == 6 || count == -6)
                            {
                                Stag.SetActive(false);
                                Lion.SetActive(true);
                                Boar.SetActive(false);
                                Bear.SetActive(false);
                                Wolf.SetActive(false);
                                Elephant.SetActive(false);
                                check = false;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the Android large spinner style and starts the device activity indicator, then yields a
    /// zero-length wait so the method runs as a coroutine.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0F);
    }

    /// <summary>
    /// Stores LEVEL1 as "true"; OnGUI never reads LEVEL1, since the first animal is always
    /// playable.
    /// </summary>
    public virtual void Main()
    {
        PlayerPrefs.SetString("LEVEL1", "true");
        PlayerPrefs.Save();
    }
}
