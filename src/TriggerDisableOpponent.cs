/*
 * Deactivates any object tagged Opponent that enters this trigger.
 */
using UnityEngine;

public class TriggerDisableOpponent : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Opponent") 
		{
			other.gameObject.SetActive (false);
		}
	}
}
