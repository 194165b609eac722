/*
 * Each frame, turns this object so its local down axis points at the player. It looks up the
 * player's transform through GameController until it finds one.
 */
using UnityEngine;

public class DummyCouch : MonoBehaviour {

    Transform player;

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

}
