using UnityEngine;

/// <summary>
/// The scripts only switch it on and off; it has no members of its own.
/// </summary>
public class PatrolBehaviorAHH : MonoBehaviour {

	
}
