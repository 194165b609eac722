using UnityEngine;

public class TriggerSpawnNextField : MonoBehaviour {

	public FieldSpawner fieldSpawner;

	/// <summary>
	/// Fires once as the player enters, so each pass spawns one section.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
        if (other.tag == "Player")
        {
            fieldSpawner.SpawnNextField(false);
        }
	}
}
