using System;
using UnityEngine;

/// <summary>
/// Holds the bow string to the drawing hand: while not disabled it follows target, and while
/// disabled it rests at its starting local position.
/// </summary>
[System.Serializable]
public class stickTo:MonoBehaviour
{
    public  Transform target;
    public  bool disabled = true;
    Vector3 restLocalPosition;

    public virtual void Start()
	{
		restLocalPosition = transform.localPosition;
	}

    public virtual void  Update()
	{
		if (disabled)
			transform.localPosition = restLocalPosition;
		else
			transform.position = target.position;
	}
	public virtual void Main () {}
}
