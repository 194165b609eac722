/*
 * Turns the current player choice, kept in preferences, into body, head, leg and arm sprites, and
 * also hands out opponent arm sprites by key. It lives as one instance kept across scene loads,
 * and it fills string-keyed dictionaries in Awake from sprite arrays set in the inspector, using
 * fixed array indices. CheckCurrentSkin copies the chosen player from ObscuredPrefs into
 * currentPlayer. The getters then build a key from that player, adding "_away" when the player's
 * away flag is set, and fall back to the "default" entry when the key is missing. RandomizeSkin
 * only writes preferences, so CheckCurrentSkin has to run after it before the getters show the new
 * choice.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerSkinController : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake to run; any later copy of this component destroys its own GameObject.
	/// </summary>
	private static PlayerSkinController Instance;

	/// <summary>
	/// Stays "default" until CheckCurrentSkin reads preferences, so getters called earlier return
	/// the default sprites.
	/// </summary>
	private string currentPlayer = "default";
	private string currentSkinColor = "default";
	private string currentSleevesColor = "default";

	/// <summary>
	/// The dictionaries use fixed indices into these arrays, so reordering or shortening them in
	/// the inspector changes which sprite each key gets.
	/// </summary>
	public Sprite[] bodySprites;
	public Sprite[] headSprites;
	public Sprite[] armSprites;
	public Sprite[] legSprites;
	public Sprite[] opponentArmsSprites;
	
	/// <summary>
	/// Keyed by player ID, with an "_away" variant beside each home entry; the getters pick the
	/// entry from currentPlayer and the away flag.
	/// </summary>
	private Dictionary<string, Sprite> bodies;
	private Dictionary<string, Sprite> heads;
	private Dictionary<string, Sprite> arms;
	private Dictionary<string, Sprite> legs;
	private Dictionary<string, Sprite> armsOpponent;
	
	void Awake(){
		// CreateDictionaries runs after either branch, so it also runs on a copy that is about to
		// be destroyed.
		if (Instance == null) { Instance = this; DontDestroyOnLoad (gameObject); }
		else 					Destroy (gameObject);
		CreateDictionaries ();
	}


	/// <summary>
	/// Dictionary.Add throws on a repeated key, and an index past an array's end throws
	/// IndexOutOfRangeException. Each array must therefore reach its highest index used here: 91
	/// for bodies, 97 for heads, 122 for arms, 82 for legs and 11 for opponent arms.
	/// </summary>
	void CreateDictionaries(){
		// BODIES
		bodies = new Dictionary<string, Sprite> ();
		// Home and away sprites sit in pairs, home at the even index and away at the next odd one,
		// for IDs placed at 0 to 63.
		bodies.Add ("default", bodySprites[0]);
		bodies.Add ("default_away", bodySprites[1]);
		bodies.Add ("buffalo", bodySprites[2]);
		bodies.Add ("buffalo_away", bodySprites[3]);
		bodies.Add ("miami", bodySprites[4]);
		bodies.Add ("miami_away", bodySprites[5]);
		bodies.Add ("newengland", bodySprites[6]);
		bodies.Add ("newengland_away", bodySprites[7]);
		bodies.Add ("newyork1", bodySprites[8]);
		bodies.Add ("newyork1_away", bodySprites[9]);
		bodies.Add ("newyork2", bodySprites[10]);
		bodies.Add ("newyork2_away", bodySprites[11]);
		bodies.Add ("baltimore", bodySprites[12]);
		bodies.Add ("baltimore_away", bodySprites[13]);
		bodies.Add ("cincinnati", bodySprites[14]);
		bodies.Add ("cincinnati_away", bodySprites[15]);
		bodies.Add ("cleveland", bodySprites[16]);
		bodies.Add ("cleveland_away", bodySprites[17]);
		bodies.Add ("pittsburgh", bodySprites[18]);
		bodies.Add ("pittsburgh_away", bodySprites[19]);
		bodies.Add ("huston", bodySprites[20]);
		bodies.Add ("huston_away", bodySprites[21]);
		bodies.Add ("indianapolis", bodySprites[22]);
		bodies.Add ("indianapolis_away", bodySprites[23]);
		bodies.Add ("jacksonville", bodySprites[24]);
		bodies.Add ("jacksonville_away", bodySprites[25]);
		bodies.Add ("tennessee", bodySprites[26]);
		bodies.Add ("tennessee_away", bodySprites[27]);
		bodies.Add ("denver", bodySprites[28]);
		bodies.Add ("denver_away", bodySprites[29]);
		bodies.Add ("kansas", bodySprites[30]);
		bodies.Add ("kansas_away", bodySprites[31]);
		bodies.Add ("oakland", bodySprites[32]);
		bodies.Add ("oakland_away", bodySprites[33]);
		bodies.Add ("sandiego", bodySprites[34]);
		bodies.Add ("sandiego_away", bodySprites[35]);
		bodies.Add ("dallas", bodySprites[36]);
		bodies.Add ("dallas_away", bodySprites[37]);
		bodies.Add ("philadelphia", bodySprites[38]);
		bodies.Add ("philadelphia_away", bodySprites[39]);
		bodies.Add ("washington", bodySprites[40]);
		bodies.Add ("washington_away", bodySprites[41]);
		bodies.Add ("chicago", bodySprites[42]);
		bodies.Add ("chicago_away", bodySprites[43]);
		bodies.Add ("greenbay", bodySprites[44]);
		bodies.Add ("greenbay_away", bodySprites[45]);
		bodies.Add ("minnesota", bodySprites[46]);
		bodies.Add ("minnesota_away", bodySprites[47]);
		bodies.Add ("atlanta", bodySprites[48]);
		bodies.Add ("atlanta_away", bodySprites[49]);
		bodies.Add ("carolina", bodySprites[50]);
		bodies.Add ("carolina_away", bodySprites[51]);
		bodies.Add ("neworlean", bodySprites[52]);
		bodies.Add ("neworlean_away", bodySprites[53]);
		bodies.Add ("tampabay", bodySprites[54]);
		bodies.Add ("tampabay_away", bodySprites[55]);
		bodies.Add ("arizona", bodySprites[56]);
		bodies.Add ("arizona_away", bodySprites[57]);
		bodies.Add ("stlouis", bodySprites[58]);
		bodies.Add ("stlouis_away", bodySprites[59]);
		bodies.Add ("sanfrancisco", bodySprites[60]);
		bodies.Add ("sanfrancisco_away", bodySprites[61]);
		bodies.Add ("seattle", bodySprites[62]);
		bodies.Add ("seattle_away", bodySprites[63]);
		// These entries jump to indices 88 to 91, so no key in this dictionary uses body indices
		// 64 to 87.
		bodies.Add ("detroit", bodySprites[88]);
		bodies.Add ("detroit_away", bodySprites[89]);
		bodies.Add ("tdhero", bodySprites[90]);
		bodies.Add ("tdhero_away", bodySprites[91]);


		// HEADS
		heads = new Dictionary<string, Sprite>();
		heads.Add ("default", headSprites[0]);
		heads.Add ("default_away", headSprites[1]);
		heads.Add ("buffalo", headSprites[2]);
		heads.Add ("buffalo_away", headSprites[3]);
		heads.Add ("miami", headSprites[4]);
		heads.Add ("miami_away", headSprites[5]);
		heads.Add ("newengland", headSprites[6]);
		heads.Add ("newengland_away", headSprites[7]);
		heads.Add ("newyork1", headSprites[8]);
		heads.Add ("newyork1_away", headSprites[9]);
		heads.Add ("newyork2", headSprites[10]);
		heads.Add ("newyork2_away", headSprites[11]);
		heads.Add ("baltimore", headSprites[12]);
		heads.Add ("baltimore_away", headSprites[13]);
		heads.Add ("cincinnati", headSprites[14]);
		heads.Add ("cincinnati_away", headSprites[15]);
		heads.Add ("cleveland", headSprites[16]);
		heads.Add ("cleveland_away", headSprites[17]);
		heads.Add ("pittsburgh", headSprites[18]);
		heads.Add ("pittsburgh_away", headSprites[19]);
		heads.Add ("huston", headSprites[20]);
		heads.Add ("huston_away", headSprites[21]);
		heads.Add ("indianapolis", headSprites[22]);
		heads.Add ("indianapolis_away", headSprites[23]);
		heads.Add ("jacksonville", headSprites[24]);
		heads.Add ("jacksonville_away", headSprites[25]);
		heads.Add ("tennessee", headSprites[26]);
		heads.Add ("tennessee_away", headSprites[27]);
		heads.Add ("denver", headSprites[28]);
		heads.Add ("denver_away", headSprites[29]);
		heads.Add ("kansas", headSprites[30]);
		heads.Add ("kansas_away", headSprites[31]);
		heads.Add ("oakland", headSprites[32]);
		heads.Add ("oakland_away", headSprites[33]);
		heads.Add ("sandiego", headSprites[34]);
		heads.Add ("sandiego_away", headSprites[35]);
		heads.Add ("dallas", headSprites[36]);
		heads.Add ("dallas_away", headSprites[37]);
		heads.Add ("philadelphia", headSprites[38]);
		heads.Add ("philadelphia_away", headSprites[39]);
		heads.Add ("washington", headSprites[40]);
		heads.Add ("washington_away", headSprites[41]);
		heads.Add ("chicago", headSprites[42]);
		heads.Add ("chicago_away", headSprites[43]);
		heads.Add ("greenbay", headSprites[44]);
		heads.Add ("greenbay_away", headSprites[45]);
		heads.Add ("minnesota", headSprites[46]);
		heads.Add ("minnesota_away", headSprites[47]);
		heads.Add ("atlanta", headSprites[48]);
		heads.Add ("atlanta_away", headSprites[49]);
		heads.Add ("carolina", headSprites[50]);
		heads.Add ("carolina_away", headSprites[51]);
		heads.Add ("neworlean", headSprites[52]);
		heads.Add ("neworlean_away", headSprites[53]);
		heads.Add ("tampabay", headSprites[54]);
		heads.Add ("tampabay_away", headSprites[55]);
		heads.Add ("arizona", headSprites[56]);
		heads.Add ("arizona_away", headSprites[57]);
		heads.Add ("stlouis", headSprites[58]);
		heads.Add ("stlouis_away", headSprites[59]);
		heads.Add ("sanfrancisco", headSprites[60]);
		heads.Add ("sanfrancisco_away", headSprites[61]);
		heads.Add ("seattle", headSprites[62]);
		heads.Add ("seattle_away", headSprites[63]);
		// Heads for these entries start at 94 rather than at the 88 used for bodies, so the arrays
		// are not laid out alike past index 63.
		heads.Add ("detroit", headSprites[94]);
		heads.Add ("detroit_away", headSprites[95]);
		heads.Add ("tdhero", headSprites[96]);
		heads.Add ("tdhero_away", headSprites[97]);

		// ARMS
		arms = new Dictionary<string, Sprite> ();
		// "default" is the fallback GetArmSprite returns when no key matches, and here it is the
		// same sprite as "european".
		arms.Add ("default", armSprites[33]); // default has to be skin (has to be before european key)
		arms.Add ("european", armSprites[33]); // default has to be skin
		arms.Add ("african", armSprites[34]);
		arms.Add ("latino", armSprites[35]);
		arms.Add ("asian", armSprites[36]);

		// GetArmSprite builds these keys as "sleeve_" plus the player ID when team sleeves are
		// chosen, so each ID needs a matching entry or it falls back to the default arm.
		arms.Add ("sleeve_default", armSprites[1]);
		arms.Add ("sleeve_buffalo", armSprites[2]);
		arms.Add ("sleeve_miami", armSprites[3]);
		arms.Add ("sleeve_newengland", armSprites[4]);
		arms.Add ("sleeve_newyork1", armSprites[5]);
		arms.Add ("sleeve_newyork2", armSprites[6]);
		arms.Add ("sleeve_baltimore", armSprites[7]);
		arms.Add ("sleeve_cincinnati", armSprites[8]);
		arms.Add ("sleeve_cleveland", armSprites[9]);
		arms.Add ("sleeve_pittsburgh", armSprites[10]);
		arms.Add ("sleeve_huston", armSprites[11]);
		arms.Add ("sleeve_indianapolis", armSprites[12]);
		arms.Add ("sleeve_jacksonville", armSprites[13]);
		arms.Add ("sleeve_tennessee", armSprites[14]);
		arms.Add ("sleeve_denver", armSprites[15]);
		arms.Add ("sleeve_kansas", armSprites[16]);
		arms.Add ("sleeve_oakland", armSprites[17]);
		arms.Add ("sleeve_sandiego", armSprites[18]);
		arms.Add ("sleeve_dallas", armSprites[19]);
		arms.Add ("sleeve_philadelphia", armSprites[20]);
		arms.Add ("sleeve_washington", armSprites[21]);
		arms.Add ("sleeve_chicago", armSprites[22]);
		arms.Add ("sleeve_greenbay", armSprites[23]);
		arms.Add ("sleeve_minnesota", armSprites[24]);
		arms.Add ("sleeve_atlanta", armSprites[25]);
		arms.Add ("sleeve_carolina", armSprites[26]);
		arms.Add ("sleeve_neworlean", armSprites[27]);
		arms.Add ("sleeve_tampabay", armSprites[28]);
		arms.Add ("sleeve_arizona", armSprites[29]);
		arms.Add ("sleeve_stlouis", armSprites[30]);
		arms.Add ("sleeve_sanfrancisco", armSprites[31]);
		arms.Add ("sleeve_seattle", armSprites[32]);
		// The sleeve entries after seattle use indices 115, 117, 119 and 122 rather than
		// continuing from 32.
		arms.Add ("sleeve_detroit", armSprites[115]);
		arms.Add ("sleeve_black", armSprites[117]);
		arms.Add ("sleeve_white", armSprites[119]);
		arms.Add ("sleeve_tdhero", armSprites[122]);


		// LEGS
		legs = new Dictionary<string, Sprite> ();
		legs.Add ("default", legSprites[0]);
		legs.Add ("default_away", legSprites[1]);
		legs.Add ("buffalo", legSprites[2]);
		legs.Add ("buffalo_away", legSprites[3]);
		legs.Add ("miami", legSprites[4]);
		legs.Add ("miami_away", legSprites[5]);
		legs.Add ("newengland", legSprites[6]);
		legs.Add ("newengland_away", legSprites[7]);
		legs.Add ("newyork1", legSprites[8]);
		legs.Add ("newyork1_away", legSprites[9]);
		legs.Add ("newyork2", legSprites[10]);
		legs.Add ("newyork2_away", legSprites[11]);
		legs.Add ("baltimore", legSprites[12]);
		legs.Add ("baltimore_away", legSprites[13]);
		legs.Add ("cincinnati", legSprites[14]);
		legs.Add ("cincinnati_away", legSprites[15]);
		legs.Add ("cleveland", legSprites[16]);
		legs.Add ("cleveland_away", legSprites[17]);
		legs.Add ("pittsburgh", legSprites[18]);
		legs.Add ("pittsburgh_away", legSprites[19]);
		legs.Add ("huston", legSprites[20]);
		legs.Add ("huston_away", legSprites[21]);
		legs.Add ("indianapolis", legSprites[22]);
		legs.Add ("indianapolis_away", legSprites[23]);
		legs.Add ("jacksonville", legSprites[24]);
		legs.Add ("jacksonville_away", legSprites[25]);
		legs.Add ("tennessee", legSprites[26]);
		legs.Add ("tennessee_away", legSprites[27]);
		legs.Add ("denver", legSprites[28]);
		legs.Add ("denver_away", legSprites[29]);
		legs.Add ("kansas", legSprites[30]);
		legs.Add ("kansas_away", legSprites[31]);
		legs.Add ("oakland", legSprites[32]);
		legs.Add ("oakland_away", legSprites[33]);
		legs.Add ("sandiego", legSprites[34]);
		legs.Add ("sandiego_away", legSprites[35]);
		legs.Add ("dallas", legSprites[36]);
		legs.Add ("dallas_away", legSprites[37]);
		legs.Add ("philadelphia", legSprites[38]);
		legs.Add ("philadelphia_away", legSprites[39]);
		legs.Add ("washington", legSprites[40]);
		legs.Add ("washington_away", legSprites[41]);
		legs.Add ("chicago", legSprites[42]);
		legs.Add ("chicago_away", legSprites[43]);
		legs.Add ("greenbay", legSprites[44]);
		legs.Add ("greenbay_away", legSprites[45]);
		legs.Add ("minnesota", legSprites[46]);
		legs.Add ("minnesota_away", legSprites[47]);
		legs.Add ("atlanta", legSprites[48]);
		legs.Add ("atlanta_away", legSprites[49]);
		legs.Add ("carolina", legSprites[50]);
		legs.Add ("carolina_away", legSprites[51]);
		legs.Add ("neworlean", legSprites[52]);
		legs.Add ("neworlean_away", legSprites[53]);
		legs.Add ("tampabay", legSprites[54]);
		legs.Add ("tampabay_away", legSprites[55]);
		legs.Add ("arizona", legSprites[56]);
		legs.Add ("arizona_away", legSprites[57]);
		legs.Add ("stlouis", legSprites[58]);
		legs.Add ("stlouis_away", legSprites[59]);
		legs.Add ("sanfrancisco", legSprites[60]);
		legs.Add ("sanfrancisco_away", legSprites[61]);
		legs.Add ("seattle", legSprites[62]);
		legs.Add ("seattle_away", legSprites[63]);
		// Legs for these later entries use indices 79 to 82, which differ from the body and head
		// indices.
		legs.Add ("detroit", legSprites[79]);
		legs.Add ("detroit_away", legSprites[80]);
		legs.Add ("tdhero", legSprites[81]);
		legs.Add ("tdhero_away", legSprites[82]);

	
		// ARMS OPPONENT
		armsOpponent = new Dictionary<string, Sprite> ();
		// Keys take the form size_tone, and GetOpponentArmSprite uses the caller's key as is; the
		// array indices do not follow the key order.
		armsOpponent.Add ("normal_european", opponentArmsSprites[9]); // default has to be normal european
		armsOpponent.Add ("normal_asian", opponentArmsSprites[6]);
		armsOpponent.Add ("normal_african", opponentArmsSprites[7]);
		armsOpponent.Add ("normal_latino", opponentArmsSprites[8]);
		armsOpponent.Add ("normal_white", opponentArmsSprites[11]);
		armsOpponent.Add ("normal_black", opponentArmsSprites[10]);
		armsOpponent.Add ("big_european", opponentArmsSprites[1]);
		armsOpponent.Add ("big_asian", opponentArmsSprites[0]);
		armsOpponent.Add ("big_african", opponentArmsSprites[5]);
		armsOpponent.Add ("big_latino", opponentArmsSprites[4]);
		armsOpponent.Add ("big_white", opponentArmsSprites[2]);
		armsOpponent.Add ("big_black", opponentArmsSprites[3]);
	}
	
	// RANDOMIZE CHARACTERS
	public void RandomizeSkin(){
		// Index 0 of PlayerUnlocker.IDs is skipped, and an ID is kept only when its unlock flag in
		// ObscuredPrefs is true.
		List<string> availablePlayers = new List<string> ();
		string[] ids = PlayerUnlocker.IDs;
		for(int i = 1; i < ids.Length; i++){
			if(ObscuredPrefs.GetBool(ids[i]))
				availablePlayers.Add(ids[i]);
		}

		// The integer Random.Range excludes its upper bound, so any kept ID can be picked. If no
		// ID is kept, Range(0, 0) returns 0 and availablePlayers[0] throws
		// ArgumentOutOfRangeException.
		int random = UnityEngine.Random.Range(0, availablePlayers.Count);

		// away is 0 or 1, which gives a half chance. The "_away" flag is only ever set to true
		// here, so a flag that was set earlier stays set when the draw is 0.
		int away = UnityEngine.Random.Range(0,2);
		if(away > 0 && ObscuredPrefs.GetBool(availablePlayers[random] + "_away_unlocked")){
			ObscuredPrefs.SetBool(availablePlayers[random] + "_away", true);
		}

		// Only the preference is written; currentPlayer keeps its old value until CheckCurrentSkin
		// runs.
		ObscuredPrefs.SetString("CurrentPlayer", availablePlayers[random]);
	}
	
	public void CheckCurrentSkin(){
		// An empty stored value is replaced with "default" before it is read back, so
		// currentPlayer is never empty after this call.
		if(ObscuredPrefs.GetString("CurrentPlayer") == string.Empty)
			ObscuredPrefs.SetString("CurrentPlayer", "default");
		
		// GET STRINGS FROM PREFS
		currentPlayer = ObscuredPrefs.GetString("CurrentPlayer");
		// Skin and sleeve choices are kept per player in plain PlayerPrefs; for player "miami" the
		// keys are "SkinColormiami" and "Sleevesmiami".
		currentSkinColor = PlayerPrefs.GetString ("SkinColor" + currentPlayer);
		currentSleevesColor = PlayerPrefs.GetString ("Sleeves" + currentPlayer);
	}

	// GET BODY SPRITE
	public Sprite GetBodySprite(){
		// For example, with currentPlayer "miami" and "miami_away" true, the key becomes
		// "miami_away" and returns bodySprites[5]. An ID with no entry logs a warning and returns
		// the "default" body.
		string player = currentPlayer;
		bool away = ObscuredPrefs.GetBool(currentPlayer + "_away");
		if(away){
			player = currentPlayer + "_away";
		}

		if (bodies.ContainsKey (player)) {
			return bodies [player];
		} else {
			Debug.LogWarning("Body sprite not found! Using Default. ID = " + currentPlayer);
			return bodies ["default"];
		}
	}
		
	// GET HEAD SPRITE
	public Sprite GetHeadSprite(){
		// Same key building and fallback as GetBodySprite, but using the heads dictionary.
		string player = currentPlayer;
		bool away = ObscuredPrefs.GetBool(currentPlayer + "_away");
		if(away){
			player = currentPlayer + "_away";
		}
		
		if (heads.ContainsKey (player)) {
			return heads [player];
		} else {
			Debug.LogWarning("Head sprite not found! Using Default. ID = " + currentPlayer);
			return heads ["default"];
		}
	}

	// GET LEGS SPRITE
	public Sprite GetLegSprite(){
		// Same key building and fallback as GetBodySprite, but using the legs dictionary; the away
		// flag is read again on each call.
		string player = currentPlayer;
		bool away = ObscuredPrefs.GetBool(currentPlayer + "_away");
		if(away){
			player = currentPlayer + "_away";
		}
		
		if (legs.ContainsKey (player)) {
			return legs [player];
		} else {
			Debug.LogWarning("Legs sprite not found! Using Default. ID = " + currentPlayer);
			return legs ["default"];
		}
	}

	// GET ARMS SPRITE
	public Sprite GetArmSprite(){

		// Sleeve and skin preferences are read again from PlayerPrefs on every call. The away flag
		// plays no part, so home and away kits share arm sprites.
		string armSpriteKey = "sleeve_skin"; // default value

		if (PlayerPrefs.GetString ("Sleeves" + currentPlayer) == "sleeve_white") {
			armSpriteKey = "sleeve_white";
		} else if (PlayerPrefs.GetString ("Sleeves" + currentPlayer) == "sleeve_black") {
			armSpriteKey = "sleeve_black";
		} else if (PlayerPrefs.GetString ("Sleeves" + currentPlayer) == "sleeve_team") {
			// With "sleeve_team" and currentPlayer "dallas", the key is "sleeve_dallas", which
			// maps to armSprites[19].
			armSpriteKey = "sleeve_" + currentPlayer;
		} else {
			// Any other sleeve value falls through to the skin colour, so "african" gives
			// armSprites[34]. An unset skin colour reads as an empty string, matches no key and
			// leads to the default below.
			armSpriteKey = PlayerPrefs.GetString ("SkinColor" + currentPlayer);
		}
	
		
		if (arms.ContainsKey (armSpriteKey)) {
			return arms [armSpriteKey];
		} else {
			Debug.LogWarning("Arms sprite not found! Using Default. ID = " + currentPlayer);
			return arms ["default"];
		}
	}


	// GET OPPONENT ARMS SPRITE
	public Sprite GetOpponentArmSprite(string key){
		// Unlike the other getters there is no fallback sprite: a missing key returns null, and
		// callers must handle that.
		if (armsOpponent.ContainsKey (key)) {
			return armsOpponent [key];
		} else {
			Debug.Log("DID NOT FIND DESIRED OPPONENT ARM COLOR " + key);
			return null;
		}
	}


	#region Instance
	/// <summary>
	/// Returns null until some instance has run Awake.
	/// </summary>
	public static PlayerSkinController GetInstance(){
		return Instance;
	}
	#endregion



	/// <summary>
	/// Run from the component's context menu in the editor. It sorts the body, head, leg and arm
	/// arrays by sprite name with string.CompareTo but leaves opponentArmsSprites as it is. Because
	/// CreateDictionaries reads fixed indices, sorting changes which sprite each key maps to. A
	/// null element in an array makes a.name throw a NullReferenceException.
	/// </summary>
	[ContextMenu ("Sort Frames by Name")]
	void DoSortFrames() {
		Array.Sort(bodySprites, delegate(Sprite a, Sprite b) {
			return a.name.CompareTo(b.name);
		});
		Array.Sort(headSprites, delegate(Sprite a, Sprite b) {
			return a.name.CompareTo(b.name);
		});
		Array.Sort(legSprites, delegate(Sprite a, Sprite b) {
			return a.name.CompareTo(b.name);
		});
		Array.Sort(armSprites, delegate(Sprite a, Sprite b) {
			return a.name.CompareTo(b.name);
		});
		Debug.Log("***ARRAYS have been sorted alphabetically!***");
	}
}
