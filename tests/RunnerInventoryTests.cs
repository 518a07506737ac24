/*
 * Drives Runner and inventory components through the Host harness and checks what they leave
 * behind, frame by frame. Each test resets Host, builds its scene inside Host.Build, then advances
 * time with Host.Frame or Host.Run, injecting collider contacts, touches, messages or key presses
 * between steps. Col, Block and Part give blocks one fixed shape, so a contact can be aimed at a
 * chosen child. The screenshot test works in a temporary directory and restores the working
 * directory in finally.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RunnerInventoryTests
{
	/// <summary>
	/// Creates a named object holding a Collider under an optional parent; trigger lets the Cube_L
	/// and Cube_R sensors be built as triggers.
	/// </summary>
	static Collider Col(string name, Transform parent = null, bool trigger = false)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		Collider c = go.AddComponent<Collider>();
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// Builds a block as Runner_Obj plus Rigidbody, with a child Last carrying Last_Obj and a child
	/// Mine carrying Runner_SubObj; prefabs and the live block A share this shape.
	/// </summary>
	static GameObject Block(string name)
	{
		GameObject b = new GameObject(name);
		b.AddComponent<Runner_Obj>();
		b.AddComponent<Rigidbody>();
		Col("Last", b.transform).gameObject.AddComponent<Last_Obj>();
		Col("Mine", b.transform).gameObject.AddComponent<Runner_SubObj>();
		return b;
	}

	/// <summary>
	/// transform.Find returns null for a missing child, so reading .collider then throws; call Part
	/// only while that child still exists.
	/// </summary>
	static Collider Part(GameObject block, string name) { return block.transform.Find(name).collider; }

	[Fact]
	public void RunnerScrollsBlocksChainsOthersAndRemovesEscapees()
	{
		Host.Reset();
		// The fixed seed makes the choice of the next block repeatable; with seed 3 the test
		// expects B first, then A.
		Random.seed = 3;
		Transform layer = null;
		GameObject a = null;
		Collider cubeL = null, cubeR = null;
		Host.Build(() =>
		{
			Master_Runner master = new GameObject("Master").AddComponent<Master_Runner>();
			master.blocks = new[] { Host.Prefab(Block("A")).transform, Host.Prefab(Block("B")).transform };
			layer = master.layer_1 = new GameObject("Layer_1").transform;
			a = Block("A");
			a.transform.parent = layer;
			cubeL = Col("Cube_L", null, true);
			cubeL.gameObject.AddComponent<Cube_L>();
			cubeR = Col("Cube_R", null, true);
			cubeR.gameObject.AddComponent<Cube_R>();
		});
		// One second plus one frame leaves A at x = -6 from its start at 0, which matches the -6
		// velocity asserted for B below.
		Host.Run(1f + Host.FrameTime);
		Assert.Equal(-6f, a.transform.position.x, 3);

		// A's Last leaving Cube_R is expected to spawn the next block under layer, 15 to the right
		// of A and already moving at -6.
		Host.Contact(Part(a, "Last"), cubeR, "Exit");
		Host.Frame();
		Runner_Obj[] objs = layer.GetComponentsInChildren<Runner_Obj>();
		Assert.Equal(2, objs.Length);
		// Index 1 relies on GetComponentsInChildren listing A first and the new clone after it.
		GameObject b = objs[1].gameObject;
		Assert.Equal("B(Clone)", b.name);
		Assert.Equal(a.transform.position.x + 15f, b.transform.position.x, 3);
		Assert.Equal(-6f, b.rigidbody.velocity.x);

		Host.Contact(Part(b, "Last"), cubeR, "Exit");
		Host.Frame();
		GameObject c = layer.GetComponentsInChildren<Runner_Obj>()[2].gameObject;
		Assert.Equal("A(Clone)", c.name);
		Assert.Equal(b.transform.position.x + 15f, c.transform.position.x, 3);

		// Cube_L removes what touches it: B's Mine child goes while its sibling Last stays, and
		// contact by A's Last destroys the whole block A.
		Host.Contact(Part(b, "Mine"), cubeL);
		Host.Contact(Part(a, "Last"), cubeL);
		Host.Frame();
		// Unity's overloaded == reports a destroyed object as null, even though the reference
		// itself is still set.
		Assert.True(a == null);
		Assert.Null(b.transform.Find("Mine"));
		Assert.NotNull(b.transform.Find("Last"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RunnerPlayerFlipsGravityFromFirstTapShrinksAndIsPulledBack()
	{
		Host.Reset();
		Runner_Player player = null;
		Collider body = null, cubeL = null, reducer = null;
		Host.Build(() =>
		{
			new GameObject("Master").AddComponent<Master_Runner>().layer_1 = new GameObject("Layer_1").transform;
			new GameObject("Touch").AddComponent<EasyTouch_Runner>();
			body = Col("Player");
			body.gameObject.AddComponent<Rigidbody>();
			body.gameObject.AddComponent<ConstantForce>();
			Transform tank = new GameObject("Tank").transform;
			tank.parent = body.transform;
			new GameObject("SubTank").transform.parent = tank;
			player = body.gameObject.AddComponent<Runner_Player>();
			body.transform.position = new Vector3(1, 0, 0);
			cubeL = Col("Cube_L", null, true);
			cubeL.gameObject.AddComponent<Cube_L>();
			reducer = Col("Reducer", null, true);
			reducer.gameObject.AddComponent<Runner_Stuff_Reducer>();
		});
		Host.Frame();
		ConstantForce g = player.constantForce;
		// Before any touch the constant force pulls down with -40.
		Assert.Equal(-40f, g.force.y);
		Vector2 low = new Vector2(100, 100), high = new Vector2(100, 300);
		// Taps, with equal start and end, toggle the sign; the swipe up is tried only from -40 and
		// the swipe down only from +40, and each flips it.
		EasyTouch.Touch(low, low);
		Assert.Equal(40f, g.force.y);
		EasyTouch.Touch(low, low);
		Assert.Equal(-40f, g.force.y);
		EasyTouch.Touch(low, high);
		Assert.Equal(40f, g.force.y);
		EasyTouch.Touch(low, low);
		Assert.Equal(-40f, g.force.y);
		EasyTouch.Touch(low, high);
		Assert.Equal(40f, g.force.y);
		EasyTouch.Touch(high, low);
		Assert.Equal(-40f, g.force.y);

		// Starting at x = 1, the player drifts left into -3..0 within half a second, and the
		// Cube_L contact then puts it at x = -3.
		Host.Run(0.5f);
		Assert.InRange(player.transform.position.x, -3f, 0f);
		Assert.True(player.rigidbody.velocity.x < 0f);
		Host.Contact(body, cubeL);
		Assert.Equal(new Vector3(-3, 0, 0), player.transform.position);

		// The reducer is destroyed within 4.5 s, leaving x scale near 0.5; 1.5 s later the scale
		// has grown back close to 1.
		Host.Contact(body, reducer);
		Host.Run(4.5f);
		Assert.True(reducer == null);
		Assert.InRange(player.transform.localScale.x, 0.5f, 0.52f);
		Host.Run(1.5f);
		Assert.InRange(player.transform.localScale.x, 0.98f, 1f);

		// Flipped up, the tank turns round at once and its SubTank rolls over smoothly.
		Transform tank = player.transform.FindChild("Tank"), subTank = tank.FindChild("SubTank");
		EasyTouch.Touch(low, high);
		Host.Run(0.3f);
		Assert.Equal(180f, tank.localEulerAngles.y, 2);
		Assert.InRange(subTank.localEulerAngles.z, 10f, 170f);
		// A repeated swipe up leaves the tank at exactly (0, 180, 0), so it does not turn a second
		// time.
		EasyTouch.Touch(low, high);
		Assert.Equal(new Vector3(0f, 180f, 0f), tank.localEulerAngles);
		Host.Run(5f);
		Assert.InRange(subTank.localEulerAngles.z, 175f, 180f);
		EasyTouch.Touch(high, low);
		Assert.Equal(0f, tank.localEulerAngles.y, 2);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void InventoryEquipsAttachesAndSwapsThroughSlots()
	{
		Host.Reset();
		InvBaseItem.Slot weapon = InvBaseItem.Slot.Weapon;
		InvDatabase db = null;
		GameObject hero = null, axe = null;
		Transform hand = null;
		EquipRandomItem button = null;
		UIEquipmentSlot eqSlot = null;
		UIStorageSlot bagSlot = null;
		Host.Build(() =>
		{
			axe = Host.Prefab(new GameObject("Axe"));
			db = new GameObject("Db").AddComponent<InvDatabase>();
			db.items.Add(new InvBaseItem { id = 7, name = "Sword", slot = weapon, minItemLevel = 3, maxItemLevel = 5, attachment = Host.Prefab(new GameObject("Sword")) });
			hero = new GameObject("Hero");
			// ID 99 has no database entry and 7 is the sword: a warning is expected for 99, the
			// sword must still be equipped, and EquipItems removes itself.
			hero.AddComponent<EquipItems>().itemIDs = new[] { 99, 7 };
			hand = new GameObject("Hand").transform;
			hand.parent = hero.transform;
			hand.gameObject.AddComponent<InvAttachmentPoint>().slot = weapon;
			button = new GameObject("Button").AddComponent<EquipRandomItem>();
			eqSlot = new GameObject("EqSlot").AddComponent<UIEquipmentSlot>();
			eqSlot.slot = weapon;
			eqSlot.label = eqSlot.gameObject.AddComponent<UILabel>();
			bagSlot = new GameObject("BagSlot").AddComponent<UIStorageSlot>();
			bagSlot.storage = bagSlot.gameObject.AddComponent<UIItemStorage>();
			bagSlot.label = bagSlot.gameObject.AddComponent<UILabel>();
		});
		Host.Frame();
		InvEquipment eq = hero.GetComponent<InvEquipment>();
		InvGameItem sword = eq.GetItem(weapon);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.InRange(sword.itemLevel, 3, 5);
		Assert.Contains("[warning] Can't resolve the item ID of 99", Host.Lines);
		Assert.Null(hero.GetComponent<EquipItems>());
		Transform shown = hand.Find("Sword(Clone)");
		Assert.NotNull(shown);

		// Button and slot share one InvEquipment, so clicks on the button change what the slot's
		// label shows.
		button.equipment = eqSlot.equipment = eq;
		button.SendMessage("OnClick");
		Assert.NotSame(sword, eq.GetItem(weapon));
		// Replacing the database entry affects only later clicks; one frame on, the hand still
		// holds just the old sword attachment.
		db.items[0] = new InvBaseItem { id = 8, name = "Axe", slot = weapon, attachment = axe };
		Host.Frame();
		Assert.Equal(1, hand.childCount);
		Assert.True(shown != null);
		// With the axe entry, a click swaps attachments: the sword object is gone after a frame
		// and Axe(Clone) hangs from the hand.
		button.SendMessage("OnClick");
		Host.Frame();
		Assert.True(shown == null);
		Assert.NotNull(hand.Find("Axe(Clone)"));
		InvGameItem held = eq.GetItem(weapon);
		Assert.Equal(held.name, eqSlot.label.text);
		// With an empty database, and with a button that has no equipment set, clicks must leave
		// the held item unchanged.
		db.items.Clear();
		button.SendMessage("OnClick");
		new GameObject("Bare").AddComponent<EquipRandomItem>().SendMessage("OnClick");
		Assert.Same(held, eq.GetItem(weapon));

		// Clicking the equipment slot lifts its item into the static UIItemSlot.held; clicking the
		// storage slot drops it at index 0, clearing held, the equipment label and the hand
		// attachment.
		eqSlot.SendMessage("OnClick");
		Assert.Same(held, UIItemSlot.held);
		bagSlot.SendMessage("OnClick");
		Host.Frame();
		Assert.Null(UIItemSlot.held);
		Assert.Same(held, bagSlot.storage.GetItem(0));
		Assert.Equal(held.name, bagSlot.label.text);
		Assert.Equal("", eqSlot.label.text);
		Assert.Equal(0, hand.childCount);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KeyKWritesTheFirstFreeScreenshotNumber()
	{
		Host.Reset();
		// A fresh temporary directory keeps the screenshot files apart, where the test can inspect
		// them and delete them afterwards.
		string cwd = Directory.GetCurrentDirectory(), dir = Directory.CreateTempSubdirectory().FullName;
		try
		{
			Directory.SetCurrentDirectory(dir);
			// The existing screenshot1.png must stay untouched, so pressing K has to pick number
			// 2.
			File.WriteAllText("screenshot1.png", "old");
			Host.Build(() => new GameObject("Shots").AddComponent<HiResScreenShots>());
			Host.Press(KeyCode.K);
			Host.Frame();
			Assert.Equal("old", File.ReadAllText("screenshot1.png"));
			Assert.True(File.Exists("screenshot2.png"));
		}
		finally
		{
			// The working directory is restored before the delete, so later tests, which run one
			// at a time, do not start inside a removed directory.
			Directory.SetCurrentDirectory(cwd);
			Directory.Delete(dir, true);
		}
	}
}
