// Jobs 12-17: unlocks, player select, customize, options, purchases and Play Games; then the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks unlocks, player select, customize, options, purchases and Play Games by driving the
/// running game. Each test reaches the menu through ToMenu or an opener helper. It then sends Do
/// command strings such as clicks, drags, key presses and waits, and reads the results back from
/// ObscuredPrefs flags, PlayerPrefs keys, UI objects found by name and the log in Output. When a
/// test needs a given history, it writes that history straight into the prefs before calling a
/// check, so the rules can be hit without playing many runs. Most tests end with NoExceptions.
/// </summary>
public class ProgressTests : GameTest
{
	// The products as the inventory lists them (the ids the scripts buy).
	static string Product (string suffix) { return Unibiller.AllPurchasableItems.Single (i => i.Id.EndsWith ("." + suffix)).Id; }

	/// <summary>
	/// Product finds an id by its ending after a dot through Single, so an inventory with no match,
	/// or with two products ending in the same suffix, throws and fails every test that uses it.
	/// </summary>
	static string RemoveAdsId { get { return Product ("removeads"); } }

	static string UnlockAllId { get { return Product ("unlockall"); } }

	[Fact]
	public void Job12_FirstLaunchUnlocksStartersAndAFinishedRunUnlocksTeamsAndAwayKit ()
	{
		ToMenu ();
		// A first launch leaves random and default unlocked and default marked new, while teams
		// with goals stay locked.
		Assert.True (Flag ("random") && Flag ("default") && Flag ("default_isNew"));
		Assert.False (Flag ("philadelphia"));
		PlayerUnlocker unlocker = PlayerUnlocker.GetInstance ();
		// Though both random and default are flagged, the unlocker counts one team here.
		Assert.Equal (1, unlocker.GetUnlockedTeamsAmount ());

		// A best of 4 from earlier runs and 14 touchdowns with the default team: this run's touchdown makes 15.
		ObscuredPrefs.SetInt ("HighScore", 4);
		ObscuredPrefs.SetInt ("Touchdownsdefault", 14);
		// The run is started and given a second before the touchdown and game over are raised
		// straight on the controller, so the run scores exactly one.
		Do ("click PlayButton", "set PlayerController.godMode true", "wait 1");
		GameController.GetInstance ().Touchdown ();
		GameController.GetInstance ().GameOver ();

		// One touchdown leaves the best at 4, which meets washington's goal as well as
		// philadelphia's, while atlanta's total goal of 15 is out of reach of a total of one.
		Assert.True (Flag ("philadelphia") && Flag ("washington"));
		Assert.False (Flag ("atlanta"));
		// The 14 stored plus this run's 1 give 15, the default team's away goal, so the away kit
		// unlocks and is flagged new, and NewUnlock is set.
		Assert.Equal (15, ObscuredPrefs.GetInt ("Touchdownsdefault"));
		Assert.True (Flag ("default_away_unlocked") && Flag ("default_isNewAway") && Flag ("NewUnlock"));
		// Three teams are now counted: default, philadelphia and washington, the same three the
		// random card picks from below.
		Assert.Equal (3, unlocker.GetUnlockedTeamsAmount ());
		Assert.Equal (1, unlocker.GetUnlockedAwaysAmount ());
		NoExceptions ();
	}

