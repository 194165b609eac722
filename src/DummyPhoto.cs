/*
 * Turns to face the player each frame in the same way as DummyCouch. When the player enters its
 * trigger, it shows the flash object, plays the photo sound and hides the flash again after half a
 * second.
 */
using UnityEngine;

public class DummyPhoto : MonoBehaviour {

    public GameObject flash;

    Transform player;

    void Awake() {
        flash.SetActive(false);
    }

    void Update() {

        if (player == null) {
            player = GameController.GetInstance().GetPlayer().transform;
        }

        RotateToPlayer();
    }

    void RotateToPlayer() {
        if (!player) return;

        float angle = Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg + 90;
        transform.eulerAngles = new Vector3(0, 0, angle);
    }


    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            TakePhoto();
        }
    }

    void TakePhoto() {
        flash.SetActive(true);
        AudioManager.GetInstance().PlayPhoto();
        // Each entry schedules its own DisableFlash, so a second entry within half a second is
        // hidden by the first entry's call.
        Invoke("DisableFlash", 0.5f);
    }

    void DisableFlash() {
        flash.SetActive(false);
    }

}
