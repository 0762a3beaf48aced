/*
 * Builds the menu and gameplay scenes out of GameObjects, components and the field values an
 * inspector would hold; Commands.Load calls StandInEngine.Clear and then Menu or Gameplay. Make is
 * the base helper, Zone adds a BoxCollider so that StandInEngine.Touch can meet the object, Action
 * adds a TriggerPlayerAction on top of a zone, and At places an object on the ground plane.
 * Gameplay wires the player, LevelManager, GameManagerMaster and UsefulFunctions together. Wire
 * fills LevelManager's per-level fields by name through reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built as a Unity scene file holds them: objects, their components and
/// the fields set in the inspector.
/// </summary>
static class Scenes
{
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		// The active flag is the object's own flag. A child made active under an inactive parent
		// stays out of the hierarchy until that parent is activated.
		go.SetActive(active);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// An object with a collider, which a touch can meet.
	/// </summary>
	static GameObject Zone(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = Make(name, parent, active, tag);
		// Touch returns false for an object with no collider or a disabled one. Only zones can be
		// met, and a zone whose collider is switched off cannot be met until it is enabled again.
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// A zone with the trigger that tells the player what it can do there.
	/// </summary>
	static GameObject Action(string name, GameObject parent, TriggerPlayerAction.CallType callType, int animationType)
	{
		GameObject go = Zone(name, parent);
		TriggerPlayerAction trigger = go.AddComponent<TriggerPlayerAction>();
		// TriggerPlayerAction.OnTriggerEnter uses callType to choose which PlayerMovementListener
		// method it calls. It passes animationType through unchanged: 1 means knock or craft, 2
		// means pick.
		trigger.callType = callType;
		trigger.animationType = animationType;
		return go;
	}

	/// <summary>
	/// This is an extension method. It returns the same object so it can chain after Make, Zone or
	/// Action. For example, At(4, 16) sets the position to (4, 0, 16).
	/// </summary>
	static GameObject At(this GameObject go, float x, float z)
	{
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	public static void Menu()
	{
		loadinBarMainMenu bar = Make("MainMenu").AddComponent<loadinBarMainMenu>();
		bar.loading_delay = 2;
		bar.loadingCanvas = Make("LoadingCanvas").AddComponent<Canvas>();
		bar.mainmenuCanvas = Make("MenuCanvas").AddComponent<Canvas>();
		bar.loadingSlider = Make("LoadingSlider").AddComponent<Slider>();
		bar.loadingSlider.maxValue = 100;
		bar.world = Make("World");
	}

	/// <summary>
	/// The gameplay scene with the fields of that level wired; no script touches another level's.
	/// </summary>
	public static void Gameplay(int level)
	{
		// TriggerPlayerAction reacts only to a collider whose object has the "Player" tag.
		GameObject player = Zone("Player", tag: "Player");
		player.layer = 10;
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		player.AddComponent<PlayerController>().m_Speed = 1;
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		// The held items start inactive under the player.
		movement.m_Book = Make("HeldBook", player, false);
		movement.m_Pan = Make("HeldPan", player, false);
		movement.m_Bowl = Make("HeldBowl", player, false);
		movement.m_Knife = Make("HeldKnife", player, false);
		movement.m_FireEx = Make("HeldFireEx", player, false);
		Make("Spray", movement.m_FireEx, false);
		movement.m_Cloth = Make("HeldCloth", player, false);
		movement.m_Cheese = Make("HeldCheese", player, false);
		// The pick-up button starts hidden. TriggerPlayerAction sets it active when the player
		// enters any action zone.
		movement.m_PickUpButton = Make("PickUpButton", null, false);
		movement.m_MakeItemButton = Make("MakeButton", null, false);

		GameObject managerObject = Make("LevelManager");
		LevelManager manager = managerObject.AddComponent<LevelManager>();
		managerObject.AddComponent<AudioSource>();
		movement.levelManager = manager;
		manager.m_CFPP = Make("Controls");
		manager.m_SecondaryHud = Make("Hud");
		manager.m_StartText = Make("StartText").AddComponent<Text>();
		manager.m_InsText = Make("InsText").AddComponent<Text>();
		// The pop-up starts inactive. GameManagerMaster.Start activates it through ShowStartPopUp
		// after it runs the level method.
		GameObject popUp = Make("StartPopUp", null, false);
		manager.SuccessParticles = Make("SuccessParticles");
		Zone("Car", tag: "PlayerCar").At(-5, 0);

		// The field name is "m_l" + level + field. For level 3 this is m_l3playerPosition, and
		// Wire matches it ignoring case. The Start marker sits at (level, 0, 10).
		Wire(manager, level, "playerPosition", Make("Start", managerObject).At(level, 10));
		// Objects and Specifics start inactive. Nothing under them can be touched until each is
		// activated.
		GameObject objects = Make("Objects", managerObject, false);
		Wire(manager, level, "Objects", objects);
		GameObject specifics = Make("Specifics", managerObject, false);
		Wire(manager, level, "Specifics", specifics);
		if (level == 6)
			manager.m_l6tableCover = Make("TableCover", managerObject);
		Zone("End", managerObject).AddComponent<TriggerLevelEnd>();
		Zone("Gate", managerObject).AddComponent<TriggerLevelEnd>().detectionBase = TriggerLevelEnd.DetectionBase.LAYER;
		Zone("Next", managerObject).AddComponent<TriggerLevelEnd>().callType = TriggerLevelEnd.CallType.LEVEL_MANAGER;

		// Level 6 gets five stages and every other level gets two. Stages 1 and 3 start inactive,
		// so level 6 has Stage0, Stage2 and Stage4 active and the others have only Stage0 active.
		GameObject[] stages = new GameObject[level == 6 ? 5 : 2];
		for (int i = 0; i < stages.Length; i++)
			stages[i] = Make("Stage" + i, specifics, i != 1 && i != 3);
		Make("Part00", Make("Part0", stages[1]));
		// Only levels 5 and 10 get a fire to spray, with animationType 1. Every other level gets
		// an inactive Part1 in its place.
		if (level == 5 || level == 10)
			Action("Fire", stages[1], TriggerPlayerAction.CallType.THROW, 1).At(4, 16);
		else
			Make("Part1", stages[1], false);
		// Levels 2, 3, 4, 6, 7, 8 and 9 get a place zone.
		if (level >= 2 && level <= 9 && level != 5)
			Action("Drop", stages[1], TriggerPlayerAction.CallType.PLACE, 2).At(6, 20);

		// The array is indexed by level - 1. Level 1 gets Book1, level 15 gets knife, and levels
		// 11 to 14 get null and so no item.
		string[] items = { "Book1", "Pan", "Bowl", "knife", "fireex", "dirtycloth", "Pan", "Bowl", "cheese", "fireex", null, null, null, null, "knife" };
		string itemName = items[level - 1];
		if (itemName != null)
		{
			// On level 6 the item goes under Stage4 instead of Objects.
			GameObject item = Action(itemName, level == 6 ? stages[4] : objects, TriggerPlayerAction.CallType.PICK_UP, 2).At(-2, 12);
			Make("Marker", item);
			// Only levels 2 and 7 hold a Pan, and only the Pan gets PanInside with its inactive
			// Noodles.
			if (itemName == "Pan")
				Make("Noodles", Make("PanInside", item), false);
		}

		GameObject gameManager = Make("GameManager");
		// GameManagerMaster is added after LevelManager. The engine starts scripts in the order
		// they were added, so its Start runs after LevelManager.Start, which its level calls rely
		// on.
		GameManagerMaster master = gameManager.AddComponent<GameManagerMaster>();
		master.m_StartPopUp = popUp;
		master.m_LevelManager = manager;
		// gameplay.count starts at 0, so getCurrentChoice returns this one player until something
		// sets the count.
		gameManager.AddComponent<inAppPurchaseController>().m_Players = new[] { player };
		UsefulFunctions useful = gameManager.AddComponent<UsefulFunctions>();
		gameManager.AddComponent<AudioSource>();
		manager.m_GameManager = gameManager;
		useful.levelManager = manager;

		// Level 11: the cat on the tree.
		Zone("Tree", tag: "ClimbTree");
		useful.ladderPlayer = Make("LadderPlayer", null, false);
		useful.ladderPlayer.AddComponent<SWS.splineMove>();
		GameObject ladder = Make("Ladder0", useful.ladderPlayer);
		ladder.AddComponent<Animator>();
		ladder.AddComponent<Ikscript>();
		useful.ladderChild = new[] { ladder };
		useful.catOnTree = Make("CatOnTree");
		useful.catOnHand = Make("CatOnHand", null, false);
		useful.catOnGround = Make("CatOnGround", null, false);
		useful.playerNewGroundPos = Make("GroundPos").At(2, -3).transform;

		// Level 12: the snowman.
		useful.snowHead_OnGround = Zone("Head_snow", tag: "pickSnowMan");
		useful.snowCap_OnGround = Zone("cap", tag: "pickSnowMan");
		// The cap's collider starts disabled, so touching the cap returns false until the collider
		// is enabled; the head can be met from the start.
		useful.snowCap_OnGround.GetComponent<BoxCollider>().enabled = false;
		Zone("placeHead", tag: "PlaceSnowMan");
		Zone("placeCap", tag: "PlaceSnowMan");
		GameObject snowMan = Make("SnowMan", tag: "snowMan");
		Make("CapInHand", snowMan, false);
		Make("HeadInHand", snowMan, false);
		useful.head_OnSnowMan = Make("HeadOnSnowMan", null, false);
		useful.cap_OnSnowMan = Make("CapOnSnowMan", null, false);
		useful.placeHeadParticle = Make("HeadParticle", null, false);
		useful.placeCapParticle = Make("CapParticle", null, false);

		// Level 13: the dog's bowl.
		Zone("KitchenZone", tag: "BowlInKitchen");
		Zone("DogZone", tag: "bowl");
		useful.bowlInKitchen = Make("BowlInKitchen");
		useful.bowlNearObject = Make("BowlNear", null, false);
		useful.bowlParticles = Make("BowlParticles", null, false);
		useful.bowlInHand = new[] { Make("BowlInHand0", null, false) };

		// Level 14: the decorations.
		Zone("Deco1", tag: "Decos");
		useful.decorationOnGround2 = Zone("Deco2", tag: "Decos");
		// As with the snowman's cap, the second decoration cannot be met until its collider is
		// enabled.
		useful.decorationOnGround2.GetComponent<BoxCollider>().enabled = false;
		Zone("decos1OnWallParticle", tag: "DecosOnWall");
		Zone("decos2OnWallParticle", tag: "DecosOnWall");
		GameObject onHand = Make("DecosOnHand", tag: "DecosOnHand");
		Make("Deco1InHand", onHand, false);
		Make("Deco2InHand", onHand, false);
		useful.decorationOnWall1 = Make("DecoOnWall1", null, false);
		useful.decorationOnWall2 = Make("DecoOnWall2", null, false);
		useful.decorationOnGround1 = Make("DecoOnGround1");
		useful.decos1Prtlcl = Make("Deco1Particle", null, false);
		useful.decos2Prtcl = Make("Deco2Particle", null, false);

		// Path2 starts inactive and is the nextParticles of Path1's NextParticles.
		GameObject path2 = Zone("Path2", null, false, "Path");
		path2.AddComponent<NextParticles>();
		Zone("Path1", tag: "Path").AddComponent<NextParticles>().nextParticles = path2;
		Zone("SuccessZone", tag: "success");

		TakePassenger passenger = Zone("Passenger").AddComponent<TakePassenger>();
		passenger.particles = Make("PassengerParticles");
		passenger.helpingMale = Make("Helper");
		passenger.male = Make("Male", null, false);
		// The drop-off point is placed at (30, 0, 30).
		passenger.endPosition = Make("DropOff", null, false).At(30, 30);
		passenger.startCanvas = Make("PassengerCanvas", null, false);
		passenger.startText = Make("PassengerText").AddComponent<Text>();
		passenger.BlackPanel = Make("BlackPanel", null, false);
		// blackScreen is the Image on BlackPanel, so the two refer to one object.
		passenger.blackScreen = passenger.BlackPanel.AddComponent<Image>();

		Zone("Room").AddComponent<OutterDoubleCheck>().RoomItems = Make("RoomItems");
		GameObject dog = Make("Dog");
		dog.AddComponent<PetController>();
		dog.AddComponent<Animator>();
		GameObject swing = Make("Swing");
		swing.AddComponent<HingeJoint>();
		swing.AddComponent<spingAround>();
		// The orbiter stands at (0, 0, 5) and is given the player's transform, the up axis and an
		// angle of 1.
		RotateAroundObject orbiter = Make("Orbiter").At(0, 5).AddComponent<RotateAroundObject>();
		orbiter.player = player.transform;
		orbiter.axis = Vector3.up;
		orbiter.angle = 1;
	}

	/// <summary>
	/// Sets the level's field of that name, as the inspector does; their capitals vary by level.
	/// </summary>
	static void Wire(LevelManager manager, int level, string field, GameObject value)
	{
		// IgnoreCase lets one spelling here match fields whose capitals differ by level. If no
		// field matches, GetField returns null and the SetValue call throws
		// NullReferenceException.
		typeof(LevelManager).GetField("m_l" + level + field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(manager, value);
	}
}
