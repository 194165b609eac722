/*
 * Builds two pools of inactive opponents once, pooledAmount copies per type in contiguous blocks,
 * and survives scene loads as a single instance. Spawners take an inactive object by type index
 * and activate it. Objects return to the pool just by being deactivated, and DisableAllOpponents
 * clears every opponent at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpponentPooler : MonoBehaviour
{
    public static OpponentPooler Instance;

    public Transform opponentsParent;

    public GameObject[] normalOpponentTypes;
    public GameObject[] bigOpponentTypes;

    [SerializeField] static List<GameObject> poolNormal;
    [SerializeField] static List<GameObject> poolBig;

    public int color;

    GameObject pooledObject;
    public int pooledAmount = 15;

    void Awake()
    {
        // A second instance, such as one in a reloaded scene, destroys itself before pooling, so
        // the static lists are built only once.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        PoolNormalOpponents();
        PoolBigOpponents();
    }

    void PoolNormalOpponents()
    {
        poolNormal = new List<GameObject>(pooledAmount * normalOpponentTypes.Length);

        for (int i = 0; i < normalOpponentTypes.Length; i++)
        {
			for (int j = 0; j < pooledAmount; j++)
			{
				GameObject obj = Instantiate(normalOpponentTypes[i]);
				obj.SetActive(false);
				obj.transform.SetParent(opponentsParent);
				poolNormal.Add(obj);
			}
        }
    }

    void PoolBigOpponents()
    {
        poolBig = new List<GameObject>(pooledAmount * bigOpponentTypes.Length);

        for (int i = 0; i < bigOpponentTypes.Length; i++)
        {
			for (int j = 0; j < pooledAmount; j++)
			{
				GameObject obj = Instantiate(bigOpponentTypes[i]);
				obj.SetActive(false);
				obj.transform.SetParent(opponentsParent);
				poolBig.Add(obj);
			}
        }
    }

    public GameObject GetNormalOpponent(int color)
    {
        // With 15 copies, type i occupies indices i * 15 to i * 15 + 14, so color 2 starts at 30.
        // If that block is fully active, the scan runs on into later types' blocks. It returns
        // null only when nothing from the start index onward is free.
        for (int i = color * pooledAmount; i < poolNormal.Count; i++)
        {
            if (!poolNormal[i].activeInHierarchy)
            {
                return poolNormal[i];
            }
        }
        Debug.Log("Failed to get pooled opponent");
        
		return null;
    }

	public GameObject GetBigOpponent(int color)
    {
        for (int i = color * pooledAmount; i < poolBig.Count; i++)
        {
            if (!poolBig[i].activeInHierarchy)
            {
                return poolBig[i];
            }
        }
        Debug.Log("Failed to get pooled opponent");

        return null;
    }

    public void DisableAllOpponents()
    {
        for (int i = 0; i < poolNormal.Count; i++)
        {
            if (poolNormal[i].activeInHierarchy)
            {
                poolNormal[i].SetActive(false);
            }
        }

        for (int i = 0; i < poolBig.Count; i++)
        {
            if (poolBig[i].activeInHierarchy)
            {
                poolBig[i].SetActive(false);
            }
        }
    }

    public static OpponentPooler GetInstance()
    {
        return Instance;
    }
}
