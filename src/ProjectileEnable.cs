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
        // Re-enabling is scheduled on every trigger entry, but only a "cube" hit disables the
        // projectile for two seconds.
        Invoke("EnableProjectile", 2F);
        if (other.gameObject.tag == "cube")
            projectileScript.enabled = false;
    }

    public virtual void EnableProjectile()
    {
        projectileScript.enabled = true;
    }

    public virtual void Main()
    {
    }
}
