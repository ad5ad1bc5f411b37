/*
 * Runs two endless Invoke loops. The audio goes off 2.5 s in and back on 5 s later, repeating
 * every 7.5 s, while the animation swaps between idle1 and hornAttack1 every 4 s.
 */
using System;
using UnityEngine;

[System.Serializable]
public class stagi:MonoBehaviour
{


    public virtual void Start()
	{
		Invoke("animalSoundSet",2.5f);
		animation.CrossFade("idle1",0.02f,PlayMode.StopAll);
		Invoke("anim" ,4f);
	}

    public virtual void  animalSoundSet()
	{
		audio.enabled = false;
		Invoke("animalSoundSet1",5);
	}

    public virtual void  animalSoundSet1()
	{
		audio.enabled = true;
		Invoke("animalSoundSet",2.5f);
	}

    public virtual void  anim()
	{
		animation.CrossFade("hornAttack1",0.02f,PlayMode.StopAll);
		Invoke("anim2",4.0f);
	}

    public virtual void  anim2()
	{
		animation.CrossFade("idle1",0.02f,PlayMode.StopAll);
		Invoke("anim" ,4.0f);
	}
	public virtual void Main () {}
}
