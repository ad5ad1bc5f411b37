/*
 * Polls three PlayerPrefs strings each frame. When "Bear", "Elephant" or "Lion" reads "Death",
 * that counts as one hit on the animal in FireButton.hit1: the flag is reset, a sound and blood
 * play, the animal's patrol and chase components stop and getHit plays. Its hit count then drops
 * in FireButton.health. A survivor is set chasing by getHitSetting 0.7 s later, and an animal at
 * zero plays death and is destroyed after 3 s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class manyHits : MonoBehaviour
{
    /// <summary>
    /// Raised by each hit and cleared by a kill or by getHitSetting; a pending getHitSetting acts
    /// only while it is true.
    /// </summary>
    public bool isHitOne;
    [System.NonSerialized]
    public static int ele1;
    [System.NonSerialized]
    public static int ele2;
    [System.NonSerialized]
    public static int ele3;
    public  GameObject prefebBlood;
    public  GameObject bloodEffectStag;
    public  AudioClip BearDeathSound;
    public  AudioClip ElephantDeathSound;
    public  AudioClip LionDeathSound;
    // Hits left for each bear and lion struck so far in this scene.
    Dictionary<GameObject, int> hitsLeft = new Dictionary<GameObject, int>();
    // The animal of the last hit, which getHitSetting switches to chase.
    GameObject hitAnimal;


    public virtual void Start()
	{
		isHitOne = false;
		ele1 =3;
		ele2 =3;
		ele3 =3;
	}

    public virtual void  Update()
	{
		// The string is rewritten to "Alive" and saved at once, so one "Death" value counts as a
		// single hit even though Update checks it every frame.
		if (PlayerPrefs.GetString("Bear") == "Death")
		{
			PlayerPrefs.SetString("Bear","Alive");
			PlayerPrefs.Save();
			GameController.isGUI = true;
			GameController.iscrossbars = false;
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				// Sound, blood and every component change below use FireButton.hit1, so it must
				// hold the struck animal when the flag is set.
				AudioSource.PlayClipAtPoint(BearDeathSound,FireButton.hit1.collider.gameObject.transform.position,10.0f);
			}
			bloodEffectStag = (GameObject)UnityEngine.Object.Instantiate(prefebBlood,FireButton.hit1.point,transform.rotation);
			UnityEngine.Object.Destroy(bloodEffectStag,3);
			isHitOne = true;
			// The struck animal needs all four of healthbar, PatrolBehaviorAHH, wolfAI and
			// PatrolToplayer, since each is fetched and used without a check.
			FireButton.hit1.collider.gameObject.GetComponent<healthbar>().enabled = true;
			FireButton.hit1.collider.gameObject.GetComponent<PatrolBehaviorAHH>().enabled = false;
			FireButton.hit1.collider.gameObject.GetComponent<wolfAI>().enabled = false;
			FireButton.hit1.collider.gameObject.GetComponent<PatrolToplayer>().enabled = false;
			// getHit starts even on a killing hit; the death CrossFade below, with
			// PlayMode.StopAll, replaces it in the same frame.
			FireButton.hit1.collider.gameObject.animation.CrossFade("getHit",0.2f,PlayMode.StopAll);
			// Each bear keeps its own count in hitsLeft, from 2: 2 -> 1 plays getHit, 1 -> 0
			// plays death.
			FireButton.health = hitsLeft.ContainsKey(FireButton.hit1.collider.gameObject) ? hitsLeft[FireButton.hit1.collider.gameObject] : 2;
			// FireButton.health is a shared static, so it only holds the count of the animal hit
			// last.
			FireButton.health--;
			hitsLeft[FireButton.hit1.collider.gameObject] = FireButton.health;
			isHitOne = true;
			hitAnimal = FireButton.hit1.collider.gameObject;
			// Only scheduled while the animal survives, and a killing hit clears isHitOne so that
			// one still pending does nothing: wolfAI and PatrolToplayer are not turned back on.
			if (FireButton.health!=0)Invoke("getHitSetting",0.7f);
			if (FireButton.health==0)
			{
				isHitOne = false;
				// Layer 104 and ClampForever keep the death pose over other clips, holding its
				// last frame until Destroy removes the object 3 s later.
				FireButton.hit1.collider.gameObject.animation["death"].layer = 104;
				FireButton.hit1.collider.gameObject.animation["death"].speed = 0.7f;
				FireButton.hit1.collider.gameObject.animation["death"].wrapMode = WrapMode.ClampForever;
				FireButton.hit1.collider.gameObject.animation.CrossFade("death",0.2f,PlayMode.StopAll);
				UnityEngine.Object.Destroy(FireButton.hit1.collider.gameObject,3);
				FireButton.health=2;
			}
			// Each hit sets normal game speed, undoing a slowdown such as the 0.7 set by lookat.
			Time.timeScale = 1;
		}
		if (PlayerPrefs.GetString("Elephant") == "Death")
		{
			PlayerPrefs.SetString("Elephant","Alive");
			PlayerPrefs.Save();
			GameController.isGUI = true;
			GameController.iscrossbars = false;
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				AudioSource.PlayClipAtPoint(ElephantDeathSound,FireButton.hit1.collider.gameObject.transform.position,10.0f);
			}
			bloodEffectStag = (GameObject)UnityEngine.Object.Instantiate(prefebBlood,FireButton.hit1.point,transform.rotation);
			UnityEngine.Object.Destroy(bloodEffectStag,3);
			isHitOne = true;
			FireButton.hit1.collider.gameObject.GetComponent<healthbar>().enabled = true;
			FireButton.hit1.collider.gameObject.GetComponent<PatrolBehaviorAHH>().enabled = false;
			FireButton.hit1.collider.gameObject.GetComponent<wolfAI>().enabled = false;
			FireButton.hit1.collider.gameObject.GetComponent<PatrolToplayer>().enabled = false;
			FireButton.hit1.collider.gameObject.animation.CrossFade("getHit",0.2f,PlayMode.StopAll);
			// Elephants are told apart only by clone name. For example, ELEPHANT2(Clone) goes from
			// 3 to 2 on its first hit and dies on its third. Any other name leaves
			// FireButton.health at its last value.
			if (FireButton.hit1.collider.gameObject.name == "ELEPHANT1(Clone)")
			{
				ele1--;
				FireButton.health = ele1;
			}
			else if (FireButton.hit1.collider.gameObject.name == "ELEPHANT2(Clone)")
			{
				ele2--;
				FireButton.health = ele2;
			}
			else if (FireButton.hit1.collider.gameObject.name == "ELEPHANT3(Clone)")
			{
				ele3--;
				FireButton.health = ele3;
			}
			isHitOne = true;
			hitAnimal = FireButton.hit1.collider.gameObject;
			if (FireButton.health!=0)Invoke("getHitSetting",0.7f);
			if (FireButton.health==0)
			{
				isHitOne = false;
				FireButton.hit1.collider.gameObject.animation["death"].layer = 104;
				FireButton.hit1.collider.gameObject.animation["death"].speed = 0.7f;
				FireButton.hit1.collider.gameObject.animation["death"].wrapMode = WrapMode.ClampForever;
				FireButton.hit1.collider.gameObject.animation.CrossFade("death",0.2f,PlayMode.StopAll);
				// Unlike the bear and lion branches, health is not reset here.
				UnityEngine.Object.Destroy(FireButton.hit1.collider.gameObject,3);
			}
			Time.timeScale = 1;
		}
		if (PlayerPrefs.GetString("Lion") == "Death")
		{
			PlayerPrefs.SetString("Lion","Alive");
			PlayerPrefs.Save();
			GameController.isGUI = true;
			GameController.iscrossbars = false;
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				AudioSource.PlayClipAtPoint(LionDeathSound,FireButton.hit1.collider.gameObject.transform.position,10.0f);
			}
			bloodEffectStag = (GameObject)UnityEngine.Object.Instantiate(prefebBlood,FireButton.hit1.point,transform.rotation);
			UnityEngine.Object.Destroy(bloodEffectStag,3);
			isHitOne = true;
			FireButton.hit1.collider.gameObject.GetComponent<healthbar>().enabled = true;
			FireButton.hit1.collider.gameObject.GetComponent<PatrolBehaviorAHH>().enabled = false;
			FireButton.hit1.collider.gameObject.GetComponent<wolfAI>().enabled = false;
			FireButton.hit1.collider.gameObject.GetComponent<PatrolToplayer>().enabled = false;
			FireButton.hit1.collider.gameObject.animation.CrossFade("getHit",0.2f,PlayMode.StopAll);
			// Each lion keeps its own count in hitsLeft, from 3.
			FireButton.health = hitsLeft.ContainsKey(FireButton.hit1.collider.gameObject) ? hitsLeft[FireButton.hit1.collider.gameObject] : 3;
			FireButton.health--;
			hitsLeft[FireButton.hit1.collider.gameObject] = FireButton.health;
			isHitOne = true;
			hitAnimal = FireButton.hit1.collider.gameObject;
			if (FireButton.health!=0)Invoke("getHitSetting",0.7f);
			if (FireButton.health==0)
			{
				isHitOne = false;
				FireButton.hit1.collider.gameObject.animation["death"].layer = 104;
				FireButton.hit1.collider.gameObject.animation["death"].speed = 0.7f;
				FireButton.hit1.collider.gameObject.animation["death"].wrapMode = WrapMode.ClampForever;
				FireButton.hit1.collider.gameObject.animation.CrossFade("death",0.2f,PlayMode.StopAll);
				UnityEngine.Object.Destroy(FireButton.hit1.collider.gameObject,3);
				FireButton.health=3;
			}
			Time.timeScale = 1;
		}
	}

    /// <summary>
    /// Runs 0.7 s after a survivable hit. The hit animal leaves its patrol and switches to wolfAI and
    /// PatrolToplayer, wherever the aim has moved since. isHitOne limits this to once per hit.
    /// </summary>
    public virtual void  getHitSetting()
	{
		// Two hits within 0.7 s schedule two calls. The first switches the last-hit animal and
		// clears the flag, so the second does nothing.
		if (isHitOne)
		{
			hitAnimal.GetComponent<PatrolBehaviorAHH>().enabled = false;
			hitAnimal.GetComponent<wolfAI>().enabled = true;
			hitAnimal.GetComponent<PatrolToplayer>().enabled = true;
			isHitOne = false;
		}
	}
	public virtual void Main () {}
}
