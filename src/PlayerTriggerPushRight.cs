/*
 * Right-side contact zone. When an opponent enters, it clears pending action triggers on the
 * player Animator and randomly plays a right push or block, with collision and crowd sounds.
 */
using UnityEngine;

public class PlayerTriggerPushRight : MonoBehaviour {

    Animator anim;

    void Awake() {
        // The Animator is on the grandparent, so this object must sit exactly two levels below it.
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
            
            // Randomize Animation for PushRight and BlockRight

            int r1 = UnityEngine.Random.Range(0, 4);
            if (r1 == 0) {
                anim.SetTrigger("PushRight");
                
                AudioManager.GetInstance().PlayCollision();
                AudioManager.GetInstance().PlayCrowdCheer();
            } else if (r1 == 1) {
                anim.SetTrigger("BlockRight");

                AudioManager.GetInstance().PlayCollision();
                AudioManager.GetInstance().PlayCrowdCheer();
            }
        }
    }
}
