/*
 * Scrolls the starting background fragments downward and wraps them into a loop while the game
 * hasn't started, unless a retry happened. After a 10 s delay it checks every 5 s and destroys
 * itself once the score is above 0.
 */
using UnityEngine;

public class StartingLoop : MonoBehaviour {

    public GameObject[] fragments;

    /// <summary>
    /// Fragments move at this speed in local units per second.
    /// </summary>
    float speed = 2f;   // Units per second

    void Start() {
        InvokeRepeating("DestroyItself", 10f, 5f);
    }

    void Update() {
        // If retrying, show fully new background
        if (!GameController.isGameStarted && !GameController.didRetry) {
            LoopFragments();
        }
    }

    void LoopFragments() {
        for (int i = 0; i < fragments.Length; i++) {
            fragments[i].transform.localPosition = new Vector3(0, fragments[i].transform.localPosition.y - speed * Time.deltaTime, 0f);

            // A fragment at or below -14.4 jumps up by 17.7; for example, -14.5 becomes 3.2.
            if (fragments[i].transform.localPosition.y <= -14.4f) {
                fragments[i].transform.localPosition = new Vector3(0, fragments[i].transform.localPosition.y + 17.7f, 0f);
            }
        }
    }

    void DestroyItself() {
        if (GameController.GetInstance().GetScore() > 0) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Returns the highest fragment's world y plus 3.21. An empty array gives -99 + 3.21 = -95.79.
    /// </summary>
    public float GetTopBorderPositionY() {
        float maxValue = -99f;

        for (int i = 0; i < fragments.Length; i++) {
            if (fragments[i].transform.position.y > maxValue) {
                maxValue = fragments[i].transform.position.y;
            }
        }

        return maxValue + 3.21f;
    }
}
