// The game's four scenes, laid out in code as the engine's scene files would hold them: every
// field the scripts read is set here, and art is blank placeholders named after what they show.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code when Engine loads it by name; everything made in a builder
/// is woken after the builder returns and gets Start on the next step.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// This array and the next two are indexed by skin: skin 4 is "lava", type 2, price 25. The
	/// Shop loop walks skinNames.Length, so all three must keep the same length.
	/// </summary>
	static readonly string[] skinNames = { "classic", "wood", "ice", "gold", "lava", "diamond" };
	static readonly int[] skinTupe = { 1, 1, 1, 1, 2, 2 };
	static readonly int[] skinPrice = { 0, 20, 50, 100, 25, 50 };
	/// <summary>
	/// The lengths of these two arrays, 3 and 2, also become the reset tool's scoreMax and recMax.
	/// </summary>
	static readonly byte[] shopPriceMoney = { 20, 50, 100 };
	static readonly byte[] shopPriceRecord = { 25, 50 };
	/// <summary>
	/// One mesh and one material per skin, made once and shared by the splash cube, the player
	/// model and the shop skins.
	/// </summary>
	static readonly Mesh[] meshes = skinNames.Select(n => new Mesh { name = n }).ToArray();
	static readonly Material[] materials = skinNames.Select(n => new Material { name = n }).ToArray();
	/// <summary>
	/// Sizes the player's leaderboard score array, the leaderboard rows and the reset tool's row
	/// count, so all three agree.
	/// </summary>
	public const int LeaderRows = 10;
	// The floor gaps are 2.48 (small) and 3.72 (big); new floors appear at z -23.5.
	const float NewFloorZ = -23.5f, SmallGap = 2.48f, BigGap = 3.72f, StartZ = -6.135f;

	/// <summary>
	/// Each lambda holds the one host, so the buttons made on every reload land in that host's
	/// list. The names must match those given to Engine.Boot and to level loads.
	/// </summary>
	public static void Register(Host host)
	{
		Engine.Register("Splash", Splash);
		Engine.Register("Global", () => Global(host));
		Engine.Register("LEADERBOARD", () => Leaderboard(host));
		Engine.Register("SHOP", () => Shop(host));
	}

	/// <summary>
	/// The parent is set before the position, and position is set in world space, so the x, y and z
	/// given are world coordinates even for a child.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static Text Label(string name, Transform parent, string text)
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, Transform parent, string sprite)
	{
		Image image = Obj(name, parent).AddComponent<Image>();
		image.sprite = new Sprite { name = sprite };
		return image;
	}

	/// <summary>
	/// A clip lasts half a second unless a length is given.
	/// </summary>
	static AnimationClip Clip(string name, float length = 0.5f) { return new AnimationClip { name = name, length = length }; }

	static void Splash()
	{
		GameObject audio = Obj("Audio");
		audio.tag = "Audio";
		Audio sound = audio.AddComponent<Audio>();
		sound.audio1 = audio.AddComponent<AudioSource>();
		sound.audio2 = audio.AddComponent<AudioSource>();

		// The splash cube stands at y 0.635, the height at which the game's player starts.
		GameObject cube = Obj("Cube", null, 0, 0.635f, 0);
		StartSkin skin = Obj("Splash").AddComponent<StartSkin>();
		skin.skinsArr = meshes;
		skin.skinsMatArr = materials;
		// Six angles, one per skin, in skinNames order.
		skin.AngleArr = new[] { 0, 45, 0, 45, 0, 45 };
		skin.cubeSkin = cube.AddComponent<MeshFilter>();
		skin.cubeSkinMat = cube.AddComponent<MeshRenderer>();
		skin.cubeTr = cube.transform;
		Obj("Splash screen").AddComponent<StartScene>();
	}

	static GameObject Floor(float z, GameObject crystal, GameObject axe, bool spawns)
	{
		GameObject floor = Obj("Floor", null, 0, -0.758f, z);
		floor.tag = "Floor";
		FloorPos pos = floor.AddComponent<FloorPos>();
		// FloorTop is placed in world space, so with the floor at y -0.758 its local offset is
		// 0.525 up (-0.233 minus -0.758).
		pos.Child = Obj("FloorTop", floor.transform, 0, -0.233f, z).transform;
		floor.AddComponent<translate>().floor = floor.transform;
		floor.AddComponent<Animation>().clip = Clip("bounce");
		// Only spawning floors get a FreeposFloor; its x1 and x2 come to -21.02 and -19.78, the
		// spawn z plus each gap.
		if (spawns)
		{
			FreeposFloor next = floor.AddComponent<FreeposFloor>();
			next.x1 = NewFloorZ + SmallGap;
			next.x2 = NewFloorZ + BigGap;
			next.floor = floor;
			next.cube = crystal;
			next.axe = axe;
		}
		return floor;
	}

	static GameObject Crystal()
	{
		// The crystal, its gem and its text share the world position (0, 0.7, -23.5), so the
		// children have zero local offset.
		GameObject crystal = Obj("Crystal", null, 0, 0.7f, NewFloorZ);
		crystal.AddComponent<translate>().floor = crystal.transform;
		MoneyServer money = crystal.AddComponent<MoneyServer>();
		money.particalMoney = crystal.AddComponent<ParticleSystem>();
		money.money = Obj("Gem", crystal.transform, 0, 0.7f, NewFloorZ).transform;
		GameObject text = Obj("PlusText", crystal.transform, 0, 0.7f, NewFloorZ);
		money.textMoney = text;
		MoneyText rise = text.AddComponent<MoneyText>();
		rise.textPos = text.transform;
		rise.textMesh = text.AddComponent<TextMesh>();
		rise.textMesh.text = "+1";
		// The "+1" starts at alpha 0, so the host's play line leaves it out until its alpha rises.
		rise.textMesh.color = new Color(1, 1, 1, 0);
		rise.parent = crystal;
		return crystal;
	}

	static GameObject Axe()
	{
		// The axe's translate, AxeRot and Axe all drive this one transform.
		GameObject axe = Obj("Axe", null, 0, 6.11f, 0);
		axe.AddComponent<translate>().floor = axe.transform;
		axe.AddComponent<AxeRot>().axe = axe.transform;
		axe.AddComponent<Axe>().axeTr = axe.transform;
		return axe;
	}

	static void Global(Host host)
	{
		// These four are built first and then taken out of the engine's object list by MakePrefab,
		// so they get no updates and are never printed; the laid floors and the Instantiate calls
		// below refer to them.
		GameObject crystal = Crystal(), axe = Axe(), landing = Obj("Landing");
		landing.AddComponent<ParticleSystem>();
		landing.AddComponent<translate>().floor = landing.transform;
		GameObject floor = Floor(NewFloorZ, crystal, axe, true);
		foreach (GameObject prefab in new[] { crystal, axe, landing, floor }) Engine.MakePrefab(prefab);

		GameObject camera = Obj("Camera", null, 6, 10.28f, -4);
		camera.transform.eulerAngles = new Vector3(30, 225, 0);

		GameObject player = Obj("Cube", null, 0, 0.635f, StartZ);
		player.tag = "Player";
		Server server = player.AddComponent<Server>();
		player.AddComponent<LeaderBoardUpdate>().leaderListScore = new int[LeaderRows];
		GameObject model = Obj("CubeModel", player.transform, 0, 0.635f, StartZ);
		CubeEffects effects = model.AddComponent<CubeEffects>();
		// Six flags in each array, one per skin in skinNames order.
		effects.rotateXskin = new[] { false, true, false, true, false, true };
		effects.rotateYskin = new[] { true, false, true, false, true, true };
		effects.oldrotateArr = new int[skinNames.Length];
		effects.particleCillision = true;
		effects.particleDown = landing;
		effects.cube = model.transform;
		effects.cubeParent = player.transform;

		// The start floor is under the cube; the laid floors lead to the first spawning one at z -23.5.
		GameObject start = Floor(StartZ, crystal, axe, false);
		float z = StartZ;
		// The z values come to -8.615, -12.335, -14.815, -17.295, -21.015 and -23.495. Only the
		// last is below -23.4, so only that floor spawns; the 0.1 margin covers its 0.005 gap from
		// -23.5 and any float drift.
		foreach (float gap in new[] { SmallGap, BigGap, SmallGap, SmallGap, BigGap, SmallGap })
		{
			z -= gap;
			Floor(z, crystal, axe, z < NewFloorZ + 0.1f);
			// Crystals are placed only over the two big-gap floors, at z -12.335 and -21.015.
			if (gap == BigGap) Object.Instantiate(crystal, new Vector3(0, 0.7f, z), Quaternion.identity);
		}

		// The host prints only objects under a root named Canvas, so the menus hang here while
		// Ads, AdBanner, Billing and the share targets stay at the root, unprinted.
		GameObject canvas = Obj("Canvas");
		Transform ui = canvas.transform;
		Animation anim = canvas.AddComponent<Animation>();
		Transform menu = Obj("MainMenu", ui).transform, hud = Obj("Game", ui).transform, dead = Obj("DeadMenu", ui).transform;
		GameObject ads = Obj("Ads"), share = Obj("ShareList", menu);
		ads.AddComponent<ADS>();

		server.cube = player.transform;
		server.cubeChild = model;
		server.floorStart = start.transform;
		server.cameraPos = camera.transform;
		server.counJumpText = Label("JumpCounter", hud, "0");
		server.hightscoreText = Label("HighScore", menu, "");
		server.hightscoreJumpMenuText = Label("Crystals", menu, "");
		server.hightscoreMenuText = Label("Best", dead, "");
		server.ScoreMenuText = Label("Score", dead, "");
		server.NEWSCORETextObj = Label("NewScore", dead, "NEW").gameObject;
		server.NEWSCORETextObj.SetActive(false);
		Text tap = Label("StartText", menu, "TAP TO PLAY");
		server.startTextObj = tap.gameObject;
		UItextColor blink = tap.gameObject.AddComponent<UItextColor>();
		blink.textUI = tap;
		blink.color = new Color(1, 1, 1, 0.8f);
		Image picture = Picture("Logo", menu, "logo");
		UIimageColor logo = picture.gameObject.AddComponent<UIimageColor>();
		logo.textUI = picture;
		logo.color = new Color(1, 1, 1, 0.9f);
		Text fps = Label("FPS", hud, "");
		fps.gameObject.AddComponent<FPS>().FPStext = fps;
		server.ADSObj = Obj("AdBanner");
		server.ADSObj.AddComponent<AdBanner>();
		server.ADS = ads;
		server.canvasAnim = anim;
		server.menuInAnim = Clip("MenuIn");
		server.menuOutAnim = Clip("MenuOut");
		server.deadInAnim = Clip("DeadIn");
		server.deadOutAnim = Clip("DeadOut");

		GameObject overlay = Obj("Tutorial", ui);
		server.trenerObj = overlay;
		server.trener = overlay.AddComponent<Image>();
		tutor guide = overlay.AddComponent<tutor>();
		guide.imageTutor = server.trener;
		guide.text1 = Label("TutorSmall", overlay.transform, "SMALL: the near floor");
		guide.text2 = Label("TutorBig", overlay.transform, "BIG: the far floor");
		guide.text3 = Label("TutorTap", overlay.transform, "tap before the edge");
		guide.image1 = Picture("TutorHand", overlay.transform, "hand");
		// The overlay is built inactive, so the host prints none of its texts until the overlay is
		// switched on.
		overlay.SetActive(false);

		server.pauseBackGraund = Picture("PauseBackground", ui, "pause").gameObject;
		server.pauseBackGraund.SetActive(false);
		server.skinsArr = meshes;
		server.skinsMatArr = materials;
		server.cubeSkin = model.AddComponent<MeshFilter>();
		server.cubeSkinMat = model.AddComponent<MeshRenderer>();
		server.shereList = share;
		// These handlers, like most of the menu's, are sent to the player object, whose behaviours
		// include Server.
		server.leftBut = host.Button("Small", hud, player, "UPSMALL");
		server.rightBut = host.Button("Big", hud, player, "UPBIG");
		server.pauseBut = host.Button("Pause", hud, player, "PAUSE");
		server.shopPriceMoney = shopPriceMoney;
		server.shopPriceRecord = shopPriceRecord;
		server.audioButPlay = new Sprite { name = "sound on" };
		server.audioButMute = new Sprite { name = "sound off" };
		server.shopSpNEW = new Sprite { name = "shop NEW" };
		server.ADMOBSELECT = Obj("AdMobSelected", menu);
		server.ADBUDDIZSELECT = Obj("BuddizSelected", menu);
		server.BUYADSSELECT = Obj("NoAdsSelected", menu);
		// The three ad-choice markers start inactive.
		foreach (GameObject marker in new[] { server.ADMOBSELECT, server.ADBUDDIZSELECT, server.BUYADSSELECT }) marker.SetActive(false);

		GameObject billing = Obj("Billing"), twitter = Obj("Twitter"), vk = Obj("VK"), mail = Obj("Mail");
		billing.AddComponent<DemoBilling>();
		ShareTwitter tweet = twitter.AddComponent<ShareTwitter>();
		tweet.ApplicationLink = "https://play.google.com/store/apps/details?id=GAME_ID";
		tweet.textMessege = "Cube hops";
		vk.AddComponent<ShareVK>().ApplicationLink = tweet.ApplicationLink;
		MAILSEND report = mail.AddComponent<MAILSEND>();
		report.Messagefield = Obj("ReportText", menu).AddComponent<InputField>();
		report.smtpServer = "localhost";
		report.port = 8025;
		report.from = "player@localhost";
		report.fromName = "Player";
		report.mailto = "report@localhost";
		report.username = "player";
		report.password = "";

		// The shop and sound buttons also carry an Image, so the host lists the sprite name next
		// to the handler whenever that image is visible.
		Button shop = host.Button("Shop", menu, player, "OPENSHOP");
		server.shopSprite = shop.gameObject.AddComponent<Image>();
		server.shopSprite.sprite = new Sprite { name = "shop" };
		Button sound = host.Button("Sound", menu, player, "MUTE");
		server.audioBut = sound.gameObject.AddComponent<Image>();
		server.audioBut.sprite = server.audioButPlay;
		// The array reuses the shop and sound buttons. The Report button passes the InputField, so
		// the host writes the typed text into it before sending OnClick to the mail object.
		server.menuBut = new[] {
			host.Button("TapToPlay", menu, player, "TAPTOPLAY"), host.Button("Board", menu, player, "OPENBOARD"), shop, sound,
			host.Button("Help", menu, player, "HELP"), host.Button("Quit", menu, player, "QUIT"),
			host.Button("DevPage", menu, player, "SHOPDANIL"), host.Button("AdMob", menu, player, "ADMOB"),
			host.Button("Buddiz", menu, player, "ADDUDDIZ"), host.Button("AdsMenu", menu, player, "ADSMENUSHOW"),
			host.Button("NoAds", menu, billing, "BUY_NO_ADS"), host.Button("Report", menu, mail, "OnClick", report.Messagefield),
			host.Button("Twitter", share.transform, twitter, "SHARETWITTER"), host.Button("VK", share.transform, vk, "SHAREVK"),
			host.Button("CloseShare", share.transform, player, "SHERECLOSE") };
		// The server keeps neither of these two buttons; they are reached only through the host's
		// click list.
		host.Button("Menu", dead, player, "MENU");
		host.Button("CloseBanner", dead, player, "DEADCALLHIDE");
	}

	/// <summary>The editor's reset tool, placed with the counts these scenes hold.</summary>
	public static RESETDATA PlaceReset()
	{
		// Made at the root of whatever scene is loaded, with the counts 10 rows, 6 skins, 3 money
		// prices and 2 record prices.
		RESETDATA reset = Obj("RESETDATA").AddComponent<RESETDATA>();
		reset.bg = true;
		reset.posScoreMAX = LeaderRows;
		reset.objectMAX = skinNames.Length;
		reset.scoreMax = shopPriceMoney.Length;
		reset.recMax = shopPriceRecord.Length;
		return reset;
	}

	static void Leaderboard(Host host)
	{
		GameObject canvas = Obj("Canvas");
		LeaderBoardLoad board = canvas.AddComponent<LeaderBoardLoad>();
		board.canvasAnim = canvas.AddComponent<Animation>();
		board.OutAnim = Clip("BoardOut");
		// The rows are Row1 to Row10 and start empty; index 0 of ScoreListScore is Row1.
		board.ScoreListScore = Enumerable.Range(1, LeaderRows).Select(i => Label("Row" + i, canvas.transform, "")).ToArray();
		// Back is sent to the canvas itself, which holds LeaderBoardLoad.
		host.Button("Back", canvas.transform, canvas, "OPENGAME");
	}

	static void Shop(Host host)
	{
		// The shop object lies outside the Canvas, so only the canvas labels and buttons print;
		// those buttons send to the shop object.
		GameObject shopObj = Obj("Shop"), canvas = Obj("Canvas");
		SHOP shop = shopObj.AddComponent<SHOP>();
		shop.cameraPos = Obj("Camera", null, 0, 10.28f, -4).transform;
		// numb starts at 1 and max is 6.
		shop.numb = 1;
		shop.max = (byte)skinNames.Length;
		shop.leftButt = host.Button("Left", canvas.transform, shopObj, "LEFT");
		shop.rightButt = host.Button("Right", canvas.transform, shopObj, "RIGHT");
		shop.leftButtSpr = shop.leftButt.gameObject.AddComponent<Image>();
		// At half alpha and with no sprite, the host prints this button as "image (alpha 0.50)
		// [LEFT]" while it is interactable.
		shop.leftButtSpr.color = new Color(1, 1, 1, 0.5f);
		shop.rightButtSpr = shop.rightButt.gameObject.AddComponent<Image>();
		shop.priceText = Label("Price", canvas.transform, "");
		// The Buy button carries its own Text, so its label and [BUY] print on one line.
		shop.buyText = host.Button("Buy", canvas.transform, shopObj, "BUY").gameObject.AddComponent<Text>();
		host.Button("Back", canvas.transform, shopObj, "OFFSETGAMEOPEN");
		shop.shopPriceMoney = shopPriceMoney;
		shop.shopPriceRecord = shopPriceRecord;
		shop.skinsArr = new GameObject[skinNames.Length];
		shop.skinsAnimArr = new Animation[skinNames.Length];
		for (int i = 0; i < skinNames.Length; i++)
		{
			// Each skin model stands at y 6, 5 apart along z: 0 for the first, -25 for the sixth.
			GameObject skin = Obj("Skin " + skinNames[i], null, 0, 6, -5 * i);
			ShopPrice price = skin.AddComponent<ShopPrice>();
			// Index, type and price come from the parallel arrays; the byte casts hold because
			// there are six skins.
			price.numb = (byte)i;
			price.tupe = (byte)skinTupe[i];
			price.price = skinPrice[i];
			skin.AddComponent<MeshFilter>().mesh = meshes[i];
			skin.AddComponent<MeshRenderer>().material = materials[i];
			shop.skinsArr[i] = skin;
			shop.skinsAnimArr[i] = skin.AddComponent<Animation>();
			shop.skinsAnimArr[i].clip = Clip("spin", 2);
		}
	}
}
