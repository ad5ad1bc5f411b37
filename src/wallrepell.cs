/*
 * Logs each collider entering this trigger and moves it 0.002 units back along its own z axis.
 */
using System;
using UnityEngine;

[System.Serializable]
public class wallrepell:MonoBehaviour
{


    public virtual void Start()
	{
	}
    public virtual void Update()
	{
	} 

    public virtual void  OnTriggerEnter(Collider other)
	{
		print("wall Trigger.......");
		other.gameObject.transform.Translate(0,0,-0.002f);
	}
	public virtual void Main () {}
}
