/*
 * A component with no behaviour; it only has an empty Main method.
 */
using System;
using UnityEngine;

[System.Serializable]
public class trailControl:MonoBehaviour
{

    public virtual void Main () {
	}
}
