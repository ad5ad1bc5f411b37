using System;
using UnityEngine;

/// <summary>
/// The arrow's script. Start keeps the quiver the arrow sits in and its pose there, and
/// GoBackToQuiver puts the arrow back in that pose.
/// </summary>
[System.Serializable]
public class projectile:MonoBehaviour
{
    Transform quiver;
    Vector3 quiverLocalPosition;
    Quaternion quiverLocalRotation;

    public virtual void Start()
	{
		quiver = transform.parent;
		quiverLocalPosition = transform.localPosition;
		quiverLocalRotation = transform.localRotation;
	}

    public virtual void  GoBackToQuiver()
	{
		transform.parent = quiver;
		transform.localPosition = quiverLocalPosition;
		transform.localRotation = quiverLocalRotation;
	}
	public virtual void Main () {}
}
