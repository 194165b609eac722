/*
 * Spawns field prefabs from Resources at this object's position, working through a random order of
 * the six prefab numbers. Start builds and shuffles that order before the first spawn. Each later
 * SpawnField call takes the next number in the order.
 */
using UnityEngine;

public class ChallangeKickField : MonoBehaviour {

    private const int FIELDS_AMOUNT = 6;

    private Field[] fields;
    private int[] fieldOrder;
    private int fieldOrderIndex;

    // Use this for initialization
    void Start () {

        fieldOrder = new int[FIELDS_AMOUNT];
        for (int i = 0; i < fieldOrder.Length; i++) {
            fieldOrder[i] = i;
        }

        Shuffle(fieldOrder);
        
        SpawnField();
    }

    public void SpawnField() {
        Debug.Log("Spawning field");
        string fieldPrefabName = "Fields/Field" + fieldOrder[fieldOrderIndex];

        GameObject g = Instantiate(Resources.Load(fieldPrefabName, typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
        g.SetActive(true);

        g.transform.position = this.transform.position;

        Debug.Log("new field index = " + fieldOrder[fieldOrderIndex]);
        Debug.Log("new field position = " + this.transform.position);

        fieldOrderIndex++;

        // After the sixth spawn the index wraps to 0, so the same shuffled order repeats; it is
        // not reshuffled.
        if (fieldOrderIndex >= fieldOrder.Length) {
            fieldOrderIndex = 0;
        }
    }

    public void Shuffle<T>(T[] array) {
        int n = array.Length;
        for (int i = (n - 1); i > 0; --i) {
            // Random.Range with int arguments excludes its maximum, so j runs from 0 to i
            // inclusive, which gives an in-place Fisher–Yates shuffle.
            int j = Random.Range(0, i + 1);
            T temp = array[i];
            array[i] = array[j];
            array[j] = temp;
        }
    }

}
