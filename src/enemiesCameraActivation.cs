/*
 * Plays a short intro cut and later switches the view once the enemies are gone. Start disables
 * the player controller and fire button. Three seconds later camera1 shows enemy1Camera, and two
 * seconds after that backToNormal restores the main camera, controls and fire button and enables
 * the second patrol script. Update watches this object's hierarchy for capsule colliders.
 */
using System;
using UnityEngine;

[Serializable]
public class enemiesCameraActivation : MonoBehaviour
{
    public GameObject enemy1Camera;
    public GameObject enemy2Camera;
    public GameObject enemy3Camera;
    public GameObject enemy4Camera;
    public GameObject enemy5Camera;
    public GameObject enemy6Camera;
    public GameObject fireButtonGO;
    public GameObject mainCamera;
    public PlayerRelativeControl controllerScript;
    public PatrolBehaviorNext2 patrolbehaviorNext2Script;
    public petrolbehaviornext3 patrolbehaviorNext3Script;
    public OnlyHorseRun horseRunScript;
    public GameObject sideCamera;
    public virtual void Start()
    {
        controllerScript.enabled = false;
        fireButtonGO.SetActive(false);
        Invoke("camera1", 3F);
    }

    public virtual void Update()
    {
        // GetComponentsInChildren includes this object but skips inactive children. The condition
        // stays true until DisableThisScript runs a second later, so these steps, including a new
        // Invoke, repeat on every frame until then.
        if ((gameObject.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0) && (gameObject.activeSelf))
        {
            print("all dead");
            patrolbehaviorNext3Script.enabled = true;
            horseRunScript.enabled = true;
            Invoke("DisableThisScript", 1F);
            sideCamera.SetActive(true);
            mainCamera.SetActive(false);
        }
    }

    public virtual void camera1()
    {
        mainCamera.SetActive(false);
        enemy1Camera.SetActive(true);
        FireButton.enableHorse = false;
        Invoke("backToNormal", 2F);
    }

    public virtual void backToNormal()
    {
        mainCamera.SetActive(true);
        enemy1Camera.SetActive(false);
        controllerScript.enabled = true;
        fireButtonGO.SetActive(true);
        patrolbehaviorNext2Script.enabled = true;
    }

    public virtual void DisableThisScript()
    {
        transform.GetComponent<enemiesCameraActivation>().enabled = false;
    }

    public virtual void Main()
    {
    }
}
