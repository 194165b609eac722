using UnityEngine;

public class TriggerSpawnNextField : MonoBehaviour {

	public FieldSpawner fieldSpawner;

	/// <summary>
	/// Fires on every physics step while the player overlaps, so SpawnNextField is called
	/// repeatedly.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
	{
        if (other.tag == "Player")
        {
            fieldSpawner.SpawnNextField(false);
        }
	}
}
