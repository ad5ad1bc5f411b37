/*
 * Turns the object about the world Y axis from rotateJoystick's x value and pitches cameraPivot
 * from its y value.
 */
using UnityEngine;
public class HorizontalMovementScript : MonoBehaviour
{
public Joystick moveJoystick;
public Joystick rotateJoystick;
public Vector2 rotationSpeed = new Vector2(50.0f, 25.0f);
private Transform thisTransform;
public Transform cameraPivot;

void Start ()
{
thisTransform = transform;
}

void Update ()
{
Vector2 absoluteRotation = rotateJoystick.position;
absoluteRotation.x *= rotationSpeed.x;
absoluteRotation.y *= rotationSpeed.y;
// At full x deflection the object turns 50 degrees per second.
absoluteRotation *= Time.deltaTime;
thisTransform.Rotate(0, absoluteRotation.x, 0,Space.World);
cameraPivot.Rotate(-absoluteRotation.y, 0, 0);
}
}
