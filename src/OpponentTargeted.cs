/*
 * Shows an X mark on this object only while time is slowed and a collider on layer 8 lies within
 * 0.12 units of its position. The mark's opacity grows as time slows, and it switches off shortly
 * after the overlap ends.
 */
using UnityEngine;

public class OpponentTargeted : MonoBehaviour 
{
	public Sprite[] xSprites;

	SpriteRenderer sr;

	void Awake()
	{
		sr = GetComponent<SpriteRenderer>();
	}
		
	// Use this for initialization
	void Start () 
	{
		playerTransform = PlayerController.GetInstance().transform;
		//Chance to spawn of xMark
		sr.sprite = xSprites[Random.Range(0, xSprites.Length)];
	}

	private Transform playerTransform;

	void Update()
	{
		// Any timeScale below 1 counts as slow motion. At full speed the mark is never re-enabled.
		if (Time.timeScale < 1)
		{
			CheckForOverlap();

			// Stop the target from rotating in slowmo.
			transform.rotation = Quaternion.identity;
		}
	}

	void CheckForOverlap()
	{
		// The layer mask 1 << 8 selects layer 8 only.
		Collider2D col = Physics2D.OverlapCircle(transform.position, 0.12f, 1 << 8);

		if (col)
		{	
			sr.enabled = true;
			// Alpha is 1 minus timeScale. For example, a timeScale of 0.25 gives alpha 0.75, so
			// the slower the time, the more solid the mark.
			sr.color = new Color(1, 1, 1, 1-Time.timeScale);
			// An overlap cancels every pending switch-off, and the Invoke below queues a new one.
			// The mark therefore turns off 0.1 s of scaled time after the last overlapping frame.
			CancelInvoke("DisableTarget");
		}

		Invoke("DisableTarget", 0.1f);
	}

	void DisableTarget()
	{
		sr.enabled = false;
	}

	void OnTriggerStay2D(Collider2D other)
	{
	}
}
