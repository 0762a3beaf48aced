/*
 * Drives the game by sending text commands (load, wait, axis, touch, send, show) through
 * Commands.Execute, then checks which objects are active, where they stand, their animator
 * parameters and the LevelState flags. The small helpers below wrap lookup by name, and each test
 * starts with Level or a menu load so its scene is fresh before it acts. Input axes,
 * Time.timeScale and Console.Out are static, so the tests that change them put them back in
 * finally blocks. AssertSucceeds must be called right after the success trigger, because it checks
 * that the cleared flag is still false before waiting it out.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Utiltiy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's menu, levels and scene scripts played through the example's scenes and commands,
/// as a run plays them.
/// The scenes share the engine's static state, so these run one at a time.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Lines run in the given order. The last test shows that a bad command prints a message and
	/// the following lines still run.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Execute(line);
	}

	/// <summary>
	/// The path-marker test expects Commands.Find to throw ArgumentException for a name that is no
	/// longer in the scene.
	/// </summary>
	static GameObject Find(string name)
	{
		return Commands.Find(name);
	}

	/// <summary>
	/// activeInHierarchy is false when the object or any parent is inactive, and also once the
	/// object has been destroyed.
	/// </summary>
	static bool Active(string name)
	{
		return Find(name).activeInHierarchy;
	}

	/// <summary>
	/// Reads the Animator's stored value directly and returns it boxed, so callers compare it with
	/// a boxed true or a float.
	/// </summary>
	static object Parameter(string name, string parameter)
	{
		return Find(name).GetComponent<Animator>().m_Parameters[parameter];
	}

	static void Level(int level)
	{
		// The 0.1 s wait gives the scene's startup scripts frames to run before anything is
		// asserted.
		Run("load " + level, "wait 0.1");
	}

	/// <summary>
	/// Success, as it shows within 3 s of the level's end, and the cleared flag after them.
	/// </summary>
	static void AssertSucceeds()
	{
		Assert.False(Active("Controls"));
		Assert.False(Active("Hud"));
		// Player minus particles gives z = 0.3 and x = 0, so the particles spawn 0.3 units behind
		// the player on z.
		Vector3 behind = Find("Player").transform.position - Find("SuccessParticles(Clone)").transform.position;
		Assert.Equal(0.3f, behind.z, 3);
		Assert.Equal(0f, behind.x, 3);
		Assert.Equal(0.2f, Find("GameManager").GetComponent<AudioSource>().volume);
		// Still false at this point; it turns true only after the 3 s success display ends.
		Assert.False(LevelState.levelCleared());
		Run("wait 3.1");
		Assert.True(LevelState.levelCleared());
	}

	[Fact]
	public void MenuLoadsOnceThenGoesStraightToTheMenu()
	{
		// On the first load the loading canvas shows for the whole first 0.1 s, and the menu and
		// world stay hidden.
		Run("load menu", "wait 0.1");
		Assert.True(Active("LoadingCanvas"));
		Assert.False(Active("MenuCanvas"));
		Assert.False(Active("World"));
		Run("wait 5");
		Assert.Equal(100f, Find("LoadingSlider").GetComponent<Slider>().value);
		Assert.False(Active("LoadingCanvas"));
		Assert.True(Active("MenuCanvas"));
		Assert.True(Active("World"));

		// A second load skips the loading screen and goes straight to the menu.
		Run("load menu", "wait 0.1");
		Assert.False(Active("LoadingCanvas"));
		Assert.True(Active("MenuCanvas"));
	}

	[Fact]
	public void LoadingALevelStartsIt()
	{
		Level(6);
		Assert.Equal(Find("Start").transform.position, Find("Player").transform.position);
		Assert.True(Active("Objects"));
		Assert.True(Active("Specifics"));
		Assert.False(Active("TableCover"));
		Assert.Equal("Outdoor clothes are getting dirty, take them to washer and wash them!", Find("StartText").GetComponent<Text>().text);
		Assert.Equal("Get cover cloth of table in lawn, bring it to washer and wash it!", Find("InsText").GetComponent<Text>().text);
		Assert.True(Active("StartPopUp"));
		Assert.Equal(6, LevelState.CurrentLevel);
		Assert.False(LevelState.levelCleared());
		Assert.True(LevelState.isArrowNeeded());
	}

	[Fact]
	public void ThePlayerWalksForwardAndTurns()
	{
		try
		{
			Level(1);
			Transform player = Find("Player").transform;
			Vector3 start = player.position;
			Run("axis Vertical 1", "wait 1");
			// One second at full Vertical input should move the player about one unit on z. The
			// range allows for the last frame's step.
			Assert.InRange(player.position.z - start.z, 0.9f, 1.05f);
			Assert.Equal(1f, Parameter("Player", "Vertical"));

			Run("axis Vertical 0", "axis Horizontal 1", "wait 1");
			// Atan2(x, z) is the heading in degrees from +z. One second of Horizontal input turns
			// the player 45°, checked to whole degrees.
			Assert.Equal(45f, Mathf.Atan2(player.forward.x, player.forward.z) * Mathf.Rad2Deg, 0);
		}
		finally
		{
			// Resets both axes so the next test starts with no input held.
			Run("axis Vertical 0", "axis Horizontal 0");
		}
	}

	/// <summary>
	/// The player meets the item, or the place or the fire, and presses the pick-up button.
	/// </summary>
	static void Press(string at, float seconds)
	{
		Run("touch Player " + at);
		Assert.True(Active("PickUpButton"));
		// Formats the wait time with the invariant culture so the decimal point does not depend on
		// the machine's culture.
		Run("send Player PickUpItem", "wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.False(Active("PickUpButton"));
	}

	[Fact]
	public void PickingUpTheBookClearsLevelOne()
	{
		Level(1);
		Press("Book1", 0.5f);
		Assert.True(Active("HeldBook"));
		Assert.False(Active("Book1"));
		AssertSucceeds();
	}

	[Fact]
	public void PressingWithNothingNearDoesNothing()
	{
		Level(1);
		// Nothing was touched first, so there is no item in reach and the press changes nothing.
		Run("send Player PickUpItem", "wait 0.5");
		Assert.False(Active("HeldBook"));
		Assert.True(Active("Book1"));
		Assert.True(Active("Controls"));
	}

	[Fact]
	public void TheBowlIsPickedUpThenPlacedAtTheDrop()
	{
		Level(3);
		Press("Bowl", 0.5f);
		Assert.True(Active("HeldBowl"));
		Assert.False(Active("Marker"));
		Assert.False(Active("Stage0"));
		Assert.True(Active("Stage1"));

		Press("Drop", 0.1f);
		Assert.False(Active("HeldBowl"));
		Assert.True(Active("Bowl"));
		Assert.Equal(Find("Drop").transform.position, Find("Bowl").transform.position);
		AssertSucceeds();
	}

	[Fact]
	public void TheClothIsWashed()
	{
		Level(6);
		Press("dirtycloth", 0.5f);
		Assert.False(Active("Stage4"));
		Assert.True(Active("Stage3"));
		Assert.True(Active("HeldCloth"));
		Assert.True(Active("Stage1"));

		// The wash needs more than 1.9 s; Controls are still active then, and 0.2 s later the
		// success has appeared.
		Press("Drop", 1.9f);
		Assert.False(Active("HeldCloth"));
		Assert.False(Active("Part00"));
		Assert.True(Active("Part1"));
		Assert.True(Active("Controls"));
		Run("wait 0.2");
		AssertSucceeds();
	}

	[Fact]
	public void NoodlesAreCookedInThePlacedPan()
	{
		Level(2);
		Press("Pan", 0.5f);
		Press("Drop", 1.9f);
		// The make button has not appeared 1.9 s after placing the pan. It shows up by 2.1 s.
		Assert.False(Active("MakeButton"));
		Run("wait 0.2");
		Assert.True(Active("MakeButton"));

		Run("send Player MakeItem", "wait 1");
		Assert.False(Active("MakeButton"));
		Assert.True(Active("Noodles"));
		AssertSucceeds();
	}

	[Fact]
	public void TheFireIsSprayedOut()
	{
		Level(5);
		Press("fireex", 0.5f);
		Assert.True(Active("HeldFireEx"));
		Transform spray = Find("Spray").transform;

		Press("Fire", 0.1f);
		Assert.True(Active("Spray"));
		Vector3 toFire = (Find("Fire").transform.position - spray.position).normalized;
		// Both vectors are unit length, so a near-zero difference means the spray points at the
		// fire.
		Assert.Equal(0f, (spray.forward - toFire).magnitude, 3);

		// Three seconds of spraying remove both the fire and the spray.
		Run("wait 3");
		Assert.False(Active("Fire"));
		Assert.False(Active("Spray"));
		AssertSucceeds();
	}

	[Theory]
	[InlineData("End")]
	[InlineData("Gate")]
	public void TheLevelEndZoneFreezesThePlayerAndSucceeds(string zone)
	{
		Level(1);
		// Only the player triggers the zone. A car entering it leaves controls and the arrow as
		// they were.
		Run("touch Car " + zone);
		Assert.True(Active("Controls"));
		Assert.True(LevelState.isArrowNeeded());

		Run("touch Player " + zone);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Find("Player").GetComponent<Rigidbody>().constraints);
		Assert.False(LevelState.isArrowNeeded());
		AssertSucceeds();
	}

	[Fact]
	public void TheStageZoneMovesTheLevelToItsSecondStageAndSetsTheFire()
	{
		Level(5);
		Run("touch Player Next");
		Assert.False(Active("Stage0"));
		Assert.True(Active("Stage1"));
		// Assert.Same checks that LevelManager holds this exact Fire object, not just an equal
		// one.
		Assert.Same(Find("Fire"), Find("LevelManager").GetComponent<LevelManager>().getFire());
	}

	[Fact]
	public void TheCatIsBroughtDownTheTree()
	{
		Level(11);
		Run("touch Player Tree");
		Assert.False(Active("Player"));
		Assert.True(Active("LadderPlayer"));

		Run("send GameManager LadderPlayerOnFloor");
		// Reaching the floor before climbing down leaves the ladder player in place.
		Assert.True(Active("LadderPlayer"));

		Run("send GameManager ClimbDown");
		Assert.False(Active("CatOnTree"));
		Assert.True(Active("CatOnHand"));
		Assert.Equal(true, Parameter("Ladder0", "climbDown"));

		// After ClimbDown the same message ends the climb, puts the player at GroundPos and sets
		// the cat on the ground.
		Run("send GameManager LadderPlayerOnFloor");
		Assert.False(Active("LadderPlayer"));
		Assert.True(Active("Player"));
		Assert.Equal(Find("GroundPos").transform.position, Find("Player").transform.position);
		Assert.True(Active("CatOnGround"));
		AssertSucceeds();
	}

	[Fact]
	public void TheSnowmanGetsItsHeadThenItsCap()
	{
		Level(12);
		Run("touch Player cap");
		// Touching the cap before the head is placed leaves it where it is, so the order matters.
		Assert.True(Active("cap"));

		Run("touch Player Head_snow", "touch Player placeHead");
		Assert.True(Active("HeadOnSnowMan"));
		Run("touch Player cap", "touch Player placeCap");
		Assert.True(Active("CapOnSnowMan"));
		AssertSucceeds();
	}

	[Fact]
	public void TheBowlIsCarriedFromTheKitchenToTheDog()
	{
		Level(13);
		Run("touch Player KitchenZone", "wait 1");
		Assert.True(Active("BowlInHand0"));
		Assert.True(Active("BowlParticles"));
		Assert.False(Active("BowlInKitchen"));

		Run("touch Player DogZone", "wait 1");
		Assert.True(Active("BowlNear"));
		Assert.False(Active("BowlInHand0"));
		AssertSucceeds();
	}

	[Fact]
	public void TheDecorationsGoOnTheWallInTurn()
	{
		Level(14);
		Run("touch Player Deco2");
		// Likewise, Deco2 stays put until Deco1 is on the wall.
		Assert.True(Active("Deco2"));

		Run("touch Player Deco1", "touch Player decos1OnWallParticle");
		Assert.True(Active("DecoOnWall1"));
		Run("touch Player Deco2", "touch Player decos2OnWallParticle");
		Assert.True(Active("DecoOnWall2"));
		AssertSucceeds();
	}

	[Fact]
	public void PathMarkersLeadOnAndTheSuccessZoneSucceeds()
	{
		Level(3);
		Run("touch Player Path1");
		Assert.True(Active("Path2"));
		Assert.Throws<ArgumentException>(() => Find("Path1"));

		Run("touch Player SuccessZone");
		AssertSucceeds();
	}

	[Fact]
	public void TheCarTakesThePassengerAndTheScreenFadesBack()
	{
		Level(4);
		Run("touch Player Passenger");
		Assert.True(Active("PassengerCanvas"));
		Assert.Equal("Come with a bike or Car", Find("PassengerText").GetComponent<Text>().text);

		Run("touch Car Passenger");
		Assert.False(Active("Helper"));
		Assert.True(Active("Male"));
		Assert.True(Active("DropOff"));
		// LevelState.pointer moves to the drop-off, the next target.
		Assert.Equal(Find("DropOff").transform.position, LevelState.pointer);
		Assert.True(Active("BlackPanel"));
		// The black panel fades out within 2.1 s, and the passenger goes with it.
		Run("wait 2.1");
		Assert.False(Active("BlackPanel"));
		Assert.False(Active("Passenger"));
	}

	[Fact]
	public void RoomItemsGoOffUnlessThePlayerComesIn()
	{
		Level(1);
		// With no one entering, the room items switch off within 7 s.
		Run("send Room SwitchOffRoom", "wait 7");
		Assert.False(Active("RoomItems"));
		Run("touch Player Room");
		Assert.True(Active("RoomItems"));

		// Entering after 3 s cancels the switch-off, so the items are still on at 7 s.
		Run("send Room SwitchOffRoom", "wait 3", "touch Player Room", "wait 4");
		Assert.True(Active("RoomItems"));
	}

	[Fact]
	public void ThePetEats()
	{
		Level(13);
		Run("send Dog Eating");
		Assert.Equal(true, Parameter("Dog", "eating"));
	}

	[Fact]
	public void TheSwingWidensToFifteenAndNarrowsAgain()
	{
		Level(1);
		HingeJoint swing = Find("Swing").GetComponent<HingeJoint>();
		Run("wait 1.1");
		// Cumulative times: ±3 at 1.1 s, 15 at 5.2 s, 0 at 10.4 s, and 3 again at 11.4 s.
		Assert.Equal(3f, swing.limits.max);
		Assert.Equal(-3f, swing.limits.min);
		Run("wait 4.1");
		Assert.Equal(15f, swing.limits.max);
		Run("wait 5.2");
		Assert.Equal(0f, swing.limits.max);
		Run("wait 1");
		Assert.Equal(3f, swing.limits.max);
	}

	[Fact]
	public void TheOrbiterGoesADegreeAFrameAroundThePlayer()
	{
		Level(1);
		Vector3 centre = Find("Player").transform.position;
		Transform orbiter = Find("Orbiter").transform;
		Vector3 before = orbiter.position - centre;
		Run("wait 0.6");
		Vector3 after = orbiter.position - centre;
		// Adding 360 and then taking % 360 folds a negative difference back to 0–360 when Atan2
		// wraps across ±180°.
		float turned = (Mathf.Atan2(after.x, after.z) - Mathf.Atan2(before.x, before.z)) * Mathf.Rad2Deg;
		// The test expects 30° in 0.6 s. At a degree a frame, the wait must step 50 frames a
		// second. The radius stays the same.
		Assert.Equal(30f, (turned + 360) % 360, 2);
		Assert.Equal(before.magnitude, after.magnitude, 3);
	}

	[Fact]
	public void TheTutorialStopsGameTime()
	{
		try
		{
			Level(1);
			Run("touch Player End", "send LevelManager Tutorial");
			Assert.False(Active("Controls"));
			// With timeScale at 0, game time stands still, so five seconds of waiting do not clear
			// the level.
			Assert.Equal(0f, Time.timeScale);
			Run("wait 5");
			Assert.False(LevelState.levelCleared());
		}
		finally
		{
			// timeScale is static, so it is restored even if an assertion fails, to keep later
			// tests running at normal speed.
			Time.timeScale = 1;
		}
	}

	[Fact]
	public void AWrongCommandOrNameIsSaidAndPlayGoesOn()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output goes into a StringWriter so the error messages can be checked afterwards.
		Console.SetOut(output);
		try
		{
			Run("jump", "load 16", "show Nobody", "wait", "wait soon");
		}
		finally
		{
			// Restored in finally so that an exception does not leave later tests writing into the
			// StringWriter.
			Console.SetOut(console);
		}
		Assert.Contains("unknown command: jump", output.ToString());
		Assert.Contains("no scene 16", output.ToString());
		Assert.Contains("no object named Nobody", output.ToString());
		Assert.Contains("a word is missing: wait", output.ToString());
		Assert.Contains("not a number: wait soon", output.ToString());
	}
}
