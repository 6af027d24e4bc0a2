// The host's part that Unity's scene files would play: registers each scene by build index and,
// when it loads, builds its objects in code, adds the game's components and sets their inspector
// fields. Art is a blank placeholder.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// How many level scenes Start registers, levels 1 to 4 at build indices 2 to 5.
	/// </summary>
	public const int LevelCount = 4;

	/// <summary>
	/// Shared by every level button Menu builds, so all buttons hold the same two sprite objects.
	/// </summary>
	static readonly Sprite frameNormal = new Sprite { name = "frame" }, frameJustUnlocked = new Sprite { name = "frame_new" };

	/// <summary>Starts the game afresh at the given scene (0, the boot, as the player does); it loads
	/// at the end of the first frame run.</summary>
	public static void Start( int scene = 0 )
	{
		// Reset comes before the AddScene calls, which it would otherwise undo.
		Host.Reset();
		Host.AddScene( 0, Boot );
		Host.AddScene( 1, Menu );
		for( int level = 1; level <= LevelCount; level++ )
		{
			// A copy per pass, so each lambda keeps its own number; capturing level itself would
			// hand every scene the 5 it holds when the loop ends.
			int n = level;
			// Level n is scene n + GL_OFFSET_TO_LEVEL, so level 1 is scene 2, just past the menu
			// at 1.
			Host.AddScene( level + Globals.GL_OFFSET_TO_LEVEL, () => Level( n ) );
		}
		Application.LoadLevel( scene );
	}

	static GameObject Make( string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged" )
	{
		GameObject go = new GameObject( name );
		go.tag = tag;
		// The parent is attached before the position is set, so x, y and z are relative to it;
		// with no parent they are world coordinates.
		if( parent != null ) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3( x, y, z );
		return go;
	}

	static Texture2D Blank() { return new Texture2D( 1, 1 ); }
	static TextMesh Text( string name, GameObject parent ) { return Make( name, parent ).AddComponent<TextMesh>(); }

	static AudioSource Sound( string name, GameObject parent, float seconds, bool loop = false, bool playOnAwake = false )
	{
		AudioSource source = Make( name, parent ).AddComponent<AudioSource>();
		// The sample count is seconds times 44100 at 44100 Hz mono, so a 2-second clip holds 88200
		// samples.
		source.clip = AudioClip.Create( name, (int)( seconds * 44100 ), 1, 44100, false, false );
		source.loop = loop;
		source.playOnAwake = playOnAwake;
		return source;
	}

	static BoxCollider Box( GameObject go, float x, float y, float z, bool trigger = false )
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3( x, y, z );
		box.isTrigger = trigger;
		return box;
	}

	static UITextButton TextButton( string name, GameObject parent, GameObject receiver, string eventName, string eventParam = null )
	{
		GameObject go = Make( name, parent );
		// The collider lets Player's click reach the button, since Click sends nothing to an
		// object without an enabled one.
		Box( go, 2f, 1f, 1f );
		UITextButton button = go.AddComponent<UITextButton>();
		button.textMesh = go.AddComponent<TextMesh>();
		button.normal = new Color( 1f, 1f, 1f );
		button.highlighted = new Color( 1f, 0.8f, 0f );
		button.eventReceiver = receiver;
		button.eventName = eventName;
		button.eventParam = eventParam;
		return button;
	}

	static void Boot()
	{
		// PlatformSetup collects its setups with GetComponents on its own object, so all of them
		// sit on this one.
		GameObject setup = Make( "Setup" );
		setup.AddComponent<PlatformSetup>();
		setup.AddComponent<AdSetup>();
		setup.AddComponent<AnalyticsSetup>();
		setup.AddComponent<AppAreaSetup>();
		setup.AddComponent<AppRatingSetup>();
		setup.AddComponent<FBSetup>();
		setup.AddComponent<IAPSetup>();
		setup.AddComponent<MoreGamesSetup>();
	}

	static void Menu()
	{
		GameObject menu = Make( "LevelSelect" );
		UILevelPage page = menu.AddComponent<UILevelPage>();
		page.level_1_10 = Make( "Page1", menu ).transform;
		page.level_11_20 = Make( "Page2", menu ).transform;
		// Twenty buttons: 1 to 10 go under Page1 and 11 to 20 under Page2, each reporting to the
		// LevelSelect object.
		for( int n = 1; n <= 20; n++ ) LevelButton( n, n <= 10 ? page.level_1_10 : page.level_11_20, menu );
		// The previous-page button gets its own sprite names for normal and pressed; both page
		// buttons send their commands to the menu object.
		SpriteBTN prev = NguiButton<SpriteBTN>( "PrevPageButton", menu, "OnClickPrev", ASMBTN_AnimType.NONE );
		prev.spriteNames = new string[] { "prev", "prev_pressed" };
		page.prevButton = prev.transform;
		page.nextButton = NguiButton<SelectableBTN>( "NextPageButton", menu, "OnClickNext", ASMBTN_AnimType.RIGHT_BOUNCE ).transform;

		GameObject moreGames = Make( "MoreGames" );
		moreGames.AddComponent<MoreGamesBTN>();
		// Sends AdClicked to the MoreGames object, the same command the rate button sends below.
		NguiButton<CYRETIXButton>( "MoreGamesButton", moreGames, "AdClicked", ASMBTN_AnimType.TOUCH_BOUNCE );

		// A square ad at the root of the menu scene; in a level the same builder puts it under UI.
		SquareAd( null );
		AdManager ads = Make( "Ads" ).AddComponent<AdManager>();
		ads.b_Wait4ADCP = true;
		ads.b_NeedSquare = true;
		ads.b_AutoShowSquare = true;
		ads.b_NeedInterstitial = true;

		AudioStore audioStore = Make( "Audio" ).AddComponent<AudioStore>();
		// One sound of 13230 samples, 0.3 seconds at 44100 Hz, named click to match the
		// str_SoundToPlay every NGUI button gets.
		audioStore.store = new AudioPack[] { new AudioPack { name = "click", clip = AudioClip.Create( "click", 13230, 1, 44100, false, false ) } };

		GameObject rate = Make( "RateButton" );
		Box( rate, 2f, 1f, 1f );
		rate.AddComponent<SpriteRenderer>();
		UIButtonElement element = rate.AddComponent<UIButtonElement>();
		element.normal = new Sprite { name = "rate" };
		element.highlighted = new Sprite { name = "rate_hl" };
		element.highlightColor = new Color( 1f, 0.8f, 0f );
		element.textMesh = Text( "RateText", rate );
		element.icon = Make( "RateIcon", rate ).AddComponent<SpriteRenderer>();
		element.icon.sprite = new Sprite { name = "star" };
		element.iconHl = new Sprite { name = "star_hl" };
		element.eventReceiver = moreGames;
		element.eventName = "AdClicked";
	}

	static void LevelButton( int n, Transform page, GameObject receiver )
	{
		// Five buttons a row, 3 units apart, two rows a page; the row comes from integer division,
		// so level 7 sits at (3, -3) and level 11 starts page two at (0, 0).
		GameObject go = Make( "Level" + n, page.gameObject, ( n - 1 ) % 5 * 3f, ( n - 1 ) % 10 / 5 * -3f );
		Box( go, 2f, 2f, 1f );
		UILevelButton button = go.AddComponent<UILevelButton>();
		button.levelNumber = n;
		button.unlockImage = Make( "Unlock", go ).transform;
		// Only the unlock image gets a renderer; lock and stars are bare transforms.
		button.unlockImage.gameObject.AddComponent<SpriteRenderer>();
		button.lockImage = Make( "Lock", go ).transform;
		button.star1 = Make( "Star1", go ).transform;
		button.star2 = Make( "Star2", go ).transform;
		button.star3 = Make( "Star3", go ).transform;
		button.frameNormal = frameNormal;
		button.frameJustUnlocked = frameJustUnlocked;
		button.levelText = Text( "Text", go );
		button.levelTextShadow = Text( "TextShadow", go );
		button.hoverColor = new Color( 1f, 0.8f, 0f );
		button.eventReceiver = receiver;
		button.eventName = "OnLevelSelect";
	}

	static T NguiButton<T>( string name, GameObject target, string command, ASMBTN_AnimType anim ) where T : CYRETIXButton, new()
	{
		// Made at the scene root, not under target; target is only where the command goes.
		GameObject go = Make( name );
		go.AddComponent<UISprite>();
		go.AddComponent<UIPanel>();
		Make( "Icon", go ).AddComponent<UISprite>();
		Make( "Label", go ).AddComponent<UILabel>();
		T button = go.AddComponent<T>();
		button.go_Target = target;
		button.str_Command = command;
		button.m_AnimType = anim;
		// Must match an AudioPack name in AudioStore, as click does in Menu.
		button.str_SoundToPlay = "click";
		return button;
	}

	static void SquareAd( GameObject parent )
	{
		// Tagged squareAD; its texture child is a fixed 200 by 200.
		GameObject go = Make( "SquareAd", parent, tag: "squareAD" );
		UITexture ad = Make( "AD", go ).AddComponent<UITexture>();
		ad.width = 200;
		ad.height = 200;
		Make( "BG", go ).AddComponent<UIWidget>();
		go.AddComponent<SquareAdBH>().t_DefaultImage = Blank();
	}

	static GameObject Spot( string name, float x, float z )
	{
		// Turned so that its up axis lies along the ground, as a parked truck faces.
		GameObject go = Make( name, null, x, 0f, z );
		go.transform.localRotation = Quaternion.Euler( 90f, 0f, 0f );
		// A trigger 4 by 10 by 2; with the 90° pitch its 10-unit side lies along the ground, and
		// being a trigger it blocks nothing.
		Box( go, 4f, 10f, 2f, true );
		go.AddComponent<MeshRenderer>();
		return go;
	}

	static CarParkingSpot ParkingSpot( string name, float x, float z )
	{
		GameObject go = Spot( name, x, z );
		CarParkingSpot spot = go.AddComponent<CarParkingSpot>();
		spot.normalColor = new Color( 1f, 1f, 1f );
		spot.triggerColor = new Color( 1f, 1f, 0f );
		spot.ParkColor = new Color( 0f, 1f, 0f );
		// The beacon is a child renderer named after the spot; the hide and fade distances are 5
		// and 20.
		spot.beacon = Make( name + "Beacon", go ).AddComponent<MeshRenderer>();
		spot.beaconHideDistance = 5f;
		spot.beaconFadeDistance = 20f;
		return spot;
	}

	static Transform[] CameraViews( GameObject vehicle, string prefix )
	{
		// Order matters: Level reads index 0 as main, 1 as left and 2 as rear; offsets are local,
		// so the views move with the vehicle.
		return new Transform[] {
			Make( prefix + "ViewMain", vehicle, 0f, 4f, -10f ).transform,
			Make( prefix + "ViewLeft", vehicle, -8f, 3f, 0f ).transform,
			Make( prefix + "ViewRear", vehicle, 0f, 3f, 10f ).transform };
	}

	// Level 1 has the tutorial, level 2 the cargo and the barrier, level 3 the trailer, level 4 the
	// trigger spot, the sand and the moving platform.
	static void Level( int n )
	{
		GameObject ui = Make( "UI" );
		GameObject ground = Make( "Ground", null, 0f, -1f, 0f );
		Box( ground, 200f, 1f, 200f );
		// Plain tagged boxes, block and cone, either side of the path at z 10.
		Box( Make( "Block", null, 6f, 0f, 10f, "block" ), 1f, 1f, 1f );
		Box( Make( "Cone", null, -6f, 0f, 10f, "cone" ), 1f, 1f, 1f );

		// The truck exists before Controls is built, whose CYRETIX_Tractor finds it in Awake by
		// this tag.
		GameObject truck = Make( "Truck", tag: Globals.Tags.CAR );
		truck.AddComponent<Rigidbody>();
		Box( truck, 2f, 2f, 5f );
		Car car = truck.AddComponent<Car>();
		car.maxAngle = 30f;
		car.turnSpeed = 60f;
		car.maxTorque = 5000f;
		car.brakeTorque = 100;
		// Only level 3 has a trailer.
		car.gameHasTrailer = n == 3;
		WheelCollider[] wheels = new WheelCollider[4];
		Transform[] tyres = new Transform[8];
		for( int i = 0; i < 4; i++ )
		{
			string corner = new string[] { "FL", "FR", "RL", "RR" }[i];
			// Even indices are left (x -1) and the first two are front (z 1.5), so FL is at (-1,
			// 0, 1.5) and RR at (1, 0, -1.5).
			float x = i % 2 == 0 ? -1f : 1f, z = i < 2 ? 1.5f : -1.5f;
			wheels[i] = Make( "Wheel" + corner, truck, x, 0f, z ).AddComponent<WheelCollider>();
			tyres[i] = Make( "Tyre" + corner, truck, x, 0f, z ).transform;
			// Indices 0 to 3 are the visible tyres and 4 to 7 their collider copies, handed to
			// CopyTyreRot in the same corner order.
			tyres[i + 4] = Make( "TyreCollider" + corner, truck, x, 0f, z ).transform;
			// Sensors sit 1.3 times further out along z, at ±1.95.
			Make( "Sensor" + corner, truck, x, 0f, z * 1.3f, Globals.Tags.CAR_SENSOR );
		}
		car.frontLeft = wheels[0];
		car.frontRight = wheels[1];
		car.rearLeft = wheels[2];
		car.rearRight = wheels[3];
		CopyTyreRot copy = truck.AddComponent<CopyTyreRot>();
		copy.whFL = tyres[0]; copy.whFR = tyres[1]; copy.whRL = tyres[2]; copy.whRR = tyres[3];
		copy.clFL = tyres[4]; copy.clFR = tyres[5]; copy.clRL = tyres[6]; copy.clRR = tyres[7];
		Transform[] views = CameraViews( truck, "" );

		// The camera starts where ViewMain sits, since the truck is at the origin.
		GameObject cam = Make( "MainCamera", null, 0f, 4f, -10f, Globals.Tags.MAIN_CAMERA );
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>().target = views[0];
		CameraChanger changer = cam.AddComponent<CameraChanger>();
		changer.mainCamera = views[0];
		changer.leftCamera = views[1];
		changer.rearCamera = views[2];
		Make( "Arrow", cam, 0f, -1f, 3f ).AddComponent<Arrow>();
		// Level 2 gets the twirl effect, level 3 the vortex and every other level sepia; the cast
		// gives the conditional a single type.
		ImageEffectBase effect = n == 2 ? cam.AddComponent<TwirlEffect>() : n == 3 ? (ImageEffectBase)cam.AddComponent<VortexEffect>() : cam.AddComponent<SepiaToneEffect>();
		// The shader is looked up by type name, e.g. Hidden/TwirlEffect.
		effect.shader = Shader.Find( "Hidden/" + effect.GetType().Name );

		GameObject gameObject = Make( "Game", tag: Globals.Tags.GAME );
		Game game = gameObject.AddComponent<Game>();
		game.timeLeft = 60f;
		game.timeFor3Star = 40f;
		game.timeFor2Star = 20f;
		game.timerText = Text( "Timer", ui );
		game.uiObject = ui;

		if( n == 2 )
		{
			// A body of its own, so that the crates' contacts with it reach the bed and not the truck.
			GameObject bed = Make( "Bed", truck, 0f, 1f, -1f, Globals.Tags.TRAILER );
			bed.AddComponent<Rigidbody>();
			Box( bed, 2f, 0.2f, 3f );
			for( int i = 1; i <= 2; i++ )
			{
				// Crates sit one behind the other on the bed, at local z -0.5 and 0.5, each a body
				// of its own.
				GameObject crate = Make( "Crate" + i, bed, 0f, 0.6f, i - 1.5f, "crate" );
				crate.AddComponent<Rigidbody>();
				Box( crate, 1f, 1f, 1f );
				crate.AddComponent<Cargo>();
			}
			GameObject barrier = Make( "Barrier", null, 0f, 0f, 12f, "baricade" );
			Box( barrier, 6f, 1f, 0.5f );
			// Barrier is given an Animation holding one 2-second clip named idle.
			barrier.AddComponent<Animation>().AddClip( new AnimationClip { length = 2f }, "idle" );
			Barrier timing = barrier.AddComponent<Barrier>();
			timing.timeToWaitUp = 3f;
			timing.timeToWaitDown = 2f;
		}
		if( n == 3 )
		{
			// Guide sits at the truck's rear, z -2.5, and the hook at the trailer's front, z 3;
			// MakeConnection finds the trailer by its TRAILER tag, which in this level only the
			// trailer carries.
			Make( "Guide", truck, 0f, 0.5f, -2.5f, Globals.Tags.GUIDE ).AddComponent<Guide>();
			GameObject trailer = Make( "Trailer", null, 20f, 0f, 30f, Globals.Tags.TRAILER );
			trailer.AddComponent<Rigidbody>();
			Box( trailer, 2f, 2f, 6f );
			trailer.AddComponent<Trailer>();
			Make( "Hook", trailer, 0f, 0.5f, 3f, Globals.Tags.HOOK );
			Transform[] trailerViews = CameraViews( trailer, "Trailer" );
			changer.trailerMainCamera = trailerViews[0];
			changer.trailerLeftCamera = trailerViews[1];
			changer.trailerRearCamera = trailerViews[2];
			// Three spots: the pickup 7 ahead of the trailer, the truck's final ParkingSpot, and a
			// plain trigger for the trailer, which Trailer checks through its collider bounds.
			game.truckParkingSpot_TrailerPickup = Spot( "PickupSpot", 20f, 37f ).transform;
			game.truckParkingSpot_Final = ParkingSpot( "Spot", -20f, 40f ).transform;
			game.trailerParkingSpot = Spot( "TrailerSpot", -20f, 31f ).transform;
		}
		else if( n == 4 )
		{
			// Level 4's final spot is a plain trigger with CarParkingSpotTrigger instead of a
			// CarParkingSpot, plus a marker child.
			GameObject spot = Spot( "Spot", 0f, 40f );
			Make( "SpotMarker", spot );
			spot.AddComponent<CarParkingSpotTrigger>();
			game.truckParkingSpot_Final = spot.transform;
			// Sand and the platform top are triggers told apart by their tags, sand and
			// movingblock.
			Box( Make( "Sand", null, 0f, 0f, 15f, "sand" ), 6f, 1f, 6f, true );
			GameObject platform = Make( "Platform", null, 0f, 0f, 25f );
			Box( Make( "PlatformTop", platform, tag: "movingblock" ), 6f, 1f, 6f, true );
		}
		else
		{
			// Levels 1 and 2 end at a regular parking spot 20 ahead.
			game.truckParkingSpot_Final = ParkingSpot( "Spot", 0f, 20f ).transform;
		}

		GameObject controls = Make( "Controls" );
		CYRETIX_Tractor tractor = controls.AddComponent<CYRETIX_Tractor>();
		GUITexture[] buttons = new GUITexture[5];
		for( int i = 0; i < 5; i++ )
		{
			buttons[i] = Make( new string[] { "Gas", "Brake", "Left", "Right", "Cam" }[i], controls ).AddComponent<GUITexture>();
			buttons[i].texture = Blank();
			// Buttons sit 120 pixels apart and 100 wide, so Gas spans x 0 to 100 and Cam 480 to
			// 580; Player touches each at its centre.
			buttons[i].pixelInset = new Rect( i * 120f, 0f, 100f, 100f );
		}
		tractor.gasButton = buttons[0];
		tractor.brakeButton = buttons[1];
		tractor.leftTurnButton = buttons[2];
		tractor.rightTurnButton = buttons[3];
		tractor.camButton = buttons[4];

		GameObject soundObject = Make( "Sounds" );
		GameSounds sounds = soundObject.AddComponent<GameSounds>();
		// Engine, traffic and music loop and start on awake; crash, reverse and the two end tunes
		// wait to be played, reverse looping.
		sounds.carEngine = Sound( "Engine", soundObject, 2f, true, true );
		sounds.crash = Sound( "CrashSound", soundObject, 1f );
		sounds.reverse = Sound( "Reverse", soundObject, 1f, true );
		sounds.traffic = Sound( "Traffic", soundObject, 5f, true, true );
		sounds.inGameBGM = Sound( "Music", soundObject, 60f, true, true );
		sounds.levelFailBGM = Sound( "FailMusic", soundObject, 4f );
		sounds.levelWinBGM = Sound( "WinMusic", soundObject, 4f );
		game.sounds = sounds;

		// The tutorial screen is built for level 1 only.
		UI( ui, game, n == 1 );
	}

	static GameObject Screen( string name, GameObject ui )
	{
		// Screens wait CYRETIX_Tractor.f_MENUPOS to the left until they slide in.
		GameObject screen = Make( name, ui, -CYRETIX_Tractor.f_MENUPOS );
		// Each screen carries an animated figure, named after the screen, with three blank frames.
		GameObject man = Make( name + "Man", screen );
		man.AddComponent<MeshRenderer>();
		UIManAnimation anim = man.AddComponent<UIManAnimation>();
		anim.frame0 = Blank();
		anim.frame1 = Blank();
		anim.frame2 = Blank();
		return screen;
	}

	static void UI( GameObject ui, Game game, bool tutorial )
	{
		GameObject faderObject = Make( "Fader", ui );
		// One fader, shared by every screen below.
		UIFader fader = faderObject.AddComponent<UIFader>();
		fader.fadeRenderer = Make( "FadeQuad", faderObject ).AddComponent<MeshRenderer>();

		GameObject pause = Screen( "PauseScreen", ui );
		pause.AddComponent<UIPauseScreen>().uiFader = fader;
		// Screen buttons report to their own screen object, e.g. PauseContinue sends OnGameResume
		// to PauseScreen.
		TextButton( "PauseContinue", pause, pause, "OnGameResume" );

		GameObject time = Screen( "TimeScreen", ui );
		UITimeScreen timeScreen = time.AddComponent<UITimeScreen>();
		timeScreen.timeMessages = new string[] { "Out of time!", "Too slow!" };
		timeScreen.crashMessages = new string[] { "You crashed!" };
		timeScreen.cargoLostMessages = new string[] { "You lost the cargo!" };
		timeScreen.textMesh = Text( "TimeMessage", time );
		timeScreen.uiFader = fader;
		// The time screen holds the fader both as its component and as its object.
		timeScreen.fader = faderObject;
		TextButton( "TimeRestart", time, time, "Resume" );
		TextButton( "TimeQuit", time, time, "QuitToMainMenu" );

		GameObject complete = Screen( "CompleteScreen", ui );
		UILevelCompleteScreen completeScreen = complete.AddComponent<UILevelCompleteScreen>();
		completeScreen.textMesh = Text( "CompleteMessage", complete );
		completeScreen.textMeshShadow = Text( "CompleteMessageShadow", complete );
		completeScreen.scoreMesh = Text( "CompleteScore", complete );
		completeScreen.timeMesh = Text( "CompleteTime", complete );
		completeScreen.star1 = Make( "CompleteStar1", complete );
		completeScreen.star2 = Make( "CompleteStar2", complete );
		completeScreen.star3 = Make( "CompleteStar3", complete );
		completeScreen.uiFader = fader;
		TextButton( "CompleteNext", complete, complete, "GoToNextLevel" );
		TextButton( "CompleteRestart", complete, complete, "Restart" );
		TextButton( "CompleteQuit", complete, complete, "QuitToMainMenu" );

		if( tutorial )
		{
			GameObject pages = Screen( "Tutorial", ui );
			UITutorial tutorialScreen = pages.AddComponent<UITutorial>();
			tutorialScreen.uiFader = fader;
			tutorialScreen.tutorialObjects = new GameObject[] { Make( "TutorialDrive", pages ), Make( "TutorialPark", pages ) };
			// Only level 1 sets levelTutorial; in other levels Game's field is left unset.
			game.levelTutorial = tutorialScreen;
		}

		GameObject meter = Make( "DamageMeter", ui );
		UIDamageMeter damage = meter.AddComponent<UIDamageMeter>();
		damage.MeterRoot = Make( "MeterRoot", meter ).transform;
		damage.MeterBar = Make( "MeterBar", damage.MeterRoot.gameObject ).AddComponent<SpriteRenderer>();

		GameObject dashboard = Make( "Dashboard", ui );
		UICarDashboard dials = dashboard.AddComponent<UICarDashboard>();
		// Maximum dial angles: 90 for the steering wheel, 180 for the speedometer.
		dials.maxSteerAngle = 90f;
		dials.steeringWheel = Make( "SteeringWheel", dashboard ).transform;
		dials.maxSpeedAngle = 180f;
		dials.speedometer = Make( "Speedometer", dashboard ).transform;

		GameObject gear = Make( "Gear", ui );
		gear.AddComponent<Animator>();
		gear.AddComponent<UIGear>();

		GameObject indicator = Make( "ParkingIndicator", ui );
		UIParkingIndicator parking = indicator.AddComponent<UIParkingIndicator>();
		parking.truckParking = Make( "TruckParked", indicator ).AddComponent<MeshRenderer>();
		parking.trailerParking = Make( "TrailerParked", indicator ).AddComponent<MeshRenderer>();
		// Four named materials with no shader, one for each parked and not-parked look of truck
		// and trailer.
		parking.truckParked = new Material( null ) { name = "truck_parked" };
		parking.truckNotParked = new Material( null ) { name = "truck_not_parked" };
		parking.trailerParked = new Material( null ) { name = "trailer_parked" };
		parking.trailerNotParked = new Material( null ) { name = "trailer_not_parked" };

		GameObject score = Make( "Score", ui );
		UIScore scoreText = score.AddComponent<UIScore>();
		scoreText.scoreMesh = Text( "ScoreText", score );
		scoreText.scoreShadowMesh = Text( "ScoreShadow", score );

		// Unlike the screen buttons, this one sends OnGameMenuClick to Game, with menu as its
		// parameter.
		TextButton( "PauseButton", ui, game.gameObject, "OnGameMenuClick", "menu" );
		// A second square ad, this time under UI.
		SquareAd( ui );
	}
}
