/*
 * Left-side contact zone. When an opponent enters, it clears pending action triggers on the player
 * Animator and randomly plays a left push or block, with collision and crowd sounds.
 */
using UnityEngine;

public class PlayerTriggerPushLeft : MonoBehaviour {

    Animator anim;

	void Awake()
	{
        anim = transform.parent.parent.GetComponent<Animator>();
	}

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Opponent") {

            anim.ResetTrigger("SpinLeft");
            anim.ResetTrigger("SpinRight");
            anim.ResetTrigger("PushLeft");
            anim.ResetTrigger("PushRight");
            anim.ResetTrigger("BlockLeft");
            anim.ResetTrigger("BlockRight");
	
			// Randomize Animation for PushLeft and BlockLeft
			int r1 = UnityEngine.Random.Range(0, 4);
			// Range(0, 4) returns 0 to 3. Push and block each have a 1 in 4 chance, and half of
			// all contacts play nothing.
			if (r1 == 0) {
				anim.SetTrigger("PushLeft");

				AudioManager.GetInstance().PlayCollision();
				AudioManager.GetInstance().PlayCrowdCheer();
			} else if (r1 == 1) {
				anim.SetTrigger("BlockLeft");

				AudioManager.GetInstance().PlayCollision();
				AudioManager.GetInstance().PlayCrowdCheer();
			}

        }
    }
}
