using System;
using UnityEngine;

public partial class FireButton
{
    /// <summary>
    /// Judges each released arrow once: the release sets "General" to "true", and it is set back
    /// here first. The animal that the aim ray hit1 met is told by its tag. A stag, boar or wolf
    /// dies at once; a bear, elephant or lion is marked "Death" and manyHits counts its hits. Every
    /// hit sets "practice", which GameController counts. A miss does nothing.
    /// </summary>
    public virtual void checkHit()
    {
        if (PlayerPrefs.GetString("General") != "true")
            return;
        PlayerPrefs.SetString("General", "false");
        PlayerPrefs.Save();
        if (FireButton.hit1.collider == null)
            return;
        switch (FireButton.hit1.collider.tag)
        {
            case "enemy": this.killAnimal(this.DeerDeathSound); break;
            case "enemy1": this.killAnimal(this.BoarDeathSound); break;
            case "enemy2": this.killAnimal(this.WolfDeathSound); break;
            case "enemy3": PlayerPrefs.SetString("Bear", "Death"); break;
            case "enemy4": PlayerPrefs.SetString("Elephant", "Death"); break;
            case "enemy5": PlayerPrefs.SetString("Lion", "Death"); break;
            default: return;
        }
        PlayerPrefs.SetString("practice", "yes");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A one-hit animal dies as manyHits' death branch does it: sound, blood at the hit point, the
    /// death clip held on its last frame, and the animal destroyed after 3 s.
    /// </summary>
    private void killAnimal(AudioClip deathSound)
    {
        GameObject animal = FireButton.hit1.collider.gameObject;
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            AudioSource.PlayClipAtPoint(deathSound, animal.transform.position, 10.0f);
        }
        this.bloodEffectStag = (GameObject)UnityEngine.Object.Instantiate(this.prefebBlood, FireButton.hit1.point, this.transform.rotation);
        UnityEngine.Object.Destroy(this.bloodEffectStag, 3);
        animal.animation["death"].layer = 104;
        animal.animation["death"].speed = 0.7f;
        animal.animation["death"].wrapMode = WrapMode.ClampForever;
        animal.animation.CrossFade("death", 0.2f, PlayMode.StopAll);
        UnityEngine.Object.Destroy(animal, 3);
    }
}
