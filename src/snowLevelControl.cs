/*
 * Spawns a snow level's animals once when the scene starts. First come six wolves at wolf1T to
 * wolf6T, then two groups of a wolf, a bear and a quiver at their marker transforms. Before
 * spawning it sets the three static inst flags to true.
 */
using System;
using UnityEngine;

[System.Serializable]
public class snowLevelControl:MonoBehaviour
{
    public  GameObject wolf11;
    public  GameObject bear11;
    public  GameObject quiver11;
    public  GameObject bear22;
    [System.NonSerialized]
    public static Transform player;
    [System.NonSerialized]
    public static bool instWolf;
    [System.NonSerialized]
    public static bool instBear;
    [System.NonSerialized]
    public static bool instQuiver;
    /// <summary>
    /// Each wolf prefab pairs with the marker of the same number, wolf1 with wolf1T and so on.
    /// </summary>
    public  GameObject wolf1;
    public  GameObject wolf2;
    public  GameObject wolf3;
    public  GameObject wolf4;
    public  GameObject wolf5;
    public  GameObject wolf6;
    public  Transform wolf11T;
    public  Transform bear11T;
    public  Transform quiver11T;
    public  Transform wolf22T;
    public  Transform bear22T;
    public  Transform quiver22T;
    public  Transform wolf1T;
    public  Transform wolf2T;
    public  Transform wolf3T;
    public  Transform wolf4T;
    public  Transform wolf5T;
    public  Transform wolf6T;

    public virtual void  Start()
	{
		instWolf = true;
		instBear = true;
		instQuiver = true;
        UnityEngine.Object.Instantiate(wolf1,wolf1T.transform.position,wolf1T.transform.rotation);
        UnityEngine.Object.Instantiate(wolf2,wolf2T.transform.position,wolf2T.transform.rotation);
        UnityEngine.Object.Instantiate(wolf3,wolf3T.transform.position,wolf3T.transform.rotation);
        UnityEngine.Object.Instantiate(wolf4,wolf4T.transform.position,wolf4T.transform.rotation);
        UnityEngine.Object.Instantiate(wolf5,wolf5T.transform.position,wolf5T.transform.rotation);
        UnityEngine.Object.Instantiate(wolf6,wolf6T.transform.position,wolf6T.transform.rotation);

        // The first group uses the markers ending in 11.
        UnityEngine.Object.Instantiate(wolf11,wolf11T.transform.position,wolf11T.transform.rotation);
        UnityEngine.Object.Instantiate(bear11,bear11T.transform.position,bear11T.transform.rotation);
        UnityEngine.Object.Instantiate(quiver11,quiver11T.transform.position,quiver11T.transform.rotation);

        // The second group reuses the wolf11 and quiver11 prefabs at its own markers; only its
        // bear has a separate prefab, bear22.
        UnityEngine.Object.Instantiate(wolf11,wolf22T.transform.position,wolf22T.transform.rotation);
        UnityEngine.Object.Instantiate(bear22,bear22T.transform.position,bear22T.transform.rotation);
        UnityEngine.Object.Instantiate(quiver11,quiver22T.transform.position,quiver22T.transform.rotation);
	}
	public virtual void Main () {}
}
