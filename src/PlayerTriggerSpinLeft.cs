/*
 * When an opponent enters this zone, it clears all pending action triggers on the grandparent
 * Animator, then plays a left spin with collision and crowd sounds.
 */
using UnityEngine;

public class PlayerTriggerSpinLeft : MonoBehaviour {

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

            anim.SetTrigger("SpinLeft");

			AudioManager.GetInstance().PlayCollision();
			AudioManager.GetInstance().PlayCrowdCheer();


        }
    }
}
