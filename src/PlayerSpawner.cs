/*
 * Loads the player prefab chosen by the saved CurrentPlayer index and instantiates it at
 * spawnPosition during Awake.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerSpawner : MonoBehaviour {

	public static PlayerSpawner Instance;

	public Vector3 spawnPosition;	// Used in the field selector and game

	GameObject player;

	void Awake()
	{
		Instance = this;

		// Spawn Player
		string playerName = "Players/Team" + ObscuredPrefs.GetInt ("CurrentPlayer");
		// For example, index 2 loads the resource path "Players/Team2".
		var prefab = Resources.Load<GameObject>(playerName);
		player = Instantiate(prefab, spawnPosition, Quaternion.identity) as GameObject;
	}

	public GameObject GetPlayer()
	{
		return player;
	}

	public static PlayerSpawner GetInstance()
	{
		return Instance;
	}

}
