/*
 * Reports a success to the scene's kick controller each time the ball enters a trigger tagged
 * "Goal".
 */
using UnityEngine;

public class ChallangeKickBall : MonoBehaviour
{
    private ChallangeKickController gameController;

    void Start()
    {
        gameController = FindObjectOfType<ChallangeKickController>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Goal")
        {
            gameController.Success();
        }
    }
}
