/*
 * Runs a horizontally scrolling character picker: the children of playerHolder become
 * playersArray, and each frame (unless customizing) their distance from the center marker bends
 * them into an arc, the nearest one becomes selected, and labels, badges, lock state and purchase
 * flags are refreshed from ObscuredPrefs. While no drag is in progress the holder eases toward the
 * selected entry's slot. Public button handlers move the selection, open customization, cycle
 * per-player skin and sleeve values in PlayerPrefs, show purchase pop-ups and commit the choice.
 * selectedPlayerIndex and lastPlayerIndex are shared by Update, the arrow buttons and SwapPlayer,
 * and index 0 is handled as the random entry.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using I2.Loc;

public class UIPlayerSelect : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and returned by GetInstance, so if several instances exist the last one
	/// awakened wins.
	/// </summary>
	static UIPlayerSelect Instance;
	/// <summary>
	/// Horizontal spacing between slots in anchored units; a slot position p maps to holder x = p *
	/// -gridWidth, so position 3 gives -420.
	/// </summary>
	int gridWidth = 140;
	//Selection
	public ScrollRect scrollRect;
	public RectTransform playerHolder;
	public RectTransform center;
	public Image badgeImage;
	public GameObject newBadgeAway;
	public Text nameText;
	public Text nameTextCustomize;
	public Text nameTextBoost;
	public Text requirementsText;
	public Text bestScoreText;
	public Text totalText;
	public GameObject customizePanel;
	public GameObject basicButtons;
	public CanvasGroup scrollRectCanvasGroup;
	public Button customizeButton;
	public Button selectButton;
	public Text selectText;
	public Button likeButton;
	public GameObject boostedIcons;
	public GameObject boostFlag;
	public GameObject unlockAllFlag;
	public GameObject boostPopUp;
	public GameObject unlockAllPopUp;
	public Text boostPrice;
	public Text unlockAllPrice;
	public Button boostPurchaseButton;
	public Button unlockAllPurchaseButton;
	public Text boostTitle;
	public GameObject buttonRight;
	public GameObject buttonLeft;
	public Sprite newBadge;
	public Sprite mvpBadge;
	public Sprite superstarBadge;
	public Sprite championBadge;
	public Sprite legendBadge;
	public Sprite hallOfFameBadge;
	[SerializeField]
	UIFrontPlayerShop[] playersArray;
	/// <summary>
	/// Stays false until CreatePlayersArray runs; OnEnable uses it to decide whether to restore the
	/// scroll position itself.
	/// </summary>
	bool playersArraySet;
	/// <summary>
	/// Index of the entry currently shown as selected; Update snaps to it and every button handler
	/// acts on it.
	/// </summary>
	int selectedPlayerIndex;
	/// <summary>
	/// Entry selected on the previous frame, compared in SelectClosestCharacter so SwapPlayer runs
	/// only when the nearest entry changes.
	/// </summary>
	int lastPlayerIndex;
	/// <summary>
	/// Entry that was selected when the like button was pressed, kept so the delayed
	/// CheckLikeUnlock acts on it even if the user scrolls meanwhile.
	/// </summary>
	int likePlayerIndex;
	int amountOfPlayers;
	/// <summary>
	/// Per-entry absolute x distance to the center marker in world space, rewritten every
	/// non-customizing frame.
	/// </summary>
	float[] distance;
	bool dragging;
	bool buttonSnap;
	/// <summary>
	/// Time since the last drag ended; it drives the easing factors in SnapToSelected and is reset
	/// only by EndDrag.
	/// </summary>
	float timeOnSameCharacter;
	bool customizing;
	public PlayerSkin playerSkin;


	void Awake()
	{
		Instance = this;
		// The panel starts hidden; CustomizeButton and EndCustomizationButton toggle it
		// afterwards.
		customizePanel.SetActive (false);
	}

	void Start ()
	{
		// The entry count is taken once here, so children added later are not tracked by distance
		// or playersArray.
		amountOfPlayers = playerHolder.childCount;
		distance = new float[amountOfPlayers];
		// Must run before SetToSelected and SetScores, because both Update and SetToSelected index
		// into playersArray.
		CreatePlayersArray ();
		SetToSelected ();
		SetScores ();
	}

	void OnEnable ()
	{
		// Unity runs OnEnable before Start, so on the first enable playersArraySet is still false
		// and the position comes from the serialized playersArray; later enables leave the scroll
		// position as it was.
		if (!playersArraySet) {
			SetToSelected ();
		}

		// Showing this screen clears the pending new-unlock flag.
		ObscuredPrefs.SetBool ("NewUnlock", false);
	}

	void CreatePlayersArray ()
	{
		playersArray = new UIFrontPlayerShop[amountOfPlayers];
		for (int i = 0; i < amountOfPlayers; i++) {
			playersArray [i] = playerHolder.GetChild (i).GetComponent<UIFrontPlayerShop> ();
		}
		playersArraySet = true;
	}

	void SetToSelected ()
	{
		// Stays 0 in random mode or when no ID matches CurrentPlayer, which leaves the holder at
		// the first slot.
		int playerPosition = 0;
		if (!ObscuredPrefs.GetBool ("IsRandom")) {
			for (int i = 0; i < playersArray.Length; i++) {
				// The loop has no break, so if several entries share the stored ID the last one
				// wins.
				if (playersArray [i].GetID () == ObscuredPrefs.GetString ("CurrentPlayer")) {
					playerPosition = playersArray [i].GetPosition ();
				}
			}
		} else {
			// Delayed so the random entry is selected after this frame's setup and first updates
			// have run.
			Invoke ("SelectRandom", 0.1f);
		}
		// Jumps straight to the slot with no easing; Update then eases from here.
		playerHolder.anchoredPosition = new Vector2 (playerPosition * -gridWidth, playerHolder.anchoredPosition.y);
	}

	void SelectRandom ()
	{
		playersArray [0].Select ();
	}
		

	void SetScores ()
	{
		bestScoreText.text = ObscuredPrefs.GetInt ("HighScore").ToString ();
		totalText.text = ObscuredPrefs.GetInt ("TotalScore").ToString ();
	}

	void Update ()
	{
		// While customizing, selection is frozen so scrolling cannot change which entry is being
		// edited.
		if (!customizing) {
			CheckDistancesAndCreateArc ();
			SelectClosestCharacter ();
			UpdateUIWithPlayerData ();
		}
		// Snapping is suppressed during a drag so it does not fight the user's finger.
		if (!dragging) {
			SnapToSelected (playersArray [selectedPlayerIndex].GetPosition () * -gridWidth);
		}
	}

	void CheckDistancesAndCreateArc ()
	{
		for (int i = 0; i < amountOfPlayers; i++) {
			distance [i] = Mathf.Abs (center.transform.position.x - playersArray [i].transform.position.x);
			// Entries farther than 7 world units from center are deactivated, which also hides
			// them from view until they scroll back.
			if (distance [i] > 7) {
				playersArray [i].gameObject.SetActive (false);
			} else {
				playersArray [i].gameObject.SetActive (true);
			}
			// Lowers each entry in proportion to its distance to form an arc; a distance of 2 puts
			// it at local y = -30, while the centered one stays at 0.
			float curve = 15 * -Mathf.Abs (distance [i]);
			playersArray [i].transform.localPosition = new Vector3 (playersArray [i].transform.localPosition.x, curve, playersArray [i].transform.localPosition.z);
		}
	}

	void SelectClosestCharacter ()
	{
		// Ties go to the lowest index, because the loop returns at the first exact match.
		float minDistance = Mathf.Min (distance);
		for (int i = 0; i < amountOfPlayers; i++) {
			if (minDistance == distance [i]) {
				// SwapPlayer and its swipe sound fire only when the nearest entry changes, not on
				// every frame.
				if (i != lastPlayerIndex) {
					selectedPlayerIndex = i;
					SwapPlayer ();
				}
				lastPlayerIndex = i;
				return;
			}
		}
	}

	void SwapPlayer ()
	{
		// Deselects the previously tracked entry before selecting the new one, so at most these
		// two change state per swap.
		AudioManager.GetInstance ().PlayShopSwipe ();
		playersArray [lastPlayerIndex].Deselect ();
		playersArray [selectedPlayerIndex].Select ();
		UpdateUIWithPlayerData ();
	}

	void UpdateUIWithPlayerData ()
	{
		nameText.text = playersArray [selectedPlayerIndex].GetName ();
		nameTextCustomize.text = playersArray [selectedPlayerIndex].GetName ();
		nameTextBoost.text = playersArray [selectedPlayerIndex].GetName ();
		requirementsText.text = playersArray [selectedPlayerIndex].GetUnlockRequirements ();
		// The random entry has no customization, so its button is hidden.
		if (playersArray [selectedPlayerIndex].GetID () == "random") {
			customizeButton.gameObject.SetActive (false);
		} else {
			customizeButton.gameObject.SetActive (true);
		}
		// A true bool stored under the player's ID marks that player as unlocked; it decides both
		// button interactivity and the select label.
		if (ObscuredPrefs.GetBool (playersArray [selectedPlayerIndex].GetID ())) {
			customizeButton.interactable = true;
			selectButton.interactable = true;
			selectText.text = LocalizationManager.GetTermTranslation ("SELECT");
		} else {
			customizeButton.interactable = false;
			selectButton.interactable = false;
			selectText.text = LocalizationManager.GetTermTranslation ("LOCKED");
		}
		// For this one ID, while it is still locked, the select button is replaced by the like
		// button; every other ID restores the select button.
		if (playersArray [selectedPlayerIndex].GetID () == "tdhero") {
			if (!ObscuredPrefs.GetBool ("tdhero")) {
				ChangeSelectToLike ();
			}
		} else {
			ChangeLikeToSelect ();
		}
		// The new badge is shown once and then cleared on the entry, so the next refresh falls
		// through to the earned badge.
		if (playersArray [selectedPlayerIndex].GetNewStatus ()) {
			badgeImage.sprite = newBadge;
			playersArray [selectedPlayerIndex].DisableNewStatus ();
		} else {
			// Stored badge levels 1 to 5 map to the five badge sprites; 0 or any other value
			// clears the image.
			int badgeStats = ObscuredPrefs.GetInt (playersArray [selectedPlayerIndex].GetID () + "Badge");
			if (badgeStats == 0) {
				badgeImage.sprite = null;
			} else if (badgeStats == 1) {
				badgeImage.sprite = mvpBadge;
			} else if (badgeStats == 2) {
				badgeImage.sprite = superstarBadge;
			} else if (badgeStats == 3) {
				badgeImage.sprite = championBadge;
			} else if (badgeStats == 4) {
				badgeImage.sprite = legendBadge;
			} else if (badgeStats == 5) {
				badgeImage.sprite = hallOfFameBadge;
			} else {
				badgeImage.sprite = null;
			}
		}
		// Like the new badge, the away marker is shown once and then cleared.
		if (playersArray [selectedPlayerIndex].GetNewAwayStatus ()) {
			newBadgeAway.SetActive (true);
			playersArray [selectedPlayerIndex].DisableNewAwayStatus ();
		} else {
			newBadgeAway.SetActive (false);
		}
		// Boosted players show the boosted icons instead of the boost offer; the random entry
		// shows neither.
		if (ObscuredPrefs.GetBool (playersArray [selectedPlayerIndex].GetID () + "_boosted")) {
			boostFlag.SetActive (false);
			boostedIcons.SetActive (true);
		} else if (playersArray [selectedPlayerIndex].GetID () == "random") {
			boostFlag.SetActive (false);
			boostedIcons.SetActive (false);
		} else {
			boostFlag.SetActive (true);
			boostedIcons.SetActive (false);
		}
		if (ObscuredPrefs.GetBool ("UnlockAll")) {
			unlockAllFlag.SetActive (false);
		} else {
			unlockAllFlag.SetActive (true);
		}
		SetArrowButtons ();
	}

	void SetArrowButtons ()
	{
		// At index 0 the left arrow hides, and the right arrow appears only when there is more
		// than one entry; with a single entry this branch wins over the last-index branch.
		if (selectedPlayerIndex == 0) {
			buttonLeft.SetActive (false);
			buttonRight.SetActive (amountOfPlayers > 1);
		} else if (selectedPlayerIndex == amountOfPlayers - 1) {
			buttonRight.SetActive (false);
			buttonLeft.SetActive (true);
		} else {
			buttonLeft.SetActive (true);
			buttonRight.SetActive (true);
		}
	}

	void SnapToSelected (int position)
	{
		// Both lerp factors grow with time since the drag ended: after 1 s the position factor is
		// 0.5 and the velocity factor 0.25; the position reaches the target at 2 s and leftover
		// velocity is zeroed by 4 s.
		timeOnSameCharacter += Time.deltaTime;
		float timeCounter = timeOnSameCharacter / 2;
		// Scroll inertia is damped toward zero so the ScrollRect stops pushing the holder away
		// from the target.
		scrollRect.velocity = new Vector2 (Mathf.Lerp (scrollRect.velocity.x, 0, Mathf.Clamp (timeOnSameCharacter / 4, 0, 1)), 0);
		float newX = Mathf.Lerp (playerHolder.anchoredPosition.x, position, Mathf.Clamp(timeCounter, 0, 1));
		Vector2 newPosition = new Vector2 (newX, playerHolder.anchoredPosition.y);
		playerHolder.anchoredPosition = newPosition;
	}

	public void CustomizeButton ()
	{
		// Set before the loop so Update stops reactivating entries by distance while only the
		// chosen one is visible.
		customizing = true;
		playersArray [selectedPlayerIndex].Customize ();
		for (int i = 0; i < playersArray.Length; i++) {
			if (i != selectedPlayerIndex) {
				playersArray [i].gameObject.SetActive (false);
			}
		}
		customizePanel.SetActive (true);
		basicButtons.SetActive (false);
		// Blocks touches on the scroll area so the hidden carousel cannot be dragged while
		// customizing.
		scrollRectCanvasGroup.blocksRaycasts = false;
	}

	public string GetCustomizedPlayerID ()
	{
		return playersArray [selectedPlayerIndex].GetID ();
	}

	public void EndCustomizationButton ()
	{
		customizing = false;
		customizePanel.SetActive (false);
		basicButtons.SetActive (true);
		scrollRectCanvasGroup.blocksRaycasts = true;
		// Reselects the entry to restore its normal presentation after Customize.
		playersArray [selectedPlayerIndex].Select ();
	}

	public void SkinColorNext ()
	{
		// Cycles european → african → asian → latino → european; any other stored value, including
		// a missing key, matches no case and nothing is written.
		string skin = PlayerPrefs.GetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID ());
		switch (skin) {
		case "european":
			// The shared key holds the latest choice, and the per-ID key keeps each player's own
			// value.
			PlayerPrefs.SetString ("SkinColor", "african");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "african");
			break;
		case "african":
			PlayerPrefs.SetString ("SkinColor", "asian");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "asian");
			break;
		case "asian":
			PlayerPrefs.SetString ("SkinColor", "latino");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "latino");
			break;
		case "latino":
			PlayerPrefs.SetString ("SkinColor", "european");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "european");
			break;
		}
		// Redraws the entry so the new value is visible at once.
		playersArray [selectedPlayerIndex].SetTeamSprites ();
	}

	public void SkinColorPrevious ()
	{
		// Reverse of SkinColorNext's cycle, with the same no-op for unknown values.
		string skin = PlayerPrefs.GetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID ());
		switch (skin) {
		case "latino":
			PlayerPrefs.SetString ("SkinColor", "asian");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "asian");
			break;
		case "asian":
			PlayerPrefs.SetString ("SkinColor", "african");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "african");
			break;
		case "african":
			PlayerPrefs.SetString ("SkinColor", "european");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "european");
			break;
		case "european":
			PlayerPrefs.SetString ("SkinColor", "latino");
			PlayerPrefs.SetString ("SkinColor" + playersArray [selectedPlayerIndex].GetID (), "latino");
			break;
		}
		playersArray [selectedPlayerIndex].SetTeamSprites ();
	}

	public void SleeveNext ()
	{
		// Away kits add a fourth option, team sleeves; home kits cycle only black, white and skin.
		bool status = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID () + "_away");
		string sleeve = PlayerPrefs.GetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID ());
		if (status) {
			switch (sleeve) {
			case "sleeve_team":
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			case "sleeve_black":
				PlayerPrefs.SetString ("Sleeves", "sleeve_white");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_white");
				break;
			case "sleeve_white":
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			case "sleeve_skin":
				PlayerPrefs.SetString ("Sleeves", "sleeve_team");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_team");
				break;
			// An unknown or missing value restarts the away cycle at team sleeves.
			default:
				PlayerPrefs.SetString ("Sleeves", "sleeve_team");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_team");
				break;
			}
		} else {
			switch (sleeve) {
			case "sleeve_black":
				PlayerPrefs.SetString ("Sleeves", "sleeve_white");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_white");
				break;
			case "sleeve_white":
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			case "sleeve_skin":
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			// An unknown value, including sleeve_team carried over from an away kit, restarts the
			// home cycle at black.
			default:
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			}
		}
		playersArray [selectedPlayerIndex].SetTeamSprites ();
	}

	public void SleevePrevious ()
	{
		// Mirror of SleeveNext: away steps skin → white → black → team → skin, home steps skin →
		// white → black → skin.
		bool status = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID () + "_away");
		string sleeve = PlayerPrefs.GetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID ());
		if (status) {
			switch (sleeve) {
			case "sleeve_skin":
				PlayerPrefs.SetString ("Sleeves", "sleeve_white");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_white");
				break;
			case "sleeve_white":
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			case "sleeve_black":
				PlayerPrefs.SetString ("Sleeves", "sleeve_team");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_team");
				break;
			case "sleeve_team":
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			default:
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			}
		} else {
			switch (sleeve) {
			case "sleeve_skin":
				PlayerPrefs.SetString ("Sleeves", "sleeve_white");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_white");
				break;
			case "sleeve_white":
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			case "sleeve_black":
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			default:
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			}
		}
		playersArray [selectedPlayerIndex].SetTeamSprites ();
	}

	public void ToggleHomeAway ()
	{
		bool status = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID () + "_away");
		// Switching back to home swaps team sleeves for skin, since the home cycle has no team
		// sleeve option.
		if (status) {
			ObscuredPrefs.SetBool (playersArray [selectedPlayerIndex].GetID () + "_away", false);
			// Only the per-ID key is rewritten here, unlike the sleeve cycling methods, which also
			// write the shared key.
			if (PlayerPrefs.GetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID ()) == "sleeve_team") {
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
			}
		} else {
			ObscuredPrefs.SetBool (playersArray [selectedPlayerIndex].GetID () + "_away", true);
		}
		playersArray [selectedPlayerIndex].SetTeamSprites ();
	}

	public void ToggleSleeves ()
	{
		// Applies the same away and home sleeve cycles as SleeveNext.
		bool status = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID () + "_away");
		string sleeve = PlayerPrefs.GetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID ());
		if (status) {
			switch (sleeve) {
			case "sleeve_team":
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			case "sleeve_black":
				PlayerPrefs.SetString ("Sleeves", "sleeve_white");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_white");
				break;
			case "sleeve_white":
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			case "sleeve_skin":
				PlayerPrefs.SetString ("Sleeves", "sleeve_team");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_team");
				break;
			default:
				PlayerPrefs.SetString ("Sleeves", "sleeve_team");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_team");
				break;
			}
		} else {
			switch (sleeve) {
			case "sleeve_black":
				PlayerPrefs.SetString ("Sleeves", "sleeve_white");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_white");
				break;
			case "sleeve_white":
				PlayerPrefs.SetString ("Sleeves", "sleeve_skin");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_skin");
				break;
			case "sleeve_skin":
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			default:
				PlayerPrefs.SetString ("Sleeves", "sleeve_black");
				PlayerPrefs.SetString ("Sleeves" + playersArray [selectedPlayerIndex].GetID (), "sleeve_black");
				break;
			}
		}
		playersArray [selectedPlayerIndex].SetTeamSprites ();
	}

	public void SelectButton ()
	{
		// The choice is saved before sprites change, so ChangeSprites can read the new
		// CurrentPlayer.
		ChooseTeam ();
		playerSkin.ChangeSprites();
		// After a game over the current scene is reloaded; otherwise the picker is just hidden.
		if (GameController.GetInstance ().IsGameOver ()) {
			Application.LoadLevel (Application.loadedLevel);
		} else {
			UIController.GetInstance ().HidePlayerSelect ();
		}
	}

	public void ChooseTeam ()
	{
		string selectedID;
		// Index 0 is the random entry: a concrete unlocked player is picked now, and IsRandom
		// makes SetToSelected return to the random entry next time.
		if (selectedPlayerIndex == 0) {
			selectedID = RandomizedPlayer ();
			ObscuredPrefs.SetBool ("IsRandom", true);
		} else {
			selectedID = playersArray [selectedPlayerIndex].GetID ();
			ObscuredPrefs.SetBool ("IsRandom", false);
		}
		ObscuredPrefs.SetString ("CurrentPlayer", selectedID);
		Debug.Log ("Selected team: " + selectedID);
	}

	public void LikeButton ()
	{
		// The flag is saved before the external page opens, so the unlock check can see it even if
		// the app loses focus.
		ObscuredPrefs.SetBool ("Liked", true);
		ObscuredPrefs.Save ();
		Application.OpenURL ("https://m.facebook.com/ixbedor");
		likePlayerIndex = selectedPlayerIndex;
		// Waits one second, then rechecks unlocks for the entry remembered in likePlayerIndex.
		Invoke ("CheckLikeUnlock", 1f);
	}

	void CheckLikeUnlock ()
	{
		// Unlocks are recomputed first so the entry's own checks and the UI refresh see the new
		// state.
		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();
		playersArray [likePlayerIndex].CheckIfUnlocked ();
		playersArray [likePlayerIndex].CheckNewStatus ();
		playersArray [likePlayerIndex].SetAnimation ();
		UpdateUIWithPlayerData ();
		ChangeLikeToSelect ();
	}

	void ChangeSelectToLike ()
	{
		likeButton.gameObject.SetActive (true);
		selectButton.gameObject.SetActive (false);
	}

	void ChangeLikeToSelect ()
	{
		likeButton.gameObject.SetActive (false);
		selectButton.gameObject.SetActive (true);
	}

	public void ButtonRight ()
	{
		// Deselects the entry at likePlayerIndex before moving; SwapPlayer then deselects
		// lastPlayerIndex and selects the new index.
		playersArray [likePlayerIndex].Deselect ();
		// Clamped at the last entry, so at the end SwapPlayer reselects the same entry.
		if (selectedPlayerIndex < amountOfPlayers - 1) {
			selectedPlayerIndex++;
		}
		SwapPlayer ();
	}

	public void ButtonLeft ()
	{
		playersArray [likePlayerIndex].Deselect ();
		// Clamped at 0 in the same way as ButtonRight.
		if (selectedPlayerIndex > 0) {
			selectedPlayerIndex--;
		}
		SwapPlayer ();
	}

	public void BeginDrag ()
	{
		dragging = true;
	}

	public void EndDrag ()
	{
		// Restarting the timer makes SnapToSelected ease in slowly after each release.
		timeOnSameCharacter = 0;
		dragging = false;
	}

	public void ShowUnlockAll ()
	{
		unlockAllPrice.text = UnibillIntegration.unlockAllPrice;
		// An empty price text disables purchasing; the pop-up still opens.
		if (unlockAllPrice.text == string.Empty) {
			unlockAllPurchaseButton.interactable = false;
		} else {
			unlockAllPurchaseButton.interactable = true;
		}
		unlockAllPopUp.SetActive (true);
	}

	public void HideUnlockAll ()
	{
		unlockAllPopUp.SetActive (false);
	}

	public void ShowBoost ()
	{
		// A locked player's boost is offered as boost-and-unlock, so the title follows the unlock
		// flag.
		if (ObscuredPrefs.GetBool (playersArray [selectedPlayerIndex].GetID ())) {
			boostTitle.text = LocalizationManager.GetTermTranslation ("BOOST");
		} else {
			boostTitle.text = LocalizationManager.GetTermTranslation ("BOOST AND UNLOCK");
		}
		boostPrice.text = UnibillIntegration.boostPrice;
		if (boostPrice.text == string.Empty) {
			boostPurchaseButton.interactable = false;
		} else {
			boostPurchaseButton.interactable = true;
		}
		boostPopUp.SetActive (true);
	}

	public void HideBoost ()
	{
		boostPopUp.SetActive (false);
	}

	public void UnlockAllIAP ()
	{
		UnibillIntegration.GetInstance ().PurchaseItem ("com.ixbedor.touchdownhero2.unlockall");
	}

	public void BoostIAP ()
	{
		// The product identifier is a fixed prefix followed by the selected player's ID, so each
		// player has its own boost product.
		UnibillIntegration.GetInstance ().PurchaseItem ("com.ixbedor.touchdownhero2.boost." + playersArray [selectedPlayerIndex].GetID ());
	}

	public void UpdatePlayersAfterPurchase ()
	{
		// Every entry is refreshed, since an unlock-all purchase can affect all of them.
		for (int i = 0; i < playersArray.Length; i++) {
			playersArray [i].CheckIfUnlocked ();
			playersArray [i].CheckBoostedStatus ();
		}
	}

	public string GetCurrentPlayerName (string currentID)
	{
		for (int i = 0; i < playersArray.Length; i++) {
			if (currentID == playersArray [i].GetID ()) {
				return playersArray [i].GetName ();
			}
		}
		// Returned when no entry has the given ID.
		return "-";
	}

	string RandomizedPlayer ()
	{
		List<string> availablePlayers = new List<string> ();
		// Starts at 1 to skip the random entry and keeps only IDs whose unlock flag is true.
		for (int i = 1; i < playerHolder.childCount; i++) {
			if (ObscuredPrefs.GetBool (playersArray [i].GetID ())) {
				availablePlayers.Add (playersArray [i].GetID ());
			}
		}
		// The integer form of Random.Range excludes its maximum, so random falls in 0 to Count - 1
		// and away is 0 or 1.
		int random = UnityEngine.Random.Range (0, availablePlayers.Count);
		int away = UnityEngine.Random.Range (0, 2);
		// On a coin flip the away kit is switched on, but only if that player's away kit is
		// unlocked; a failed flip leaves the stored kit as it was.
		if (away > 0 && ObscuredPrefs.GetBool (availablePlayers [random] + "_away_unlocked")) {
			ObscuredPrefs.SetBool (availablePlayers [random] + "_away", true);
		}
		return availablePlayers [random];
	}

	public static UIPlayerSelect GetInstance ()
	{
		return Instance;
	}
}
