/*
 * Deactivates any collider tagged Opponent that enters or stays inside its trigger, which returns
 * it to the pool.
 */
using UnityEngine;

public class OpponentDisabler : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Opponent")
            other.gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Opponent")
            other.gameObject.SetActive(false);
    } 
}
