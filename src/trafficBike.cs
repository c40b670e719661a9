using UnityEngine;

/// <summary>
/// A rider on the road; a rider that is dead is no longer hit.
/// </summary>
public class trafficBike : MonoBehaviour {

	public bool isDead;
}
