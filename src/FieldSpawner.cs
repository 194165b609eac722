/*
 * Lays out field sections end to end up the screen. Start shuffles the order of the six section
 * objects once. Each SpawnNextField call then uses this object's own transform as a cursor: it
 * moves the cursor up, places the next section in the order there and requests an opponent wave on
 * it. The first call anchors the cursor below the starting loop's top border and records the
 * current field.
 */
using UnityEngine;
using TypeReferences;

public class FieldSpawner : MonoBehaviour
{
	const int FIELDS_AMOUNT = 6;
	/// <summary>
	/// Vertical distance between consecutive sections. GameController divides it by 120 to get yard
	/// length, 64.8 / 120 = 0.54.
	/// </summary>
	public static float FIELD_LENGTH = 64.8f;

	static FieldSpawner Instance;

	public GameObject fieldsHolderParent;
	public StartingLoop startingLoop;
	public GameObject[] fieldObjects;
	[SerializeField]
	Field currentField;

	Field spawnedField;
	Field[] fields;
	int[] fieldOrder;
	int fieldOrderIndex;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		RandomizeFieldOrder ();
	}

	public void SpawnFirstField ()
	{
		SpawnNextField (true);
	}

	void RandomizeFieldOrder ()
	{
		fieldOrder = new int[FIELDS_AMOUNT];

		for (int i = 0; i < fieldOrder.Length; i++) {
			fieldOrder [i] = i;
		}

		// Because Shuffle leaves index 0 in place, fieldOrder always starts with 0, so the first
		// section placed is fieldObjects[0].
		Shuffle (fieldOrder);
	}

	public void SpawnNextField (bool isFirst)
	{
		if (isFirst) {
			// Example: with the top border at y = 100, the first section sits at 64.5 and the next
			// one at 129.3.
			float offset = -35.5f;
			transform.position = new Vector3 (0, startingLoop.GetTopBorderPositionY () + offset, 0);
		} else {
			transform.position = new Vector3 (0, transform.position.y + FIELD_LENGTH, 0);
		}

		// The shuffled fieldOrder chooses the section; the index counter cycles 0..5 through it.
		GameObject spawnedFieldObj = fieldObjects [fieldOrder [fieldOrderIndex]];
		spawnedFieldObj.SetActive (true);
		spawnedFieldObj.transform.position = transform.position;
		spawnedFieldObj.transform.parent = fieldsHolderParent.transform;

		if (isFirst) {
			SetCurrentField (spawnedFieldObj.GetComponent<Field> ());
		}

		// Set before SpawnNextWave because OpponentSpawner reads this section's spawn area and
		// name for the new wave.
		spawnedField = spawnedFieldObj.GetComponent<Field> ();

		fieldOrderIndex++;
		if (fieldOrderIndex >= fieldOrder.Length) {
			fieldOrderIndex = 0;
		}

		SpawnNextWave (isFirst);
	}

	void SpawnNextWave (bool isFirst)
	{
		if (isFirst) {
			OpponentSpawner.GetInstance ().SpawnWave (false, 0);
		} else {
			OpponentSpawner.GetInstance ().SpawnWave (false, GameController.GetInstance ().GetScore () + 1);
		}
	}

	public void SetCurrentField (Field f)
	{
		currentField = f;
	}

	public Field GetCurrentField ()
	{
		return currentField;
	}

	public Field GetSpawnedField ()
	{
		return spawnedField;
	}

	public void Shuffle<T> (T[] array)
	{
		int n = array.Length;
		// Draws from Range(1, i + 1), so index 0 never moves and every order of the rest is
		// equally likely; the loop stops at i > 1, where index 1 could only swap with itself.
		for (int i = n - 1; i > 1; i--) {
			int rnd = Random.Range (1, i + 1);
			var temp = array [i];
			array [i] = array [rnd];
			array [rnd] = temp;
		}
	}

	public static FieldSpawner GetInstance ()
	{
		return Instance;
	}
}
