/*
 * Makes an animal flee from the player. Each frame CheckStatus finds the Player-tagged object and
 * measures the distance to it. Under scaredDistance, or while FireButton.stagExcited is set, the
 * patrol turns off and RunAway moves forward at runSpeed with "run". Beyond awareDistance the
 * patrol resumes and idle plays "walk". Between the two distances the last status is kept, so with
 * 4 and 8 an animal scared at 3 keeps running until it is past 8.
 */
using System;
using UnityEngine;

enum AIStatus
{
	idle, Scared,
}
[System.Serializable]
public class moveaway:MonoBehaviour
{
    public bool distLimit;
	public  PatrolBehaviorAHH patrolB;
	public  Animation modelAnimation;
    public  float awareDistance = 8f;
    public  float scaredDistance = 4f;
    [System.NonSerialized]
    public static Transform player;
    public  float currentDist;
    public  float dist;
    public  float dist1;
    public  float dist2;
    public  float dist3;
    public  float dist4;
    public  float dist5;
    public  float runSpeed = 50;
	private  AIStatus status;
    public  CharacterController controller;
    private Vector3 moveDirection = Vector3.forward;

    public virtual void  Awake()
	{
		controller = GetComponent<CharacterController>();
	}

    public virtual void  Update()
	{
		CheckStatus();
		
		switch (status)
		{
			case AIStatus.idle: 
				idle();
				break;
			
			
			case AIStatus.Scared: 
				RunAway();
				break;
			}
		
		
	}

    public virtual void  OnTriggerEnter(Collider other)
	{
	}

    public virtual void  idle()
	{
		animation.Stop("run");
		animation.Play("walk");
	}

    public virtual void  RunAway()
	{
		moveDirection = Vector3.forward;
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= runSpeed;
		controller.SimpleMove(moveDirection);
		animation.Stop("idle1");
		animation.Stop("walk");
		animation.Play("run");
	}

    public virtual void  CheckStatus()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		dist = (player.position - transform.position).magnitude;
		
		// distLimit allows one turn per scare: the animal takes the player's yaw, so it runs the
		// way the player faces.
		if (dist < scaredDistance || FireButton.stagExcited)
		{
			if (distLimit)
			{
				float eY = player.transform.eulerAngles.y;
				Vector3 thisEA = transform.eulerAngles;
				thisEA.y = eY;
				transform.eulerAngles = thisEA;
				distLimit = false;
			}
			patrolB.enabled = false;
			status = AIStatus.Scared;
		}
		else if (dist <= awareDistance)
		{
		}
		else 
		{
			// Re-arms the one-time turn for the next scare.
			distLimit = true;
			patrolB.enabled = true;
			status = AIStatus.idle;
		}
	}
	public virtual void Main () {}
}
