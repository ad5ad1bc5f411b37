using System;
using UnityEngine;

[Serializable]
public class ProjectileEnable : MonoBehaviour
{
    public projectile projectileScript;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Only a "cube" hit disables the projectile, and only it schedules the re-enable two
        // seconds later.
        if (other.gameObject.tag == "cube")
        {
            Invoke("EnableProjectile", 2F);
            projectileScript.enabled = false;
        }
    }

    public virtual void EnableProjectile()
    {
        projectileScript.enabled = true;
    }

    public virtual void Main()
    {
    }
}
