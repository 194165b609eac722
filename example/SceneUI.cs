// Scene 0 "00_Loading", and the UI half of scene 1 "01_StandardGame": its screens (UIController and every
// canvas it names, each with an Animator), its singletons (audio, skins, sprites data, unlocker, social, ads,
// replay, notifications, billing, analytics, share, native alert), the shop card prefab and the audio mixer.
// On the player select screen, UILoadShopData runs in edit mode: ticking its load and position flags there
// filled the holder with the cards from TDH2SHOP.csv, which the scene keeps
// (at play time UIPlayerSelect.Start counts the holder's children, so the cards must be there before it).
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Cache behind Mixer (): null until the first call, and set back to null by RegisterUIPrefabs,
	/// so one mixer is handed out until a new game starts.
	/// </summary>
	static AudioMixer sharedMixer;

	/// <summary>The game's audio mixer asset with its exposed parameters: one for the whole game, as an asset
	/// is (the AudioManager kept across loads and each scene's slow motion use the same one).</summary>
	static AudioMixer Mixer ()
	{
		// Every call after the first returns the cached mixer, so the four exposed parameters are
		// added only once and all callers in one game share them.
		if (sharedMixer != null) return sharedMixer;
		sharedMixer = new AudioMixer { name = "MasterMixer" };
		sharedMixer.AddParameter ("SfxVolume", 0);
		sharedMixer.AddParameter ("MusicVolume", 0);
		sharedMixer.AddParameter ("SlowMoPitch", 1);
		sharedMixer.AddParameter ("SlowMoLowpass", 22000);
		return sharedMixer;
	}

	/// <summary>Scene 0: the loading screen and its progress bar (empty until the load starts).</summary>
	static void Loading ()
	{
		// The loading canvas has no parent. Like the UI root in StandardGameUI, it is scaled by
		// 0.01 in x and y and left at 1 in z.
		Transform canvas = Kit.UI ("Canvas", null).transform;
		canvas.localScale = new Vector3 (0.01f, 0.01f, 1);
		Kit.Picture ("Background", canvas, "LoadingBackground");
		// ProgressBarFrame sits under the canvas and ProgressBar under the frame, each with its
		// own named placeholder sprite.
		Image bar = Kit.Picture ("ProgressBar", Kit.Picture ("ProgressBarFrame", canvas, "BarFrame").transform, "ProgressBar");
		// A fill of 0 keeps the bar empty in the built scene. LoadingGame gets this same Image, so
		// any fill it sets later shows on it.
		bar.fillAmount = 0;
		Kit.Go ("LoadingGame").Add<LoadingGame> (l => l.progressBar = bar);
	}

	/// <summary>A new game gets a new mixer asset; the shop card that UILoadShopData instantiates.</summary>
	static void RegisterUIPrefabs ()
	{
		// Clearing the cache here makes the next Mixer () call build a fresh mixer for the new
		// game instead of reusing the previous game's one.
		sharedMixer = null;
		// The card is registered under "UI/PlayerShop", the same path UiPlayerSelect passes to
		// Resources.Load for UILoadShopData's playerPrefab.
		Prefab ("UI/PlayerShop", () => {
			GameObject card = Kit.UI ("PlayerShop", null);
			card.Add<Animator> ();
			Image[] f = UiFigure (card.transform);
			// f follows UiFigure's returned order, so index 0 is body, 1 head, 2 left arm, 3 right
			// arm and 4 legs. Each build of the card makes its own Material named "Grayscale".
			card.Add<UIFrontPlayerShop> (c => { c.body = f[0]; c.head = f[1]; c.arml = f[2]; c.armr = f[3]; c.legs = f[4]; c.grayscaleMaterial = new Material ("Grayscale"); });
			return card;
		});
	}

	/// <summary>
	/// Builds scene 1's UI in three passes. First come the singleton objects, then the UI root with
	/// UIController and each screen. Last comes the wiring of UIController's screen fields, which
	/// needs every screen and the player select panels to exist first.
	/// </summary>
	static void StandardGameUI ()
	{
		// Singletons (DontDestroyOnLoad roots), built first so they wake before the screens.
		Transform am = Kit.Go ("AudioManager").transform;
		// Every sound is a child AudioSource of the AudioManager object, with a clip named like
		// it. Only Music and Crowd loop, and only Music is set to play on awake.
		am.gameObject.Add<AudioManager> (a => {
			a.audioMixer = Mixer (); a.music = UiSound ("Music", am, true); a.music.playOnAwake = true;
			a.crowd = UiSound ("Crowd", am, true); a.crowdCheer = UiSound ("CrowdCheer", am);
			a.gameOver = UiSound ("GameOver", am); a.touchdown = UiSound ("Touchdown", am); a.wooBooDoo = UiSound ("WooBooDoo", am);
			a.collision1 = UiSound ("Collision1", am); a.collision2 = UiSound ("Collision2", am); a.collisionSkill = UiSound ("CollisionSkill", am);
			a.countdown = UiSound ("Countdown", am); a.airhorn = UiSound ("Airhorn", am); a.whistle = UiSound ("Whistle", am);
			a.skillUsed = UiSound ("SkillUsed", am); a.buttonClick = UiSound ("ButtonClick", am); a.shopSwipe = UiSound ("ShopSwipe", am);
			a.photo1 = UiSound ("Photo1", am); a.photo2 = UiSound ("Photo2", am); a.photo3 = UiSound ("Photo3", am);
		});
		Kit.Go ("PlayerSkinController").Add<PlayerSkinController> (p => {
			// Kit.Sprites numbers each array's sprites from 0, so "Body" gives Body0 to Body91.
			// The counts fix the array lengths: 92 bodies, 98 heads, 123 arms, 83 legs and 12
			// opponent arms.
			p.bodySprites = Kit.Sprites ("Body", 92); p.headSprites = Kit.Sprites ("Head", 98); p.armSprites = Kit.Sprites ("Arm", 123);
			p.legSprites = Kit.Sprites ("Legs", 83); p.opponentArmsSprites = Kit.Sprites ("OpponentArm", 12);
		});
		Kit.Go ("UIPlayerSpritesData").Add<UIPlayerSpritesData> (d => {
			d.playerSpritesBody = Kit.Sprites ("UIBody", 93); d.playerSpritesLegs = Kit.Sprites ("UILegs", 85); d.playerSpritesArms = Kit.Sprites ("UIArm", 123);
			d.playerSpritesHeadEuropean = Kit.Sprites ("UIHeadEuropean", 81); d.playerSpritesHeadAfrican = Kit.Sprites ("UIHeadAfrican", 81);
			d.playerSpritesHeadAsian = Kit.Sprites ("UIHeadAsian", 81); d.playerSpritesHeadLatino = Kit.Sprites ("UIHeadLatino", 81);
			// Both arrays hold 34 shades from white toward black, in steps of 1/34 ending at
			// 33/34. After the reverse below, support[i] is main[33 - i]. Because 34 is even, no
			// index gets the same shade in both.
			d.teamColorsMain = Kit.Colors (34); d.teamColorsSupport = Kit.Colors (34);
			System.Array.Reverse (d.teamColorsSupport); // a team's support colour is not its main one
		});
		// The unlocker is kept so that the player select button's NewBadge, built further down,
		// can be handed to it once it exists.
		PlayerUnlocker unlocker = Kit.Go ("PlayerUnlocker").Add<PlayerUnlocker> ();
		Kit.Go ("SocialController").Add<SocialController> ();
		// AdsController and AdsHeyzap share one object, while AdsTapdaq gets its own.
		GameObject ads = Kit.Go ("Ads");
		ads.Add<AdsController> ();
		ads.Add<AdsHeyzap> ();
		Kit.Go ("AdsTapdaq").Add<AdsTapdaq> ();
		Kit.Go ("EveryplayController").Add<EveryplayController> ();
		Kit.Go ("NotificationsController").Add<NotificationsController> ();
		Kit.Go ("UnibillIntegration").Add<UnibillIntegration> ();
		Kit.Go ("UnityAnalyticsEvents").Add<UnityAnalyticsEvents> ();
		Kit.Go ("Share").Add<Share> ();
		// Both alert components sit on the one KTAlertView object.
		GameObject alert = Kit.Go ("KTAlertView");
		alert.Add<KTAlertViewJS> ();
		alert.Add<KTAlertViewReceiver> ();

		// The screens. UIController's object comes first so that its Awake hides them before they wake.
		Transform ui = Kit.UI ("UI", null).transform;
		// The UI root is a parentless object scaled by 0.01 in x and y, as the loading canvas is.
		// Every screen below is its child, so the scale applies to them all.
		ui.localScale = new Vector3 (0.01f, 0.01f, 1);
		// Buttons below are wired to c's Show and Hide methods. c's own screen fields are filled
		// only at the end of this method.
		UIController c = ui.gameObject.Add<UIController> ();

		Transform menu = UiCanvas ("MainMenu", ui).transform;
		UIMainMenu mainMenu = menu.gameObject.Add<UIMainMenu> ();
		Kit.Label ("TitleText", menu, "FOOTBALL RUN").gameObject.Add<LetterSpacing> (l => l.spacing = 10);
		GameObject front = Kit.UI ("FrontPlayer", menu);
		front.Add<Animator> ();
		Image[] mf = UiFigure (front.transform);
		front.Add<UIFrontPlayerMainMenu> (p => { p.body = mf[0]; p.head = mf[1]; p.arml = mf[2]; p.armr = mf[3]; p.legs = mf[4]; });
		// The lambda looks up GameController.GetInstance () when the button is clicked, not now,
		// so no GameController has to exist while this method runs.
		Button play = UiButton ("PlayButton", menu, () => GameController.GetInstance ().StartGame ());
		// TapToPlay starts on the TapToPlayOn sprite, the same cached sprite BlinkingImage
		// receives as spriteOn.
		Kit.Picture ("TapToPlay", play.transform, "TapToPlayOn").gameObject.Add<BlinkingImage> (b => { b.spriteOn = Kit.Sprite ("TapToPlayOn"); b.spriteOff = Kit.Sprite ("TapToPlayOff"); b.blinkingSpeed = 0.5f; });
		UiButton ("StandardButton", menu, mainMenu.PlayStandard);
		UiButton ("ChallangeButton", menu, mainMenu.PlayChallange);
		// Two NewBadge images are built. The one on the player select button goes to the unlocker
		// below. The one on the options button is marked isOptions and is referenced by nothing
		// else here.
		UINewBadge newBadge = Kit.Picture ("NewBadge", UiButton ("PlayerSelectButton", menu, c.ShowPlayerSelect).transform, "NewBadge").gameObject.Add<UINewBadge> ();
		Kit.Picture ("NewBadge", UiButton ("OptionsButton", menu, c.ShowOptions).transform, "NewBadge").gameObject.Add<UINewBadge> (b => b.isOptions = true);
		UiButton ("LeaderboardsButton", menu, c.ShowSocial);
		unlocker.uiNewBadge = newBadge;

		// UiPlayerSelect builds the whole player select screen inactive, with its cards already
		// loaded, and returns its root. Its UIPlayerSelect is fetched back to wire the figure and
		// the main menu.
		GameObject select = UiPlayerSelect (ui);
		UIPlayerSelect playerSelect = select.GetComponent<UIPlayerSelect> ();
		// The chosen team's figure that player select dresses (the runner itself is made at run time by PlayerSpawner).
		Transform figure = Kit.Go ("SelectedPlayer").transform;
		// Local helper: each part is a named child of SelectedPlayer carrying one SpriteRenderer.
		SpriteRenderer Part (string name) { return Kit.Go (name, figure).Add<SpriteRenderer> (); }
		// SelectedPlayer is a root object outside the scaled UI. Its PlayerSkin gets six
		// renderers, with separate left and right legs, where the UI figures have a single legs
		// image.
		playerSelect.playerSkin = figure.gameObject.Add<PlayerSkin> (s => { s.body = Part ("Body"); s.head = Part ("Head"); s.arml = Part ("ArmL"); s.armr = Part ("ArmR"); s.legl = Part ("LegL"); s.legr = Part ("LegR"); });
		mainMenu.playerSelectCanvas = select;

		Transform op = UiCanvas ("Options", ui).transform;
		UIOptions options = op.gameObject.Add<UIOptions> ();
		mainMenu.optionsCanvas = op.gameObject;
		// The Image that Kit.Press adds to each button also serves as its icon. These are what
		// UIOptions receives as sfxIcon, musicIcon, handIcon, autoRecImage and faceCamImage in the
		// wiring below.
		Image sfx = UiButton ("SfxButton", op, options.ButtonSFX).GetComponent<Image> ();
		Image music = UiButton ("MusicButton", op, options.ButtonMusic).GetComponent<Image> ();
		Transform hand = UiButton ("HandButton", op, options.ButtonHandSwitch).transform;
		Text handText = Kit.Label ("HandSideText", hand);
		Transform rec = UiButton ("AutoRecordButton", op, options.ButtonAutoRecord).transform;
		Image recIcon = Kit.Picture ("RecordIcon", rec, "RecordOn");
		Button faceCam = UiButton ("FaceCamButton", op, options.ButtonFaceCam);
		UiButton ("EveryplayButton", op, options.ButtonVisitEveryplay);
		// The slider runs from 0 to 3, and every value change calls SliderFingerDistance.
		Slider slider = Kit.UI ("FingerDistanceSlider", op).Add<Slider> (s => { s.minValue = 0; s.maxValue = 3; s.onValueChanged.AddListener (options.SliderFingerDistance); });
		UiButton ("DefaultFingerDistanceButton", op, options.SetDefaultFingerDistance);
		GameObject removeAds = UiButton ("RemoveAdsButton", op, options.ButtonRemoveAds).gameObject;
		UiButton ("RestoreButton", op, options.ButtonRestore);
		UiButton ("OtherGamesButton", op, options.ButtonOtherGames);
		UiButton ("LikeButton", op, options.ButtonLike);
		Kit.Label ("LanguageText", UiButton ("LanguagesButton", op, options.ToggleLanguages).transform, "LANGUAGE");
		UiButton ("TutorialButton", op, options.Tutorial);
		// Platform buttons sit under two group objects, OnlyIOS and OnlyAndroid, which UIOptions
		// receives as whole objects. GameCenterButton and the Android LeaderboardsButton both call
		// Leadeboards.
		Transform ios = Kit.UI ("OnlyIOS", op).transform;
		UiButton ("GameCenterButton", ios, options.Leadeboards);
		Transform android = Kit.UI ("OnlyAndroid", op).transform;
		UiButton ("LeaderboardsButton", android, options.Leadeboards);
		UiButton ("AchievementsButton", android, options.Achievements);
		Transform login = UiButton ("LogInButton", android, options.LogInLogOut).transform;
		// The login button starts in its logged out look: the GoogleLoggedOut icon and the LOG IN
		// subtitle, matching the loggedOut sprite given to UILogoutButtonGoogle.
		Image loginIcon = Kit.Picture ("Icon", login, "GoogleLoggedOut");
		Text loginText = Kit.Label ("Subtitle", login, "LOG IN");
		login.gameObject.Add<UILogoutButtonGoogle> (l => { l.loggedIn = Kit.Sprite ("GoogleLoggedIn"); l.loggedOut = Kit.Sprite ("GoogleLoggedOut"); l.subtitle1 = loginText; l.icon = loginIcon; });
		UiButton ("CloseButton", op, options.ButtonClose);
		// The options fields are filled only after all their buttons are built, because they refer
		// to the locals made above.
		options.buttonUp = Kit.Sprite ("ButtonUp"); options.buttonDown = Kit.Sprite ("ButtonDown"); options.buttonDisabled = Kit.Sprite ("ButtonDisabled");
		options.sfxOnSprite = Kit.Sprite ("SfxOn"); options.sfxOffSprite = Kit.Sprite ("SfxOff"); options.musicOnSprite = Kit.Sprite ("MusicOn"); options.musicOffSprite = Kit.Sprite ("MusicOff");
		options.rightHandSprite = Kit.Sprite ("RightHand"); options.leftHandSprite = Kit.Sprite ("LeftHand"); options.recordOn = Kit.Sprite ("RecordOn"); options.recordOff = Kit.Sprite ("RecordOff");
		options.sfxIcon = sfx; options.musicIcon = music; options.handIcon = hand.GetComponent<Image> (); options.recordIcon = recIcon; options.handSideText = handText;
		options.faceCamButton = faceCam; options.faceCamImage = faceCam.GetComponent<Image> (); options.autoRecImage = rec.GetComponent<Image> ();
		options.fingerDistanceSlider = slider; options.removeAds = removeAds; options.onlyIOS = ios.gameObject; options.onlyAndroid = android.gameObject;

		Transform over = UiCanvas ("GameOver", ui).transform;
		UIGameOver gameOver = over.gameObject.Add<UIGameOver> ();
		Text best = Kit.Label ("ScoreBest", over, "0");
		Text touchdowns = Kit.Label ("ScoreTouchdowns", over, "0");
		GameObject getUp = Kit.Label ("GetUpTitle", over, "GET UP!").gameObject;
		GameObject badge = Kit.UI ("Badge", over);
		Image badgeImage = Kit.Picture ("BadgeImage", badge.transform, "BadgeMvp");
		GameObject overFront = Kit.UI ("FrontPlayer", over);
		overFront.Add<Animator> ();
		Image[] gf = UiFigure (overFront.transform);
		overFront.Add<UIFrontPlayerGameOver> (p => { p.body = gf[0]; p.head = gf[1]; p.arml = gf[2]; p.armr = gf[3]; p.legs = gf[4]; });
		UiButton ("PlayAgainButton", over, gameOver.PlayAgain);
		UiButton ("PlayerSelectButton", over, gameOver.ShowPlayerSelect);
		Transform share = UiButton ("ShareButton", over, gameOver.ShareNative).transform;
		Image shareIcon = Kit.Picture ("ShareIcon", share, "ShareAndroid");
		share.gameObject.Add<UIShareIcon> (s => { s.iconAndroid = Kit.Sprite ("ShareAndroid"); s.iconIOS = Kit.Sprite ("ShareIOS"); s.iconImage = shareIcon; });
		GameObject shareReplay = UiButton ("ShareReplayButton", over, gameOver.ShareEveryplay).gameObject;
		GameObject overRemoveAds = UiButton ("RemoveAdsButton", over, gameOver.RemoveAds).gameObject;
		GameObject moreGames = UiButton ("MoreGamesButton", over, gameOver.MoreGames).gameObject;
		GameObject achievements = UiButton ("AchievementsButton", over, gameOver.ShowAchievements).gameObject;
		UiButton ("LeaderboardsButton", over, gameOver.ShowLeaderboards);
		// RatePopUp and its two buttons are built inactive under GameOver and handed to UIGameOver
		// as ratePopUp.
		Transform rate = Kit.UI ("RatePopUp", over, false).transform;
		Kit.Label ("RateText", rate, "RATE US");
		UiButton ("RateButton", rate, gameOver.Rate);
		UiButton ("LaterButton", rate, gameOver.HideRatePopUp);
		gameOver.scoreBest = best; gameOver.scoreTouchdowns = touchdowns; gameOver.ratePopUp = rate.gameObject; gameOver.shareReplay = shareReplay;
		gameOver.removeAds = overRemoveAds; gameOver.moreGames = moreGames; gameOver.achievements = achievements; gameOver.getUp = getUp;
		gameOver.badge = badge; gameOver.badgeImage = badgeImage;
		// The five badge sprites come in a fixed order, MVP first and Hall of Fame last. UIScore
		// and player select ask for the same five names, so all three share the cached sprite
		// objects.
		gameOver.badgeSprites = new[] { Kit.Sprite ("BadgeMvp"), Kit.Sprite ("BadgeSuperstar"), Kit.Sprite ("BadgeChampion"), Kit.Sprite ("BadgeLegend"), Kit.Sprite ("BadgeHallOfFame") };

		Transform inGame = UiCanvas ("InGame", ui).transform;
		Kit.Label ("ScoreText", inGame, "0").gameObject.Add<UIUpdateTouchdowns> ();
		// The fill Image is a child of the bar frame and starts on BarBasic, the same sprite
		// SlowMoBar gets as fillSpriteBasic. SlowMoBar sits on the fill, not on the frame.
		Kit.Picture ("SlowMoBarFill", Kit.Picture ("SlowMoBar", inGame, "BarFrame").transform, "BarBasic").gameObject
			.Add<SlowMoBar> (b => { b.fillSpriteFull = Kit.Sprite ("BarFull"); b.fillSpriteBoosted = Kit.Sprite ("BarBoosted"); b.fillSpriteBasic = Kit.Sprite ("BarBasic"); });
		// Like the main menu's play button, this reads GameController.GetInstance () at click
		// time. The SlowMoSkills screen below has a second pause button that does the same.
		UiButton ("PauseButton", inGame, () => GameController.GetInstance ().PauseGame ());

		Transform tackled = UiCanvas ("Tackled", ui).transform;
		UITackled tackledUI = tackled.gameObject.Add<UITackled> ();
		Text tackledCount = Kit.Label ("CountdownText", tackled, "5");
		GameObject retryFree = UiButton ("RetryFreeButton", tackled, tackledUI.RetryFree).gameObject;
		GameObject retryVideo = UiButton ("RetryVideoButton", tackled, tackledUI.Retry).gameObject;
		UiButton ("GiveUpButton", tackled, tackledUI.GiveUp);
		// NoAdError is built inactive. The same object goes to UITackled here and to UIController
		// as noAdError at the end, so both refer to one popup.
		Transform noAd = Kit.UI ("NoAdError", tackled, false).transform;
		Kit.Label ("ErrorText", noAd, "NO VIDEO AVAILABLE");
		UiButton ("OkButton", noAd, tackledUI.HideError);
		tackledUI.retryFree = retryFree; tackledUI.retryVideo = retryVideo; tackledUI.noAdError = noAd.gameObject; tackledUI.countdownText = tackledCount;

		Transform score = UiCanvas ("Score", ui).transform;
		Text scoreText = Kit.Label ("ScoreText", score, "0");
		Image graphic = Kit.Picture ("TouchdownGraphic", score, "Touchdown");
		ParticleSystem[] particles = new ParticleSystem[6];
		// Six confetti ParticleSystems, Confetti0 to Confetti5, are children of the Score screen
		// and reach UIScore as one array in that order.
		for (int i = 0; i < particles.Length; i++) particles[i] = Kit.Go ("Confetti" + i, score).Add<ParticleSystem> ();
		score.gameObject.Add<UIScore> (s => {
			s.scoreText = scoreText; s.touchdownGraphic = graphic; s.particles = particles;
			s.touchdownSprite = Kit.Sprite ("Touchdown"); s.mvpSprite = Kit.Sprite ("BadgeMvp"); s.superstarSprite = Kit.Sprite ("BadgeSuperstar");
			s.championSprite = Kit.Sprite ("BadgeChampion"); s.legendSprite = Kit.Sprite ("BadgeLegend"); s.hallOfFameSprite = Kit.Sprite ("BadgeHallOfFame");
		});

		Transform pause = UiCanvas ("Pause", ui).transform;
		UIPause pauseUI = pause.gameObject.Add<UIPause> ();
		Image pauseSfx = UiButton ("SfxButton", pause, pauseUI.ButtonSFX).GetComponent<Image> ();
		Image pauseMusic = UiButton ("MusicButton", pause, pauseUI.ButtonMusic).GetComponent<Image> ();
		Transform pauseHand = UiButton ("HandButton", pause, pauseUI.ButtonHandSwitch).transform;
		Text pauseHandText = Kit.Label ("HandSideText", pauseHand);
		UiButton ("ResumeButton", pause, pauseUI.Unpause);
		pauseUI.sfxOnSprite = Kit.Sprite ("SfxOn"); pauseUI.sfxOffSprite = Kit.Sprite ("SfxOff"); pauseUI.musicOnSprite = Kit.Sprite ("MusicOn"); pauseUI.musicOffSprite = Kit.Sprite ("MusicOff");
		pauseUI.rightHandSprite = Kit.Sprite ("RightHand"); pauseUI.leftHandSprite = Kit.Sprite ("LeftHand");
		pauseUI.sfxIcon = pauseSfx; pauseUI.musicIcon = pauseMusic; pauseUI.handIcon = pauseHand.GetComponent<Image> (); pauseUI.handSideText = pauseHandText;

		Transform retry = UiCanvas ("Retry", ui).transform;
		Text retryCount = Kit.Label ("CountdownText", retry, "3");
		retry.gameObject.Add<UIRetry> (r => r.countdownText = retryCount);

		Transform skills = UiCanvas ("SlowMoSkills", ui).transform;
		UISlowMoSkills skillsUI = skills.gameObject.Add<UISlowMoSkills> ();
		// Both sides call ButtonSkillDash on pointer down. Each call returns the button's and the
		// icon's CanvasGroups, in that order.
		CanvasGroup[] left = UiSkillButton ("Left", skills, skillsUI.ButtonSkillDash), right = UiSkillButton ("Right", skills, skillsUI.ButtonSkillDash);
		GameObject disable = UiButton ("DisableSlowMoButton", skills, skillsUI.DisableSlowMoButton).gameObject;
		GameObject skillsPause = UiButton ("PauseButton", skills, () => GameController.GetInstance ().PauseGame ()).gameObject;
		// The skill button's parent is the side object named Left or Right made inside
		// UiSkillButton, so that side object is what left and right receive.
		skillsUI.left = left[0].transform.parent.gameObject; skillsUI.right = right[0].transform.parent.gameObject;
		skillsUI.leftButton = left[0]; skillsUI.leftIcon = left[1]; skillsUI.rightButton = right[0]; skillsUI.rightIcon = right[1];
		skillsUI.disableSlowMoButton = disable; skillsUI.pause = skillsPause;

		// LoadingIAP has no script of its own. It is only a screen with a spinner, reached through
		// UIController's uiLoadingIAP.
		Transform iap = UiCanvas ("LoadingIAP", ui).transform;
		Kit.Picture ("Spinner", iap, "Spinner");

		Transform quit = UiCanvas ("Quit", ui).transform;
		UIQuit quitUI = quit.gameObject.Add<UIQuit> ();
		Kit.Label ("QuitText", quit, "QUIT?");
		UiButton ("ResumeButton", quit, quitUI.Resume);
		UiButton ("QuitButton", quit, quitUI.Quit);

		// Besides player select, SkillTutorial is the only screen built inactive. Its close button
		// calls UIController.HideSkillTutorial.
		Transform tutorial = UiCanvas ("SkillTutorial", ui, false).transform;
		Kit.Picture ("TutorialImage", tutorial, "SkillTutorial");
		UiButton ("CloseButton", tutorial, c.HideSkillTutorial);

		// UIController is wired last because it needs every screen object, NoAdError from Tackled,
		// and three panels that only exist after UiPlayerSelect has run.
		c.uiMainMenu = menu.gameObject; c.uiPlayerSelect = select; c.uiOptions = op.gameObject; c.uiGameOver = over.gameObject;
		c.uiInGame = inGame.gameObject; c.uiTackled = tackled.gameObject; c.uiScore = score.gameObject; c.uiPause = pause.gameObject;
		c.uiRetry = retry.gameObject; c.uiSlowMoSkills = skills.gameObject; c.uiLoadingIAP = iap.gameObject; c.uiQuit = quit.gameObject;
		c.uiSkillTutorial = tutorial.gameObject; c.noAdError = noAd.gameObject;
		// customize, unlockAll and boost are read from UIPlayerSelect's own fields, which
		// UiPlayerSelect sets, so they are the same objects that screen uses.
		c.customize = playerSelect.customizePanel; c.unlockAll = playerSelect.unlockAllPopUp; c.boost = playerSelect.boostPopUp;
	}

	/// <summary>The player select screen (saved inactive), its cards loaded in the editor.</summary>
	static GameObject UiPlayerSelect (Transform parent)
	{
		// The root is inactive, so the whole screen is built under an inactive object.
		GameObject root = UiCanvas ("PlayerSelect", parent, false);
		UIPlayerSelect s = root.Add<UIPlayerSelect> ();
		Transform t = root.transform;
		// The scroll area is placed at local (0, 200). Center and PlayerHolder are sibling
		// children of it, and PlayerHolder becomes the ScrollRect content below.
		GameObject scroll = Kit.UI ("ScrollRect", t).At (0, 200);
		RectTransform center = (RectTransform)Kit.UI ("Center", scroll.transform).transform;
		GameObject holder = Kit.UI ("PlayerHolder", scroll.transform);
		// playerPrefab comes from Resources.Load on "UI/PlayerShop", the path RegisterUIPrefabs
		// registers the card under. gridWidth is set to 140.
		UILoadShopData shop = holder.Add<UILoadShopData> (l => { l.playerPrefab = Resources.Load<GameObject> ("UI/PlayerShop"); l.gridWidth = 140; });
		Image badge = Kit.Picture ("Badge", t);
		GameObject newAway = Kit.Picture ("NewBadgeAway", t, "NewBadge").gameObject;
		Text name = Kit.Label ("NameText", t);
		name.gameObject.Add<LetterSpacing> (l => l.spacing = 10);
		Text requirements = Kit.Label ("RequirementsText", t);
		Text best = Kit.Label ("BestScoreText", t, "0");
		Text total = Kit.Label ("TotalText", t, "0");
		Transform basic = Kit.UI ("BasicButtons", t).transform;
		Button selectButton = UiButton ("SelectButton", basic, s.SelectButton);
		Text selectText = Kit.Label ("SelectText", selectButton.transform, "SELECT");
		Button like = UiButton ("LikeButton", basic, s.LikeButton);
		Button customize = UiButton ("CustomizeButton", basic, s.CustomizeButton);
		GameObject buttonLeft = UiButton ("ButtonLeft", basic, s.ButtonLeft).gameObject;
		GameObject buttonRight = UiButton ("ButtonRight", basic, s.ButtonRight).gameObject;
		GameObject boostFlag = UiButton ("BoostFlag", basic, s.ShowBoost).gameObject;
		GameObject unlockAllFlag = UiButton ("UnlockAllFlag", basic, s.ShowUnlockAll).gameObject;
		GameObject boosted = Kit.Picture ("BoostedIcons", basic, "BoostedIcons").gameObject;
		// Back reaches UIController through GetInstance at click time, since no UIController is
		// passed in here.
		UiButton ("BackButton", basic, () => UIController.GetInstance ().HidePlayerSelect ());

		Transform custom = Kit.UI ("CustomizePanel", t, false).transform;
		Text nameCustomize = Kit.Label ("NameText", custom);
		Text locked = Kit.Label ("LockedText", custom);
		Text homeAway = Kit.Label ("HomeAwayText", custom);
		// The lambda reads s.customizePanel only when clicked. That field is set in the block
		// below, and the panel's UIPlayerCustomize is added after these buttons, so neither could
		// be captured now.
		UnityAction toggleHomeAway = () => { s.ToggleHomeAway (); s.customizePanel.GetComponent<UIPlayerCustomize> ().UpdateHomeAwayText (); };
		// Both arrows run the same toggle, so left and right behave alike.
		Button homeAwayLeft = UiButton ("HomeAwayLeft", custom, toggleHomeAway), homeAwayRight = UiButton ("HomeAwayRight", custom, toggleHomeAway);
		UiButton ("SkinLeft", custom, s.SkinColorPrevious);
		UiButton ("SkinRight", custom, s.SkinColorNext);
		UiButton ("SleeveLeft", custom, s.SleevePrevious);
		UiButton ("SleeveRight", custom, s.SleeveNext);
		UiButton ("SleeveToggle", custom, s.ToggleSleeves);
		UiButton ("DoneButton", custom, s.EndCustomizationButton);
		// lockedText and unlockedText are LockedText and HomeAwayText. The panel's NameText goes
		// to UIPlayerSelect as nameTextCustomize instead.
		custom.gameObject.Add<UIPlayerCustomize> (p => { p.homeAwayLeft = homeAwayLeft; p.homeAwayRight = homeAwayRight; p.lockedText = locked; p.unlockedText = homeAway; });

		Transform boost = Kit.UI ("BoostPopUp", t, false).transform;
		Text boostTitle = Kit.Label ("BoostTitle", boost);
		Text nameBoost = Kit.Label ("NameText", boost);
		Button boostBuy = UiButton ("BoostPurchaseButton", boost, s.BoostIAP);
		Text boostPrice = Kit.Label ("BoostPrice", boostBuy.transform);
		UiButton ("CloseButton", boost, s.HideBoost);
		Transform all = Kit.UI ("UnlockAllPopUp", t, false).transform;
		Kit.Label ("UnlockAllTitle", all, "UNLOCK ALL");
		Button allBuy = UiButton ("UnlockAllPurchaseButton", all, s.UnlockAllIAP);
		Text allPrice = Kit.Label ("UnlockAllPrice", allBuy.transform);
		UiButton ("CloseButton", all, s.HideUnlockAll);

		{
			// The holder is the scroll content, so the cards loaded into it are what the
			// ScrollRect moves. The CanvasGroup sits on the same object as the ScrollRect.
			s.scrollRect = scroll.Add<ScrollRect> (r => r.content = (RectTransform)holder.transform); s.scrollRectCanvasGroup = scroll.Add<CanvasGroup> ();
			// BeginDrag and EndDrag on the scroll area reach UIPlayerSelect through entries made
			// by Entry.
			scroll.Add<EventTrigger> (e => e.triggers.AddRange (new[] { Entry (EventTriggerType.BeginDrag, s.BeginDrag), Entry (EventTriggerType.EndDrag, s.EndDrag) }));
			s.playerHolder = (RectTransform)holder.transform; s.center = center; s.badgeImage = badge; s.newBadgeAway = newAway;
			s.nameText = name; s.nameTextCustomize = nameCustomize; s.nameTextBoost = nameBoost; s.requirementsText = requirements;
			s.bestScoreText = best; s.totalText = total; s.customizePanel = custom.gameObject; s.basicButtons = basic.gameObject;
			s.customizeButton = customize; s.selectButton = selectButton; s.selectText = selectText; s.likeButton = like;
			s.boostedIcons = boosted; s.boostFlag = boostFlag; s.unlockAllFlag = unlockAllFlag; s.boostPopUp = boost.gameObject; s.unlockAllPopUp = all.gameObject;
			s.boostPrice = boostPrice; s.unlockAllPrice = allPrice; s.boostPurchaseButton = boostBuy; s.unlockAllPurchaseButton = allBuy; s.boostTitle = boostTitle;
			s.buttonLeft = buttonLeft; s.buttonRight = buttonRight;
			s.newBadge = Kit.Sprite ("BadgeNew"); s.mvpBadge = Kit.Sprite ("BadgeMvp"); s.superstarBadge = Kit.Sprite ("BadgeSuperstar");
			s.championBadge = Kit.Sprite ("BadgeChampion"); s.legendBadge = Kit.Sprite ("BadgeLegend"); s.hallOfFameBadge = Kit.Sprite ("BadgeHallOfFame");
		}

		// The editor's part: UILoadShopData runs in edit mode, and ticking load and position loads and lays out the cards.
		Kit.Settle (Kit.Tree (root));
		// The Settle call above runs on the whole screen before the load. It fills only fields
		// still null, so the references set above stay. UILoadShopData and its neighbours then see
		// empty strings and arrays rather than null.
		shop.load = true;
		shop.position = true;
		// Update is not public, so it is called through reflection. One call with load and
		// position both set stands in for the editor's run.
		typeof (UILoadShopData).GetMethod ("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (shop, null);
		// playersArray is private and is set directly to every UIFrontPlayerShop under the holder,
		// inactive cards included by the true argument.
		typeof (UIPlayerSelect).GetField ("playersArray", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue (s, holder.GetComponentsInChildren<UIFrontPlayerShop> (true));
		return root;
	}

	/// <summary>A screen: a UI object with the Animator UIController plays Intro and Outro on.</summary>
	static GameObject UiCanvas (string name, Transform parent, bool active = true)
	{
		// Screens are active unless the caller passes false, as PlayerSelect and SkillTutorial do.
		GameObject go = Kit.UI (name, parent, active);
		go.Add<Animator> ();
		return go;
	}

	/// <summary>A button with the click sound, its onClick wired as the inspector wires it.</summary>
	static Button UiButton (string name, Transform parent, UnityAction action)
	{
		// Every UiButton button shows a sprite named after it, through the Image Kit.Press adds,
		// and gets a ButtonClickSFX, added before the click listener.
		Button b = Kit.Press (name, parent);
		b.gameObject.Add<ButtonClickSFX> ();
		b.onClick.AddListener (action);
		return b;
	}

	static AudioSource UiSound (string name, Transform parent, bool loop = false)
	{
		// Each source gets a new AudioClip named like its object. loop is false unless the caller
		// asks for it.
		return Kit.Go (name, parent).Add<AudioSource> (s => { s.clip = new AudioClip (name); s.loop = loop; });
	}

	/// <summary>A team figure's images, drawn back to front: returns body, head, left arm, right arm, legs.</summary>
	static Image[] UiFigure (Transform parent)
	{
		// Creation order sets sibling order: left arm first, then legs, body and head, with right
		// arm last. The returned array is reordered to body, head, left arm, right arm, legs, the
		// order every caller reads as f[0] to f[4].
		Image arml = Kit.Picture ("ArmL", parent), legs = Kit.Picture ("Legs", parent), body = Kit.Picture ("Body", parent);
		Image head = Kit.Picture ("Head", parent), armr = Kit.Picture ("ArmR", parent);
		return new[] { body, head, arml, armr, legs };
	}

	/// <summary>A skill side: the button (EventTrigger with its pointer-down entry wired as the inspector wires it,
	/// CanvasGroup) and its filling icon; returns both CanvasGroups.</summary>
	static CanvasGroup[] UiSkillButton (string side, Transform parent, UnityAction action)
	{
		// Hierarchy: the side object (Left or Right) under parent, SkillButton under it, SkillIcon
		// under the button. Only the button gets the EventTrigger.
		GameObject button = Kit.Picture ("SkillButton", Kit.UI (side, parent).transform, "SkillButton").gameObject;
		button.Add<EventTrigger> (t => t.triggers.Add (Entry (EventTriggerType.PointerDown, action)));
		GameObject icon = Kit.Picture ("SkillIcon", button.transform, "SkillDash").gameObject;
		icon.Add<UISkillIconFill> ();
		// The button's CanvasGroup comes first and the icon's second, which is how StandardGameUI
		// indexes the result.
		return new[] { button.Add<CanvasGroup> (), icon.Add<CanvasGroup> () };
	}

	/// <summary>An EventTrigger entry calling the action, wired as the inspector wires it.</summary>
	static EventTrigger.Entry Entry (EventTriggerType type, UnityAction action)
	{
		EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
		// The listener ignores the event data and just calls action, so any UnityAction can serve
		// as a pointer or drag handler.
		entry.callback.AddListener (data => action ());
		return entry;
	}
}
