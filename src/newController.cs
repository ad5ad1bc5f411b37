/*
 * Sets up a hunting scene from the menu choice in SelectionMenuControl.count, ignoring its sign.
 * Start moves Player to the position and rotation of one marker object and spawns three animal
 * prefabs at their marker transforms. Values 1 to 6 pick stags, boars, wolves, bears, elephants
 * and lions. Any other value leaves Player in place and spawns nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class newController:MonoBehaviour
{
    public  GameObject Player;
    public  GameObject player1;
    public  GameObject player2;
    public  GameObject player3;
    public  GameObject player4;
    public  GameObject player45;
    public  GameObject player5;
    [System.NonSerialized]
    public static bool isActive;
    public  GameObject stag1;
    public  GameObject stag2;
    public  GameObject stag5;
    /// <summary>
    /// The fields ending in T serve only as spawn points; Instantiate reads their position and
    /// rotation.
    /// </summary>
    public  Transform stag1T;
    public  Transform stag2T;
    public  Transform stag5T;
    public  GameObject boar1;
    public  GameObject boar2;
    public  GameObject boar3;
    public  Transform boar1T;
    public  Transform boar2T;
    public  Transform boar3T;
    public  GameObject wolf1;
    public  GameObject wolf2;
    public  GameObject wolf3;
    public  Transform wolf1T;
    public  Transform wolf2T;
    public  Transform wolf3T;
    public  GameObject Elephant1;
    public  GameObject Elephant2;
    public  GameObject Elephant3;
    public  Transform Elephant1T;
    public  Transform Elephant2T;
    public  Transform Elephant3T;
    public  GameObject bear1;
    public  GameObject bear2;
    public  GameObject bear3;
    public  Transform bear1T;
    public  Transform bear2T;
    public  Transform bear3T;
    public  GameObject lion1;
    public  GameObject lion2;
    public  GameObject lion3;
    public  Transform lion1T;
    public  Transform lion2T;
    public  Transform lion3T;

    public virtual void Start ()
 {
     isActive = false;
     // Example: count 4 or -4 moves Player to player4 and spawns bear1 to bear3. The branch order
     // does not matter, since each branch tests a different value.
     int i = SelectionMenuControl.count;
     if (i == 1 || i == -1)
     {
         // Only position and rotation are copied; the marker objects themselves are left as they
         // are.
         Player.transform.position = player1.transform.position;
         Player.transform.rotation = player1.transform.rotation;
         // The spawned clones are not kept in fields, so this class has no handle on them after
         // Start.
         UnityEngine.Object.Instantiate(stag1, stag1T.transform.position, stag1T.transform.rotation);
         UnityEngine.Object.Instantiate(stag2, stag2T.transform.position, stag2T.transform.rotation);
         UnityEngine.Object.Instantiate(stag5, stag5T.transform.position, stag5T.transform.rotation);
     }
     else if (i == 2 || i == -2)
     {
         Player.transform.position = player2.transform.position;
         Player.transform.rotation = player2.transform.rotation;
         UnityEngine.Object.Instantiate(boar1, boar1T.transform.position, boar1T.transform.rotation);
         UnityEngine.Object.Instantiate(boar2, boar2T.transform.position, boar2T.transform.rotation);
         UnityEngine.Object.Instantiate(boar3, boar3T.transform.position, boar3T.transform.rotation);
     }
     else if (i == 3 || i == -3)
     {
         Player.transform.position = player3.transform.position;
         Player.transform.rotation = player3.transform.rotation;
         UnityEngine.Object.Instantiate(wolf1, wolf1T.transform.position, wolf1T.transform.rotation);
         UnityEngine.Object.Instantiate(wolf2, wolf2T.transform.position, wolf2T.transform.rotation);
         UnityEngine.Object.Instantiate(wolf3, wolf3T.transform.position, wolf3T.transform.rotation);
     }
     else if (i == 5 || i == -5)
     {
         // Elephants (choice 5) use the player45 marker, while lions (choice 6) use player5.
         Player.transform.position = player45.transform.position;
         Player.transform.rotation = player45.transform.rotation;
         // manyHits tells elephants apart by the names ELEPHANT1(Clone) to ELEPHANT3(Clone), which
         // Instantiate gives only if these prefabs are named ELEPHANT1 to ELEPHANT3.
         UnityEngine.Object.Instantiate(Elephant1, Elephant1T.transform.position, Elephant1T.transform.rotation);
         UnityEngine.Object.Instantiate(Elephant2, Elephant2T.transform.position, Elephant2T.transform.rotation);
         UnityEngine.Object.Instantiate(Elephant3, Elephant3T.transform.position, Elephant3T.transform.rotation);
     }
     else if (i == 4 || i == -4)
     {
         Player.transform.position = player4.transform.position;
         Player.transform.rotation = player4.transform.rotation;
         UnityEngine.Object.Instantiate(bear1, bear1T.transform.position, bear1T.transform.rotation);
         UnityEngine.Object.Instantiate(bear2, bear2T.transform.position, bear2T.transform.rotation);
         UnityEngine.Object.Instantiate(bear3, bear3T.transform.position, bear3T.transform.rotation);
     }
     else if (i == 6 || i == -6)
     {
         Player.transform.position = player5.transform.position;
         Player.transform.rotation = player5.transform.rotation;
         UnityEngine.Object.Instantiate(lion1, lion1T.transform.position, lion1T.transform.rotation);
         UnityEngine.Object.Instantiate(lion2, lion2T.transform.position, lion2T.transform.rotation);
         UnityEngine.Object.Instantiate(lion3, lion3T.transform.position, lion3T.transform.rotation);
     }
 }

    /// <summary>
    /// Does nothing each frame; all work happens once in Start.
    /// </summary>
    public virtual void  Update()
	{
	}
	public virtual void Main () {}
}
