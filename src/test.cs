/*
 * Shows a "play" button, 30% of the screen wide and tall at 20% from the top left, that loads
 * scene 1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class test:MonoBehaviour
{

    public virtual void Start()
	{
	}

    public virtual void  Update()
	{
	}

    public virtual void  OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.2f,Screen.width * 0.3f,Screen.height * 0.3f),"play"))
		{
			Application.LoadLevel(1);
		}
	}
	public virtual void Main () {}
}