	[Fact]
	public void Job13_PlayerSelectBrowsesCardsShowsPricesAndTheLikedHeroIsChosenAndWorn ()
	{
		OpenPlayerSelect ();
		UIPlayerSelect select = UIPlayerSelect.GetInstance ();
		// The screen opens on the default card, named Team Blue, which is already unlocked.
		Assert.Equal ("Team Blue", select.nameText.text);
		Assert.Equal ("SELECT", select.selectText.text);
		Do ("click CustomizeButton");
		// Host.Execute reports the command as carried out even though the scroll refuses the drag
		// while the customize panel is open; the refusal shows only in Output, and the unchanged
		// name after Done shows nothing moved.
		Assert.True (Host.Execute ("drag ScrollRect -300"));
		Assert.Contains ("ScrollRect: the object does not take the drag now", Output);
		Do ("wait 1", "click DoneButton");
		Assert.Equal ("Team Blue", select.nameText.text);

		Do ("click ButtonRight", "wait 1");
		Assert.Equal ("Buffalo", select.nameText.text);
		// A locked card shows its goals and a LOCKED label, and its select button is disabled.
		Assert.Equal ("Score 17 TDs\nin one game\nor 400 TDs in total", select.requirementsText.text);
		Assert.Equal ("LOCKED", select.selectText.text);
		Assert.False (select.selectButton.interactable);
		// Cards are 140 apart and the holder sits at minus 140 times the centred card's position,
		// so -280 means Buffalo is at position 2, one right of Team Blue at 1.
		Assert.Equal (-280f, select.playerHolder.anchoredPosition.x, 1);
		// Card 2 is the centred Buffalo card; its neighbour at index 3 must sit more than one unit
		// lower.
		Assert.True (Card (3).transform.localPosition.y < Card (2).transform.localPosition.y - 1);

		Do ("click BoostFlag");
		// The boost and unlock-all pop-ups show the prices read from the store inventory, the same
		// values Job16 checks.
		Assert.Equal ("BOOST AND UNLOCK", select.boostTitle.text);
		Assert.Equal ("$0.99", select.boostPrice.text);
		Do ("click BoostPopUp/CloseButton", "click UnlockAllFlag");
		Assert.Equal ("$4.99", select.unlockAllPrice.text);
		Assert.True (select.unlockAllPurchaseButton.interactable);
		Do ("click UnlockAllPopUp/CloseButton");

		// A swipe of -300 with four seconds to settle lands on some card beyond position 3, and
		// the holder then rests exactly on that card's slot.
		Do ("drag ScrollRect -300", "wait 4");
		UIFrontPlayerShop swiped = select.playerHolder.gameObject.GetComponentsInChildren<UIFrontPlayerShop> ().Single (c => c.GetName () == select.nameText.text);
		Assert.True (swiped.GetPosition () > 3);
		Assert.Equal (swiped.GetPosition () * -140f, select.playerHolder.anchoredPosition.x, 3);

		// From wherever the swipe stopped, clicks go right up to position 34, the last card; from
		// position 5, for example, that is 29 clicks.
		for (int i = swiped.GetPosition (); i < 34; i++) Do ("click ButtonRight", "wait 0.05");
		Do ("wait 0.5");
		Assert.Equal ("Hero", select.nameText.text);
		// The Hero card has no goal to meet: a like button stands in for select, and the right
		// arrow is hidden because it is the last card.
		Assert.True (select.likeButton.gameObject.activeSelf);
		Assert.False (select.selectButton.gameObject.activeSelf);
		Assert.False (select.buttonRight.activeSelf);

		// Liking sets the state tdhero needs, and once the team unlocks the select button shows
		// and works.
		Do ("click BasicButtons/LikeButton", "wait 1.1");
		Assert.True (Flag ("tdhero"));
		Assert.True (select.selectButton.gameObject.activeSelf && select.selectButton.interactable);

		Do ("click SelectButton", "wait 0.6");
		// Selecting saves the team, dresses the menu's player in the hero body Body90 and returns
		// to the main menu.
		Assert.Equal ("tdhero", ObscuredPrefs.GetString ("CurrentPlayer"));
		Assert.Equal ("Body90", Named ("SelectedPlayer").GetComponent<PlayerSkin> ().body.sprite.name);
		Assert.False (select.gameObject.activeSelf);
		Assert.True (Named ("MainMenu").activeSelf);
		NoExceptions ();
	}

