/*
 * Each test builds one component's smallest scene, or starts level 0, then steps frames and checks
 * what the component produced. The radar is checked in a started level and alone; the fly camera,
 * the simple controller, the ragdoll, the viewport and the inventory are each checked on bare
 * objects made by Make.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The radar in a level, and the components that the game's scenes don't hold, each on a small scene of its own.
public class ComponentTests : GameTest
{
	[Fact]
	public void RadarPlacesABlipPerEnemyByDistancePinsFarOnesAndTurnsWithTheView()
	{
		StartLevel();
		UISprite ahead = Blips[0];
		Assert.Equal("(0.0, 22.5, 0.0)", ahead.transform.localPosition.ToString());
		Assert.Equal(new Color(0, 1, 0), ahead.color);
		Assert.Equal(22, ahead.width);
		// The enemy is moved 1000 units east of the player at (200, 0, -30), past the radar's
		// range, so its blip is pinned to the rim at 165 on the right.
		All<EnemyAI>()[0].transform.position = new Vector3(1200, 0, -30);
		Play("wait 0.1");
		Assert.Equal("(165.0, 0.0, 0.0)", ahead.transform.localPosition.ToString());
		Find<UIRadar>("Radar").doRotate = true;
		// At the 80 pixels to 10 degrees the flow tests show, 720 pixels turns the view 90 degrees
		// right, so with doRotate the eastern enemy's blip moves to the top.
		Play("drag LeftInput 720 0", "wait 0.1");
		Assert.Equal("(0.0, 165.0, 0.0)", ahead.transform.localPosition.ToString());
	}

	[Fact]
	public void RadarManagerShowsZoomsSwitchesAndRemovesBlips()
	{
		Make("Player", typeof(PlayerDamage)).tag = "Player";
		Make("Camera", typeof(Camera)).tag = "MainCamera";
		var enemy = new GameObject("Enemy");
		// The enemy is inactive, and the radar learns of it only through SetBlip with id 4; the
		// player stays at the origin, 10 units behind the enemy.
		enemy.SetActive(false);
		EnemyAI ai = enemy.AddComponent<EnemyAI>();
		enemy.transform.position = new Vector3(0, 0, 10);
		RadarManager radar = Make("Radar", typeof(RadarManager)).GetComponent<RadarManager>();
		radar.BlipTemplate = Make("Blip", typeof(UISprite));
		radar.RadarPlayer = Make("RadarPlayer", typeof(UISprite)).GetComponent<UISprite>();
		radar.RadarInner = Make("RadarInner", typeof(UISprite)).GetComponent<UISprite>();
		radar.SeenBlipColor = new Color(1, 0, 0);
		radar.SetBlip(4, ai, EnemyAI.AIState.SeenPlayer);
		Frames(1);
		UISprite blip = radar.GetComponentInChildren<UISprite>();
		// 10 units ahead give 25 on the radar, which is 2.5 per unit at the starting zoom.
		Assert.Equal("(0.0, 25.0, 0.0)", blip.transform.localPosition.ToString());
		Assert.Equal(new Color(1, 0, 0), blip.color);
		Assert.Equal(12, blip.width);
		radar.SetBlipAggro(4);
		radar.ZoomIn();
		radar.ZoomIn();
		radar.ZoomIn();
		radar.ZoomOut();
		Frames(1);
		// After three zoom-ins and one zoom-out, the same 10 units give 15, which is 1.5 per unit;
		// the width grows from 12 to 15 over the aggro and zoom calls.
		Assert.Equal("(0.0, 15.0, 0.0)", blip.transform.localPosition.ToString());
		Assert.Equal(15, blip.width);
		radar.SetRadarState(false);
		Assert.Equal("MinimapDot", radar.RadarInner.spriteName);
		Assert.False(radar.RadarPlayer.enabled);
		radar.SetRadarState(true);
		radar.RemoveBlip(4);
		Frames(1);
		// Removing a blip deactivates the same sprite object rather than destroying it, and
		// ClearBlips does the same below.
		Assert.False(blip.gameObject.activeSelf);
		radar.SetBlip(4, ai, EnemyAI.AIState.SeenPlayer);
		radar.ClearBlips();
		Frames(1);
		Assert.False(blip.gameObject.activeSelf);
	}

	[Fact]
	public void FlyCamFliesTheWaypointsInOrderAndLoops()
	{
		var path = new GameObject("Path");
		Vector3[] points = { Vector3.zero, new Vector3(60, 0, 0), new Vector3(60, 0, 60) };
		for (int i = 1; i < points.Length; i++)
		{
			var point = new GameObject("Point");
			// Only points 1 and 2 become children of Path; point 0 is the origin, where Path
			// itself stands.
			point.transform.parent = path.transform;
			point.transform.position = points[i];
		}
		path.AddComponent<WaypointCam>();
		Transform cam = Make("FlyCam", typeof(FlyCam)).transform;
		cam.position = new Vector3(0, 0, -30);
		var visits = new List<int>();
		for (int frame = 0; frame < 1200; frame++)
		{
			Frames(1);
			int near = System.Array.FindIndex(points, p => Vector3.Distance(p, cam.position) < 10);
			// A visit is recorded when the camera comes within 10 units of a point, and repeats of
			// the same point are merged, so 0, 1, 2, 0, 1 shows the order and the loop back to the
			// start.
			if (near >= 0 && (visits.Count == 0 || visits[visits.Count - 1] != near)) visits.Add(near);
		}
		Assert.Equal(new[] { 0, 1, 2, 0, 1 }, visits.Take(5));
	}

	[Fact]
	public void SimpleControllerMovesAlongTheWorldAxes()
	{
		GameObject box = Make("Box", typeof(SimpleController));
		// The 90-degree turn would point the local forward along +x, yet up moves the box 0.1
		// along world +z and left moves it 0.1 along world -x.
		box.transform.rotation = Quaternion.Euler(0, 90, 0);
		EngineHost.PressKey(KeyCode.UpArrow);
		EngineHost.PressKey(KeyCode.LeftArrow);
		Frames(1);
		Assert.Equal("(-0.1, 0.0, 0.1)", box.transform.position.ToString());
		Frames(1);
		// The second frame adds nothing, so the pressed keys count for that one frame only.
		Assert.Equal("(-0.1, 0.0, 0.1)", box.transform.position.ToString());
	}

	[Fact]
	public void RagdollForceSetsEveryRigidbodyBelow()
	{
		GameObject body = Make("Body", typeof(Rigidbody));
		GameObject arm = Make("Arm", typeof(Rigidbody));
		// Arm is a child of Body, so the velocity has to reach Rigidbodies below the RagdollForce
		// object as well as the one beside it.
		arm.transform.parent = body.transform;
		body.AddComponent<RagdollForce>().startingVelocity = new Vector3(1, 2, 3);
		Frames(1);
		Assert.All(new[] { body, arm }, go => Assert.Equal("(1.0, 2.0, 3.0)", go.GetComponent<Rigidbody>().velocity.ToString()));
	}

	[Fact]
	public void ViewportFitsTheCameraBetweenTheCornersWhileTopLeftIsActive()
	{
		Camera source = Make("Source", typeof(Camera)).GetComponent<Camera>();
		source.orthographic = true;
		GameObject topLeft = Make("TopLeft"), bottomRight = Make("BottomRight");
		topLeft.transform.position = new Vector3(-25f / 6, 2.5f, 10);
		bottomRight.transform.position = new Vector3(25f / 6, -2.5f, 10);
		UIViewport viewport = Make("Viewport", typeof(UIViewport)).GetComponent<UIViewport>();
		viewport.sourceCamera = source;
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		viewport.fullSize = 2;
		Camera cam = viewport.GetComponent<Camera>();
		Frames(1);
		// An orthographic half height of 5 and corners at ±2.5 on y give y from 0.25 to 0.75; the
		// x corners at ±25/6 give the same only on a 5:3 screen, where the half width is 25/3.
		Assert.Equal("(x:0.25, y:0.25, width:0.50, height:0.50)", cam.rect.ToString());
		// fullSize 2 times the rect height 0.5 gives an orthographic size of 1.
		Assert.Equal(1f, cam.orthographicSize, 4);
		Assert.True(cam.enabled);
		topLeft.SetActive(false);
		Frames(1);
		Assert.False(cam.enabled);
	}

	[Fact]
	public void InventoryEquipsAttachesAndSwapsItemsBetweenSlots()
	{
		InvDatabase db = Make("Database", typeof(InvDatabase)).GetComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 7, name = "Sword", slot = InvBaseItem.Slot.Weapon, attachment = Make("SwordModel") });
		GameObject hero = Make("Hero"), hand = Make("Hand", typeof(InvAttachmentPoint));
		hand.transform.parent = hero.transform;
		hand.GetComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		hero.AddComponent<EquipItems>().itemIDs = new[] { 7, 99 };
		Frames(1);
		Assert.Equal("SwordModel(Clone)", hand.transform.Cast<Transform>().Single().name);
		// Item 99 is not in the database, so only the sword is equipped and an error is logged,
		// after which EquipItems has removed itself.
		Assert.Contains("Can't resolve the item ID of 99", Log.ToString());
		Assert.Null(hero.GetComponent<EquipItems>());
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		UIEquipmentSlot weaponSlot = Make("WeaponSlot", typeof(UILabel), typeof(UIEquipmentSlot)).GetComponent<UIEquipmentSlot>();
		weaponSlot.equipment = equipment;
		weaponSlot.slot = InvBaseItem.Slot.Weapon;
		weaponSlot.label = weaponSlot.GetComponent<UILabel>();
		UIStorageSlot bagSlot = Make("BagSlot", typeof(UILabel), typeof(UIStorageSlot)).GetComponent<UIStorageSlot>();
		bagSlot.storage = Make("Bag", typeof(UIItemStorage)).GetComponent<UIItemStorage>();
		bagSlot.label = bagSlot.GetComponent<UILabel>();
		Frames(1);
		Assert.Equal("Sword/", weaponSlot.label.text + "/" + bagSlot.label.text);
		weaponSlot.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
		bagSlot.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
		Frames(1);
		// Clicking the weapon slot and then the bag slot moves the sword into the bag, and its
		// model is taken off the hand.
		Assert.Equal("/Sword", weaponSlot.label.text + "/" + bagSlot.label.text);
		Assert.Empty(hand.transform.Cast<Transform>());
		GameObject randomButton = Make("Random", typeof(EquipRandomItem));
		randomButton.GetComponent<EquipRandomItem>().equipment = equipment;
		randomButton.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
		Frames(1);
		// The sword is the only item in the database, so the random equip has to put it back in
		// the weapon slot and reattach one model.
		Assert.Equal("Sword", weaponSlot.label.text);
		Assert.Single(hand.transform.Cast<Transform>());
	}
}
