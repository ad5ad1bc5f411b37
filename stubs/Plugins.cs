// Stand-ins for the outside plug-ins: the ads manager and the pause screen's mediation receiver
// (they print each call; no ad is ever shown), the share plug-in (prints the share), and the mobile
// controls: a joystick read from touches on its GUITexture, and two control scripts that are only
// switched on and off.
using UnityEngine;

public class AdsManager
{
    static AdsManager shared;
    public static AdsManager SharedObject() => shared ??= new AdsManager();
    public void ShowBanner() => Engine.Print("ads: ShowBanner");
    public void HideBanner() => Engine.Print("ads: HideBanner");
    public void ShowAdmobInterstitial() => Engine.Print("ads: ShowAdmobInterstitial");
    public void HideAdmobInterstitial() => Engine.Print("ads: HideAdmobInterstitial");
    public void HideHeyzapInterstitial() => Engine.Print("ads: HideHeyzapInterstitial");
}

/// <summary>Receives the pause screen's callMediation message.</summary>
public class AdMediation : MonoBehaviour
{
    void callMediation(int placement) => Engine.Print("ads: callMediation " + placement);
}

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Engine.Print("share: " + title + " " + url);
}

/// <summary>Offset of a touch held inside the GUITexture's pixel inset from its centre, over half its size, clamped to -1..1.</summary>
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    public Vector2 position
    {
        get
        {
            if (!gameObject.activeInHierarchy) return Vector2.zero;
            Rect r = guiTexture.pixelInset;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 p = Input.GetTouch(i).position;
                if (!r.Contains(p)) continue;
                return new Vector2(Mathf.Clamp((p.x - r.x - r.width / 2) / (r.width / 2), -1, 1),
                                   Mathf.Clamp((p.y - r.y - r.height / 2) / (r.height / 2), -1, 1));
            }
            return Vector2.zero;
        }
    }
}

public class PlayerRelativeControl : MonoBehaviour { }

public class ZoomCamera : MonoBehaviour { }