	[Fact]
	public void Job14_CustomizeShowsTheKitAndCyclesSkinSleevesAndHomeAway ()
	{
		ToMenu ();
		// 15 touchdowns with default and the away check unlock the default away kit, so the
		// home/away arrows become usable.
		ObscuredPrefs.SetInt ("Touchdownsdefault", 15);
		PlayerUnlocker.GetInstance ().CheckAwayUnlocks ();
		Do ("click MainMenu/PlayerSelectButton", "wait 0.6", "click CustomizeButton");
		UIPlayerCustomize customize = Find<UIPlayerCustomize> ();
		UIFrontPlayerShop card = Card (1);
		UIPlayerSpritesData sprites = UIPlayerSpritesData.GetInstance ();
		// The locked label shows the touchdown count wrapped in a rich-text size tag, exactly as
		// written.
		Assert.Equal ("TOUCHDOWNS:    <size=64>15</size>", customize.lockedText.text);
		Assert.Equal ("HOME", customize.unlockedText.text);
		Assert.True (customize.homeAwayRight.interactable);

		// NextSkin follows the same cycle as the game; the choice is saved under both the per-team
		// key and the plain SkinColor key, and the card's head follows it.
		string skin = PlayerPrefs.GetString ("SkinColordefault");
		Do ("click SkinRight");
		Assert.Equal (NextSkin (skin), PlayerPrefs.GetString ("SkinColordefault"));
		Assert.Equal (NextSkin (skin), PlayerPrefs.GetString ("SkinColor"));
		Assert.Equal (sprites.GetHeadSprite ("default_" + NextSkin (skin)), card.head.sprite);
		Do ("click SkinLeft");
		Assert.Equal (skin, PlayerPrefs.GetString ("SkinColordefault"));

		Do ("click SleeveRight");
		// One step right from the starting sleeve gives black; right then left comes back to
		// black, and the toggle then leaves white.
		Assert.Equal ("sleeve_black", PlayerPrefs.GetString ("Sleevesdefault"));
		Do ("click SleeveRight", "click SleeveLeft", "click SleeveToggle");
		Assert.Equal ("sleeve_white", PlayerPrefs.GetString ("Sleevesdefault"));
		Assert.Equal (sprites.GetArmSprite ("sleeve_white"), card.arml.sprite);

		// Both toggles below go through the left arrow, and the card's body follows the kit.
		ToggleHomeAway ();
		Assert.True (Flag ("default_away"));
		Assert.Equal ("AWAY", customize.unlockedText.text);
		Assert.Equal (sprites.GetBodySprite ("default_away"), card.body.sprite);
		// Away sleeves go on to skin, then the team colour; going home drops the team sleeve.
		Do ("click SleeveRight", "click SleeveRight");
		Assert.Equal ("sleeve_team", PlayerPrefs.GetString ("Sleevesdefault"));
		// The team sleeve is saved as sleeve_team but drawn with the sleeve_default arm sprite.
		Assert.Equal (sprites.GetArmSprite ("sleeve_default"), card.arml.sprite);
		ToggleHomeAway ();
		Assert.Equal ("HOME", customize.unlockedText.text);
		Assert.Equal ("sleeve_skin", PlayerPrefs.GetString ("Sleevesdefault"));
		Assert.Equal (sprites.GetBodySprite ("default"), card.body.sprite);

		Do ("click DoneButton");
		Assert.False (customize.gameObject.activeSelf);
		NoExceptions ();
	}

