/*
 * Places each wave of opponents on the section FieldSpawner spawned most recently. The wave number
 * picks an entry of LevelList.List, whose zones give counts of normal and big opponents and
 * fractional ranges inside the section's spawn area. ChooseColor walks a shuffled list of opponent
 * types and skips certain type and field pairs. A new wave moves to the next type, while a retry
 * keeps the current one.
 */
using UnityEngine;
using TypeReferences;

public class OpponentSpawner : MonoBehaviour
{
	static OpponentSpawner Instance;

	OpponentPooler opponentPooler;
	FieldSpawner fieldSpawner;

    Rect spawnArea;

	GameObject tempOpponent;

	int[] waveColors;
	int waveColorIndex;
	int color;

	void Awake ()
	{
		Instance = this;

		// Both must exist at Awake, because the pooler's type count sizes waveColors below.
		opponentPooler = FindObjectOfType<OpponentPooler> ();
		fieldSpawner = FindObjectOfType<FieldSpawner> ();

		RandomizeWavesColors ();
	}

	void RandomizeWavesColors ()
	{
		waveColors = new int[opponentPooler.normalOpponentTypes.Length];

		for (int i = 0; i < waveColors.Length; i++) {
			waveColors [i] = i;
		}

		Shuffle (waveColors);
	}

	public void SpawnWave (bool isRetry, int waveNo)
	{
		// Waves beyond 50 reuse entry 50.
		if (waveNo > 50) {
			waveNo = 50;
		}

		if (!isRetry) {
			ChooseColor ();
		}

		spawnArea = fieldSpawner.GetSpawnedField ().GetSpawnArea ();

		for (int i = 0; i < LevelList.List [waveNo].Enemies.Length; i++) {
			LevelZone zone = LevelList.List [waveNo].Enemies [i];

			for (int j = 0; j < zone.en; j++) {
				// x is a fraction of the width centred on 0, and y is measured down from the top
				// edge. Width 10 with w from 0.25 to 0.75 gives x in -2.5..2.5; yMax 100 and
				// height 20 with h from 0.1 to 0.2 give y from 98 to 96.
				float randX = Random.Range (zone.w1, zone.w2) * spawnArea.width - spawnArea.width / 2f;
				float randY = Random.Range (zone.h1, zone.h2) * -spawnArea.height + spawnArea.yMax;

				GameObject go = opponentPooler.GetNormalOpponent (color);
				go.transform.position = new Vector3 (randX, randY, 0);
				go.SetActive (true);
			}
            
			for (int j = 0; j < zone.eb; j++) {
				float randX = Random.Range (zone.w1, zone.w2) * spawnArea.width - spawnArea.width / 2f;
				float randY = Random.Range (zone.h1, zone.h2) * -spawnArea.height + spawnArea.yMax;

				GameObject go = opponentPooler.GetBigOpponent (color);
				go.transform.position = new Vector3 (randX, randY, 0);
				go.SetActive (true);
			}
		}
	}

	void ChooseColor ()
	{
		// The index is incremented before use, so with two or more types the first wave takes
		// waveColors[1].
		waveColorIndex++;

		if (waveColorIndex > waveColors.Length - 1) {
			waveColorIndex = 0;
		}

		string fieldName = fieldSpawner.GetSpawnedField ().gameObject.name;

		// Each match moves one extra slot, and the wraparound checks below keep the index in
		// range.
		if (waveColors [waveColorIndex] == 0 && fieldName == "Field5Blue") {
			waveColorIndex++;
		} else if (waveColors [waveColorIndex] == 3 && fieldName == "Field4Brown") {
			waveColorIndex++;
		} else if (waveColors [waveColorIndex] == 3 && fieldName == "Field1Yellow") {
			waveColorIndex++;
		}     

		if (waveColorIndex > waveColors.Length - 1) {
			waveColorIndex = 0;
		}

		if (waveColors [waveColorIndex] == 1 && fieldName == "Field4Brown") {
			waveColorIndex++;
		}

		if (waveColorIndex > waveColors.Length - 1) {
			waveColorIndex = 0;
		}

		color = waveColors [waveColorIndex];
	}

	public void Shuffle<T> (T[] array)
	{
		int n = array.Length;
		for (int i = n - 1; i > 0; i--) {
			// Range(0, i + 1) includes i, so an element may stay put: every order is equally likely.
			int rnd = Random.Range (0, i + 1);
			var temp = array [i];
			array [i] = array [rnd];
			array [rnd] = temp;
		}
	}

	public static OpponentSpawner GetInstance ()
	{
		return Instance;
	}
}
