/*
 * Handles one spawned field segment. It shows slow-motion lines whose opacity grows as time slows,
 * reports the rectangle where items may spawn, and every three seconds deactivates itself once the
 * player is far enough past it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Field : MonoBehaviour
{
    public Transform spawnTopLeft, spawnBottomRight;

    [SerializeField]
    private Rect spawnArea;

    public SpriteRenderer slowMoLines;

    private Transform player;

    private Color slowMoLinesColor;

    private void OnEnable()
    {
        // The check first runs three seconds after enabling and then repeats every three seconds.
        // OnDisable cancels it, so a re-enabled field starts a fresh schedule.
        InvokeRepeating("CheckForDestroy", 3, 3);
    }

    private void OnDisable()
    {
        CancelInvoke("CheckForDestroy");
    }

    void Start()
    {
        player = GameController.GetInstance().GetPlayer().transform;

        slowMoLinesColor = slowMoLines.color;
    }

    void Update()
    {
        UpdateSlowMoLines();
    }

    void UpdateSlowMoLines()
    {
        if (Time.timeScale >= 0.99f)
        {
            slowMoLines.enabled = false;
        }
        else
        {
            slowMoLines.enabled = true;
            // Alpha is 0.25 minus timeScale, so at timeScale 0.1 the lines show at 0.15. From 0.25
            // upward the alpha is zero or negative.
            slowMoLines.color = new Color(slowMoLinesColor.r, slowMoLinesColor.g, slowMoLinesColor.b, 0.25f - Time.timeScale);
        }
    }

    public Rect GetSpawnArea()
    {
        // Height is negative, so the rect extends downward from the top-left marker. For example,
        // markers at (0,10) and (4,2) give x 0, y 10, width 4 and height -8.
        spawnArea = new Rect(
            spawnTopLeft.position.x,
            spawnTopLeft.position.y,
            Mathf.Abs(spawnTopLeft.position.x - spawnBottomRight.position.x),
            -Mathf.Abs(spawnTopLeft.position.y - spawnBottomRight.position.y)
            );
        return spawnArea;
    }

    void CheckForDestroy()
    {
        // With FIELD_LENGTH L, the field hides once the player is more than 2L + 15 units above
        // its origin.
        if (transform.position.y + FieldSpawner.FIELD_LENGTH * 2 + 15 < player.position.y)
        {
            gameObject.SetActive(false);
        }
    }
}
