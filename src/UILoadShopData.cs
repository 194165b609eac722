/*
 * Editor tool that builds the shop's row of player cards from a CSV file. The public booleans act
 * as inspector buttons: Update, which also runs in edit mode, polls them, runs the matching action
 * and resets each flag. Load creates one card per valid CSV line, Position lays the cards out by
 * their shop position, and Clear destroys every child and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;

[ExecuteInEditMode]
public class UILoadShopData : MonoBehaviour {
	public GameObject playerPrefab;
	public bool clear;
	public bool load;
	public bool position;
	[SerializeField]
	private List<UIFrontPlayerShop> playerList;

	public int gridWidth = 210;

	void Update(){
		if (clear)	{
			ClearCharacters();
		}
		if (load)	{
			LoadFromFile();
		}
		if (position) {
			PositionPlayers();
		}
	}

	//delete currently loaded characters
	void ClearCharacters(){
		// The children are copied into a list first, because destroying them while enumerating the
		// transform would change the collection mid-loop.
		List<Transform> toDelete = this.transform.Cast<Transform>().ToList();
		foreach (Transform child in toDelete)
		{
			DestroyImmediate(child.gameObject);
		}
		// The list is emptied as well, so positioning right after a clear lays out no cards.
		playerList.Clear();
		clear = false;
	}

	private void PositionPlayers(){
		// Container width is count times gridWidth (32 cards × 210 = 6720) and each card's x is
		// its CSV position times gridWidth (position 3 → 630), so the layout follows the position
		// column, not list order.
		GetComponent<RectTransform>().sizeDelta = new Vector2(playerList.Count * gridWidth, GetComponent<RectTransform>().sizeDelta.y);
		for (int ii = 0; ii < playerList.Count; ++ii){
			playerList[ii].GetComponent<RectTransform>().localPosition = new Vector3(playerList[ii].GetPosition() * gridWidth, 0, 0);
		}
		position = false;
	}

	private void LoadFromFile(string fName = "TDH2SHOP.csv"){
            string filePath = Application.dataPath + "/_TDNS/DATA/" + fName;

            int entries = 0;
            // The flag is cleared before the existence check, so a missing file is reported once
            // instead of every frame.
            load = false;
            if (!File.Exists(filePath))
            {
                Debug.Log("ERROR LOADING file " + filePath);
                return;
            } 

        foreach (string line in File.ReadAllLines(filePath))
			{
				if (string.IsNullOrEmpty(line))	{	
					continue;	//empty or no line
				} 
				
				string[] data = line.Split(',');
				// A line needs at least ID, name and position columns, and lines starting with #
				// are skipped as comments; a non-numeric position makes int.Parse throw, leaving
				// cards created from earlier lines in place.
				if ((data.Length < 3) || data[0].StartsWith("#")) {
					continue;
				}
                GameObject go = Instantiate(playerPrefab);
                go.transform.SetParent(this.transform);
				// New cards start at scale 7 at the container origin until PositionPlayers runs.
				go.GetComponent<RectTransform>().localScale = Vector3.one * 7f;
				go.GetComponent<RectTransform>().localPosition = Vector3.zero;
                UIFrontPlayerShop player = go.GetComponent<UIFrontPlayerShop>();
				playerList.Add(player);
				
				player.SetID(data[0]);
				player.SetName(data[1]);
				player.SetShopPosition(int.Parse(data[2]));
				entries += 1;

			}
	}

}
