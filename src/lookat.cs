/*
 * Turns this object to face FirstPoint, then SecondPoint from 3 s and ThirdPoint from 5 s, using
 * flags switched by Invoke timers. Once it faces ThirdPoint, every frame also sets game speed to
 * 0.7.
 */
using System;
using UnityEngine;

[System.Serializable]
public class lookat:MonoBehaviour
{
    public  GameObject FirstPoint;
    public  GameObject SecondPoint;
    public  GameObject ThirdPoint;
    public  bool isPoint1;
    public  bool isPoint2;
    public  bool isPoint3;
    public virtual void Start()
	{
		isPoint1 = true;
		isPoint2 = false;
		isPoint3 = false;
		// Start and both callbacks leave exactly one flag true, so the order of the checks in
		// Update does not change the result.
		Invoke("enemy5",5.0f);
		Invoke("enemy3",3.0f);
	}

    public virtual void  Update()
	{
		if (isPoint2)
		{
			transform.LookAt(SecondPoint.transform);
		}
		if (isPoint3)
		{
			transform.LookAt(ThirdPoint.transform);
			Time.timeScale = 0.7f;
		}
		if (isPoint1)
		{
			transform.LookAt(FirstPoint.transform);
		}
	}

    public virtual void  enemy3()
	{
		isPoint1 = false;
		isPoint2 = true;
		isPoint3 = false;
	}

    public virtual void  enemy5()
	{
		isPoint1 = false;
		isPoint2 = false;
		isPoint3 = true;
	}
	public virtual void Main () {}
}
