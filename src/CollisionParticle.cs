using UnityEngine;

public class CollisionParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Removes the whole GameObject one second after it starts, so spawned effects clear
        // themselves.
        Destroy(this.gameObject, 1f);
	}
	
}