	[Fact]
	public void Job15_OptionsSetAudioHandFingerDistanceLanguageAndLogInLabel ()
	{
		OpenOptions ();
		UIOptions options = Find<UIOptions> ();
		Do ("click Options/SfxButton", "click Options/MusicButton");
		// Muting a group drops its mixer volume to -100 and saves the choice as the string false;
		// unmuting gives 0 and true.
		Assert.Equal (-100f, Mixer ("SfxVolume"));
		Assert.Equal (-100f, Mixer ("MusicVolume"));
		Assert.Equal ("false", PlayerPrefs.GetString ("sfx"));
		Assert.Equal ("false", PlayerPrefs.GetString ("music"));
		Assert.Equal ("SfxOff", options.sfxIcon.sprite.name);
		Do ("click Options/SfxButton");
		Assert.Equal (0f, Mixer ("SfxVolume"));
		Assert.Equal ("true", PlayerPrefs.GetString ("sfx"));

		Do ("click Options/HandButton");
		// The hand button flips LeftHanded and its label with it.
		Assert.True (Flag ("LeftHanded"));
		Assert.Equal ("LEFT HANDED", options.handSideText.text);

		// Setting the slider value directly takes the same path as a drag: the controller's touch
		// distance and the saved value follow it, and the default button puts both back to 1.5.
		options.fingerDistanceSlider.value = 2.25f;
		Assert.Equal (2.25f, PlayerController.GetInstance ().touchDistance);
		Assert.Equal (2.25f, ObscuredPrefs.GetFloat ("FingerDistance"));
		Do ("click DefaultFingerDistanceButton");
		Assert.Equal (1.5f, PlayerController.GetInstance ().touchDistance);
		Assert.Equal (1.5f, ObscuredPrefs.GetFloat ("FingerDistance"));

		// Each click of the languages button moves to the next language, seen in the left-handed
		// label in Spanish, Portuguese, French and then English again, so four clicks end where
		// they began.
		string[] labels = { "ZURDO", "CANHOTO", "GAUCHER", "LEFT HANDED" };
		foreach (string label in labels) {
			Do ("click LanguagesButton");
			Assert.Equal (label, options.handSideText.text);
		}
		Assert.Equal ("English (United States)", I2.Loc.LocalizationManager.CurrentLanguage);

		// Play Games signs in at launch, so the label starts at LOG OUT; each click flips the
		// sign-in and the label.
		Text login = Named ("LogInButton").GetComponentsInChildren<Text> ()[0];
		Assert.Equal ("LOG OUT", login.text);
		Do ("click LogInButton", "wait 0.6");
		Assert.False (Social.localUser.authenticated);
		Assert.Equal ("LOG IN", login.text);
		Do ("click LogInButton", "wait 0.6");
		Assert.Equal ("LOG OUT", login.text);
		NoExceptions ();
	}

	[Fact]
	public void Job16_PurchasesReadInventoryPricesGrantPaidRemoveAdsAndRestore ()
	{
		OpenOptions ();
		// The prices come from the store inventory once the options screen has opened.
		Assert.Equal ("$1.99", UnibillIntegration.removeAdsPrice);
		Assert.Equal ("$4.99", UnibillIntegration.unlockAllPrice);
		Assert.Equal ("$0.99", UnibillIntegration.boostPrice);

		// SetPaidForTest marks this one product as paid; without it the purchase is refused, as
		// the Billing test below shows.
		Unibiller.SetPaidForTest (RemoveAdsId);
		Do ("click Options/RemoveAdsButton", "wait 0.1");
		Assert.True (Flag ("AdsRemoved"));
		// Remove ads grants nothing else: no unlock-all, and still one team.
		Assert.False (Flag ("UnlockAll"));
		Assert.Equal (1, PlayerUnlocker.GetInstance ().GetUnlockedTeamsAmount ());
		// The store took one payment, the remove-ads button is gone and the loading overlay is
		// closed.
		Assert.Equal (1, Unibiller.GetPurchaseCount (RemoveAdsId));
		Assert.False (Find<UIOptions> ().removeAds.activeSelf);
		Assert.False (Named ("LoadingIAP").activeSelf);

		// Restore replays the owned purchase and closes the overlay when done.
		Do ("click RestoreButton", "wait 0.1");
		Assert.Contains ("[Unibill] purchase of " + RemoveAdsId + " restored", Output);
		Assert.Contains ("Transactions restored.", Output);
		Assert.False (Named ("LoadingIAP").activeSelf);
		NoExceptions ();
	}

