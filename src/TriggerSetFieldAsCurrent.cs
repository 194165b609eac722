/*
 * When the player enters, it passes the Field on this object or its parents to the scene's
 * FieldSpawner as the current field.
 */
using UnityEngine;

public class TriggerSetFieldAsCurrent : MonoBehaviour {

    FieldSpawner fieldSpawner;
    
    void Awake()
	{
		fieldSpawner = FindObjectOfType<FieldSpawner>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") 
		{
			fieldSpawner.SetCurrentField (GetComponentInParent<Field>());
		}
	}

}
