/*
 * Draws a 400 by 400 scroll view at the screen's top left over an 800-high content area. Four
 * 100-square image buttons are stacked in its top half, and their clicks are not acted on.
 */
using System;
using UnityEngine;

[System.Serializable]
public class scrollview:MonoBehaviour
{
    public	Vector2 scrollPosition = Vector2.zero;
    public Texture image1;
    public Texture image2;
    public Texture image3;
    public Texture image4;

  public virtual void Start()
	{
	}

    public virtual void  Update()
	{
	}

    public virtual void  OnGUI()
	{
		scrollPosition = GUI.BeginScrollView(new Rect(0.0f,0.0f,400.0f,400.0f),scrollPosition,new Rect(0.0f,0.0f,400.0f,800.0f));
		GUI.Button(new Rect(0.0f,0.0f,100.0f,100.0f),image1);
		GUI.Button(new Rect(0.0f,100.0f,100.0f,100.0f),image2);
		GUI.Button(new Rect(0.0f,200.0f,100.0f,100.0f),image3);
		GUI.Button(new Rect(0.0f,300.0f,100.0f,100.0f),image4);
		GUI.EndScrollView();
	}
	public virtual void Main () {}
}