	[Fact]
	public void Job17_PlayGamesSignsInAtLaunchGetsScoresAndAchievementsAndShowsItsScreens ()
	{
		ToMenu ();
		// Play Games is made the active social platform and signs in during launch.
		Assert.Same (PlayGamesPlatform.Instance, Social.Active);
		Assert.True (Social.localUser.authenticated);
		Assert.Contains ("You've logged in", Output);

		Do ("click PlayButton", "set PlayerController.godMode true", "wait 1");
		// Two touchdowns 3.1 seconds apart give a score of 2, which game over then reports.
		GameController.GetInstance ().Touchdown ();
		Wait (3.1f);
		GameController.GetInstance ().Touchdown ();
		GameController.GetInstance ().GameOver ();
		// On a fresh install best and total are both this run's 2, and a best of 2 meets
		// philadelphia's goal, so its achievement reports 100.
		Assert.Equal (2, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_BEST"]);
		Assert.Equal (2, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_TOTAL"]);
		Assert.Equal (100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_PHILADELPHIA"]);

		Do ("click GameOver/LeaderboardsButton", "click GameOver/AchievementsButton");
		Assert.Contains ("[PlayGames] Leaderboards (", Output);
		Assert.Contains ("[PlayGames] Achievements (", Output);

		// LogOut and LogIn flip the signed-in state directly.
		SocialController.GetInstance ().LogOut ();
		Assert.False (Social.localUser.authenticated);
		SocialController.GetInstance ().LogIn ();
		Assert.True (Social.localUser.authenticated);
		NoExceptions ();
	}

	// ---- PlayerUnlocker ----

	[Fact]
	public void Unlocker_BestTotalAndGamesPlayedEachUnlockAtTheirGoal ()
	{
		ToMenu ();
		ObscuredPrefs.SetInt ("HighScore", 2);
		ObscuredPrefs.SetInt ("TotalScore", 15);
		ObscuredPrefs.SetInt ("GamesPlayed", 25);
		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();
		// best 2 of philadelphia, not 4 of washington; total 15 of atlanta (best 5), not 30 of carolina; 25 games of chicago, not 50.
		Assert.True (Flag ("philadelphia") && Flag ("atlanta") && Flag ("chicago"));
		Assert.False (Flag ("washington") || Flag ("carolina") || Flag ("newyork2"));
		// A goal of 0 is no goal: twice-in-a-row teams and the hero team stay locked.
		Assert.False (Flag ("tampabay") || Flag ("tdhero"));
		// A team unlocked by a check is also flagged new.
		Assert.True (Flag ("chicago_isNew"));
		NoExceptions ();
	}

	[Fact]
	public void Unlocker_TwiceInARowNeedsBothRunsAndHeroOnlyTheLike ()
	{
		ToMenu ();
		// tampabay needs 5 in each of the last two runs: 6 then 4 and 4 then 6 each fall short
		// once, 5 and 5 pass, and jacksonville asks for more.
		Runs (6, 4);
		Assert.False (Flag ("tampabay"));
		Runs (4, 6);
		Assert.False (Flag ("tampabay"));
		Runs (5, 5);
		Assert.True (Flag ("tampabay"));
		Assert.False (Flag ("jacksonville"));

		// With every goal far exceeded, all scored teams unlock, yet tdhero waits for Liked and
		// unlocks only at the next check.
		ObscuredPrefs.SetInt ("HighScore", 100);
		ObscuredPrefs.SetInt ("TotalScore", 1000);
		ObscuredPrefs.SetInt ("GamesPlayed", 1000);
		Runs (100, 100);
		Assert.True (Flag ("cleveland") && Flag ("cincinnati"));
		Assert.False (Flag ("tdhero"));
		ObscuredPrefs.SetBool ("Liked", true);
		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();
		Assert.True (Flag ("tdhero"));
		NoExceptions ();
	}

	[Fact]
	public void Unlocker_AwayKitNeeds100TouchdownsForTeamsOtherThanDefault ()
	{
		ToMenu ();
		// Philadelphia's away kit needs 100 touchdowns with that team, so 99 leaves it locked.
		Assert.False (AwayAfter ("philadelphia", 99));
		Assert.True (AwayAfter ("philadelphia", 100));
		NoExceptions ();
	}

	[Fact]
	public void Unlocker_FirstLaunchUnlocksAndTheMigrationRunOnlyOnce ()
	{
		ToMenu ();
		// An install from before the twice-in-a-row rule: a best of 13 and no migration yet.
		ObscuredPrefs.SetInt ("HighScore", 13);
		ObscuredPrefs.SetBool ("BugfixUnlock", false);
		ObscuredPrefs.SetBool ("NewUnlock", false);
		NoExceptions ();
		Relaunch ();

		// The migration fills both last-run scores from the best of 13, so the twice-in-a-row
		// teams with goals of 13 or less unlock, cincinnati stays locked, and the new badge
		// lights.
		Assert.Equal (13, ObscuredPrefs.GetInt ("LastRunScore"));
		Assert.Equal (13, ObscuredPrefs.GetInt ("LastLastRunScore"));
		Assert.True (Flag ("tampabay") && Flag ("jacksonville") && Flag ("dallas") && Flag ("kansas") && Flag ("newyork1"));
		Assert.False (Flag ("cincinnati"));
		Assert.True (PlayerUnlocker.GetInstance ().uiNewBadge.GetComponent<Image> ().enabled);
		NoExceptions ();

		Relaunch ();
		// The log holds two migration checks and one first-launch unlock of random, so the second
		// relaunch repeats neither step.
		Assert.Equal (2, Regex.Matches (Output, "Checked team unlocks after update").Count);
		Assert.Single (Regex.Matches (Output, "Unlocked team: random"));
		NoExceptions ();
	}

	// ---- UnibillIntegration ----

	[Fact]
	public void Billing_NeverPassesWithoutTheTestsOwnPayment ()
	{
		OpenPlayerSelect ();
		// Every purchase button is pressed with no payment marked: boost and unlock-all on
		// Buffalo's card, then remove ads in options.
		Do ("click ButtonRight", "wait 0.2", "click BoostFlag", "click BoostPurchaseButton",
			"click BoostPopUp/CloseButton", "click UnlockAllFlag", "click UnlockAllPurchaseButton", "click UnlockAllPopUp/CloseButton",
			"click BackButton", "click OptionsButton", "wait 0.6", "click Options/RemoveAdsButton", "wait 0.1");

		Assert.False (Named ("LoadingIAP").activeSelf);
		// Nothing is granted, the overlay has closed and the remove-ads button is still offered.
		Assert.False (Flag ("AdsRemoved") || Flag ("UnlockAll") || Flag ("buffalo") || Flag ("buffalo_boosted"));
		Assert.Equal (1, PlayerUnlocker.GetInstance ().GetUnlockedTeamsAmount ());
		Assert.True (Find<UIOptions> ().removeAds.activeSelf);

		// Nothing bought, nothing to restore: the overlay still closes.
		Do ("click RestoreButton", "wait 0.1");
		Assert.Contains ("Transactions restored.", Output);
		Assert.False (Named ("LoadingIAP").activeSelf);
		Assert.False (Flag ("AdsRemoved"));
		NoExceptions ();
	}

	[Fact]
	public void Billing_PaidBoostAndUnlockAllGrantOnlyTheirOwnThingAndAnOwnedOneNeedsNoNewPayment ()
	{
		OpenPlayerSelect ();
		// Boost products are per team; this one is Buffalo's.
		Unibiller.SetPaidForTest (Product ("boost.buffalo"));
		Do ("click ButtonRight", "wait 0.2", "click BoostFlag", "click BoostPurchaseButton");
		// A paid boost unlocks and boosts Buffalo and also removes ads, but touches no other team
		// and closes its pop-up.
		Assert.True (Flag ("buffalo") && Flag ("buffalo_boosted") && Flag ("AdsRemoved"));
		Assert.False (Flag ("UnlockAll") || Flag ("miami") || Flag ("default_boosted"));
		Assert.Equal (2, PlayerUnlocker.GetInstance ().GetUnlockedTeamsAmount ());
		Assert.False (UIPlayerSelect.GetInstance ().boostPopUp.activeSelf);

		Unibiller.SetPaidForTest (UnlockAllId);
		Do ("click UnlockAllFlag", "click UnlockAllPurchaseButton", "wait 0.1");
		Assert.True (Flag ("UnlockAll") && Flag ("tdhero") && Flag ("seattle_away_unlocked"));
		// Unlock-all opens all 34 teams, the hero and the away kits, but boosts none.
		Assert.Equal (34, PlayerUnlocker.GetInstance ().GetUnlockedTeamsAmount ());
		Assert.False (Flag ("miami_boosted"));
		Assert.False (UIPlayerSelect.GetInstance ().unlockAllPopUp.activeSelf);
		Assert.False (Named ("LoadingIAP").activeSelf);

		// Owned: granted again at once, the store not asked to take payment twice.
		UIPlayerSelect.GetInstance ().UnlockAllIAP ();
		// The store logs one completed purchase and the purchase count stays 1, while the grant
		// message appears for both calls.
		Assert.Single (Regex.Matches (Output, "purchase of " + UnlockAllId + " complete"));
		Assert.Equal (2, Regex.Matches (Output, "UnlockAll Purchased!").Count);
		Assert.Equal (1, Unibiller.GetPurchaseCount (UnlockAllId));
		NoExceptions ();
	}

	// ---- rules under player select, customize, options and Play Games ----

	[Fact]
	public void PlayerSelect_RandomPicksOnlyUnlockedTeams ()
	{
		ToMenu ();
		// A best of 4 unlocks philadelphia and washington, which makes three teams with default.
		ObscuredPrefs.SetInt ("HighScore", 4);
		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();
		// Left of Team Blue is the Random card, which shows the unlocked count out of 34.
		Do ("click MainMenu/PlayerSelectButton", "wait 0.6", "click ButtonLeft", "wait 0.2");
		Assert.Equal ("Random", UIPlayerSelect.GetInstance ().nameText.text);
		Assert.Equal ("3/34\nUNLOCKED!", UIPlayerSelect.GetInstance ().requirementsText.text);
		HashSet<string> picked = new HashSet<string> ();
		// Twelve picks must cover exactly the three unlocked teams, so a locked team picked even
		// once fails the test; each pick also marks the choice as random.
		for (int i = 0; i < 12; i++) {
			UIPlayerSelect.GetInstance ().ChooseTeam ();
			picked.Add (ObscuredPrefs.GetString ("CurrentPlayer"));
		}
		Assert.True (Flag ("IsRandom"));
		Assert.Equal (new[] { "default", "philadelphia", "washington" }, picked.OrderBy (s => s));
		NoExceptions ();
	}

	[Fact]
	public void Customize_LockedAwayKitShowsGoal15ForDefaultAnd100ForOtherTeams ()
	{
		ToMenu ();
		// A best of 17 unlocks Buffalo, whose card needs 17 in one game.
		ObscuredPrefs.SetInt ("HighScore", 17);
		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();
		Do ("click MainMenu/PlayerSelectButton", "wait 0.6", "click CustomizeButton");
		UIPlayerCustomize customize = Find<UIPlayerCustomize> ();
		// With no touchdowns yet, the default team's away goal is 15, and both arrows are disabled
		// while the kit is locked.
		Assert.Equal ("0/15 TDs to unlock the away uniform", customize.lockedText.text);
		Assert.False (customize.homeAwayLeft.interactable || customize.homeAwayRight.interactable);
		// Moving to Buffalo, the same panel shows the goal of 100 that other teams have.
		Do ("click DoneButton", "click ButtonRight", "wait 0.2", "click CustomizeButton");
		Assert.Equal ("Buffalo", UIPlayerSelect.GetInstance ().nameTextCustomize.text);
		Assert.Equal ("0/100 TDs to unlock the away uniform", customize.lockedText.text);
		NoExceptions ();
	}

	[Fact]
	public void Options_AutoRecordOffLocksTheFaceCamLinksOpenAndTheTutorialClearsItsBadge ()
	{
		OpenOptions ();
		UIOptions options = Find<UIOptions> ();
		// Turning face cam on shows the pressed sprite. Turning auto record off sets
		// DisableRecording and locks the face cam button with its disabled sprite, and turning it
		// back on restores both.
		Do ("click FaceCamButton");
		Assert.True (Flag ("UseFaceCam"));
		Assert.Equal ("ButtonDown", options.faceCamImage.sprite.name);
		Do ("click AutoRecordButton");
		Assert.True (Flag ("DisableRecording"));
		Assert.False (options.faceCamButton.interactable);
		Assert.Equal ("ButtonDisabled", options.faceCamImage.sprite.name);
		Assert.Equal ("RecordOff", options.recordIcon.sprite.name);
		Do ("click AutoRecordButton");
		Assert.True (options.faceCamButton.interactable);
		Assert.Equal ("ButtonDown", options.faceCamImage.sprite.name);

		// The two link buttons are checked only through the OpenURL lines they log.
		Do ("click OtherGamesButton", "click Options/LikeButton");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Output);
		Assert.Contains ("OpenURL https://m.facebook.com/", Output);

		// The options button's badge stays on until the tutorial has been opened and a scene
		// loaded.
		Assert.True (OptionsBadge ().enabled);
		Do ("click TutorialButton");
		Assert.True (Named ("SkillTutorial").activeSelf);
		Application.LoadLevel (1);
		Wait (0.5f);
		Assert.False (OptionsBadge ().enabled);
		NoExceptions ();
	}

	[Fact]
	public void Social_SignedOutReportsNothingScreensSignInFirstAndARefusalStopsSignInAtLaunch ()
	{
		ToMenu ();
		// Signed out, game over logs the refusal and never calls ReportScore.
		SocialController.GetInstance ().LogOut ();
		Do ("click PlayButton", "wait 0.5");
		GameController.GetInstance ().GameOver ();
		Assert.Contains ("Cannot report score to leaderboard. User not authenticated", Output);
		Assert.DoesNotContain ("[PlayGames] ReportScore", Output);

		// The leaderboards button signs in before it shows the screen.
		Do ("click GameOver/LeaderboardsButton");
		Assert.True (Social.localUser.authenticated);
		Assert.Contains ("[PlayGames] Leaderboards (", Output);

		// A failed sign-in shows the error dialog and stops sign-in at the next launch; without the refusal it signs in.
		PlayGamesPlatform.SignInFails = true;
		// SignInFails is static, so finally resets it even when Relaunch throws, and later tests
		// can still sign in.
		try {
			Relaunch ();
		} finally {
			PlayGamesPlatform.SignInFails = false;
		}
		Assert.Contains ("Failed to sign in", UnityAndroidExtras.instance.lastShown);
		Assert.True (Flag ("CanceledLogin"));
		// CanceledLogin keeps the next launch signed out until it is cleared.
		Relaunch ();
		Assert.False (Social.localUser.authenticated);
		ObscuredPrefs.SetBool ("CanceledLogin", false);
		Relaunch ();
		Assert.True (Social.localUser.authenticated);
		NoExceptions ();
	}

	// ---- helpers ----

	static bool Flag (string key) { return ObscuredPrefs.GetBool (key); }

	/// <summary>
	/// The badge is the first child of the options button.
	/// </summary>
	static Image OptionsBadge () { return Named ("OptionsButton").transform.GetChild (0).GetComponent<Image> (); }

	/// <summary>
	/// Cards are read by child index, which equals their position in the shipped data.
	/// </summary>
	static UIFrontPlayerShop Card (int index) { return UIPlayerSelect.GetInstance ().playerHolder.GetChild (index).GetComponent<UIFrontPlayerShop> (); }

	/// <summary>
	/// An unknown skin gives IndexOf -1 and so the first entry; latino at index 3 wraps to (3 + 1)
	/// % 4 = 0, european.
	/// </summary>
	static string NextSkin (string skin)
	{
		string[] cycle = { "european", "african", "asian", "latino" };
		return cycle[(System.Array.IndexOf (cycle, skin) + 1) % cycle.Length];
	}

	void OpenPlayerSelect () { ToMenu (); Do ("click MainMenu/PlayerSelectButton", "wait 0.6"); }

	void OpenOptions () { ToMenu (); Do ("click OptionsButton", "wait 0.6"); }

	/// <summary>The home/away arrows: toggle the kit, then the panel's label.</summary>
	void ToggleHomeAway () { Do ("click HomeAwayLeft"); }

	/// <summary>The last two runs' scores as game over leaves them, then the unlock check.</summary>
	void Runs (int lastLast, int last)
	{
		ObscuredPrefs.SetInt ("LastLastRunScore", lastLast);
		ObscuredPrefs.SetInt ("LastRunScore", last);
		PlayerUnlocker.GetInstance ().CheckTeamUnlocks ();
	}

	/// <summary>
	/// The away check reads the current team's count, so the team is made current before its
	/// touchdowns are stored.
	/// </summary>
	bool AwayAfter (string team, int touchdowns)
	{
		ObscuredPrefs.SetString ("CurrentPlayer", team);
		ObscuredPrefs.SetInt ("Touchdowns" + team, touchdowns);
		PlayerUnlocker.GetInstance ().CheckAwayUnlocks ();
		return Flag (team + "_away_unlocked");
	}
}
