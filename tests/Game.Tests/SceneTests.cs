/*
 * Runs the scene's frame components through Engine.Frame and checks what they leave in Globals and
 * in fixedupdate's static tables. Round starts the game with car 1 loaded and its power worked
 * out, 30 seconds on timer5 and started set to the state under test, so each frame runs that
 * state's logic. The other tests add components or objects by hand and run one or a few frames so
 * their frame code runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scene's callbacks in the engine stand-in: hop physics, the HUD, max values, the piracy nag,
// body part meshes and the controller input.
public class SceneTests
{
	static functions Round(int state)
	{
		functions game = Game.Start();
		Game.LoadCar(game, 1, "Lowlow", "3", "1");
		game.updatepower(0, 0);
		Globals.timer5 = 30;
		Globals.started = state;
		return game;
	}

	static void Frames(int count)
	{
		for (int n = 0; n < count; n++)
			Engine.Frame();
	}

	[Fact]
	public void At_32_the_AI_hops_and_the_max_velocities_are_tracked()
	{
		Round(32);
		// Over 5 frames the AI's two front cylinders answer with upward velocity; maxvelocity
		// records the player's 2 and aimaxvelocity the AI's front left speed.
		fixedupdate.rigidbodies["c1_flcylinder"].velocity = new Vector3(0, 2, 0);
		Frames(5);
		Assert.True(fixedupdate.rigidbodies["c2_flcylinder"].velocity.y > 0);
		Assert.True(fixedupdate.rigidbodies["c2_frcylinder"].velocity.y > 0);
		Assert.Equal(2f, fixedupdate.maxvelocity);
		Assert.Equal(fixedupdate.rigidbodies["c2_flcylinder"].velocity.y, fixedupdate.aimaxvelocity);
		fixedupdate.rigidbodies["c2_flcylinder"].velocity = fixedupdate.rigidbodies["c2_frcylinder"].velocity = Vector3.zero;
		// With the AI's front left wheel off the ground, only its front right cylinder hops again.
		Globals.onground["c2_flwheel"] = 0;
		Frames(5);
		Assert.Equal(0f, fixedupdate.rigidbodies["c2_flcylinder"].velocity.y);
		Assert.True(fixedupdate.rigidbodies["c2_frcylinder"].velocity.y > 0);
	}

	[Fact]
	public void The_AI_boost_grows_only_while_the_player_leads_with_cash_at_stake()
	{
		Round(32);
		// Six wins and a 2000 to 1000 lead with a huge player velocity: the boost is still 0 after
		// one frame but positive after 20, and aicheat is set.
		Globals.wins = 6;
		Globals.c1_maxheightc = 2000;
		Globals.c2_maxheightc = 1000;
		fixedupdate.rigidbodies["c1_flcylinder"].velocity = new Vector3(0, 1000000, 0);
		Frames(1);
		Assert.Equal(0f, fixedupdate.c2_boostamount);
		Frames(20);
		Assert.True(fixedupdate.c2_boostamount > 0);
		Assert.True(Globals.aicheat > 0);
		float boost = fixedupdate.c2_boostamount;
		// With cash 100 and no bet the boost stops growing; once the AI leads at 3000 it drops to
		// 0 within one frame.
		Globals.logindata["cash"] = "100";
		Globals.betamount = "0";
		Frames(20);
		Assert.Equal(boost, fixedupdate.c2_boostamount);
		Globals.c2_maxheightc = 3000;
		Globals.logindata["cash"] = "20000";
		Frames(1);
		Assert.Equal(0f, fixedupdate.c2_boostamount);
	}

	[Fact]
	public void At_30_the_rear_comes_down_and_the_AI_ride_height_follows()
	{
		Round(30);
		// In state 30 with carvelocitycheck 1 and adjusting 0, one frame lowers both rear heights
		// by 0.01 (0.9 to 0.89) and writes them to the rear left joints' z target.
		Globals.carvelocitycheck = 1;
		Globals.adjusting = 0;
		Globals.susl = Globals.susr = Globals.aisusl = Globals.aisusr = 0.9f;
		Frames(1);
		Assert.Equal(0.89f, Globals.susl, 4);
		Assert.Equal(0.89f, Globals.aisusl, 4);
		Assert.Equal(Globals.susl, fixedupdate.joints["c1_bljoint1"].targetPosition.z);
		Assert.Equal(Globals.aisusl, fixedupdate.joints["c2_bljoint1"].targetPosition.z);
		// With adjusting set, the AI ride height is set 0.1 below the player's.
		Globals.adjusting = 1;
		Frames(1);
		Assert.Equal(Globals.susl - 0.1f, Globals.aisusl, 4);
	}

	[Fact]
	public void The_HUD_shows_the_maxima_cash_time_and_leader()
	{
		functions game = Round(32);
		updategui hud = game.GetComponent<updategui>();
		// redrawgui 2 makes updategui redraw this frame; the leader's text is green, and 45.5
		// seconds show as "45".
		Globals.redrawgui = 2;
		Globals.c1_maxheightd = "001500";
		Globals.c2_maxheightd = "001200";
		Globals.c1_maxheightc = 1500;
		Globals.c2_maxheightc = 1200;
		Globals.timer5 = 45.5f;
		Frames(1);
		Assert.Equal(new[] { "Max: 001500", "AI Max: 001200", "Time Left: 45" }, new[] { hud.text1.text, hud.text2.text, hud.text3.text });
		Assert.Equal(new[] { Color.green, Color.white }, new[] { hud.text1.color, hud.text2.color });
		Globals.c2_maxheightc = 1600;
		Frames(1);
		Assert.Equal(new[] { Color.white, Color.green }, new[] { hud.text1.color, hud.text2.color });
		// A dance round shows the maximum as cash with the multiplier, "X3" here.
		Globals.gametype = 2;
		Globals.dancingmultiplier = 3;
		Frames(1);
		Assert.Equal("Max: $001500 X3", hud.text1.text);
		Globals.gametype = 0;
		// State 9 with a countdown shows the not-on-the-ground message with timer9, and the cash
		// line; onwall replaces it with the wall message, 0.5 seconds showing as 0.
		Globals.started = 9;
		Globals.countdown9 = 1;
		Globals.timer9 = 5;
		Frames(1);
		Assert.Equal("One or more cars are not on the ground or are broken. 5\nYou may need to reset the game.", hud.text1.text);
		Assert.Equal("Cash: 20000", hud.text4.text);
		Globals.onwall = 1;
		Globals.timer4 = 0.5f;
		Frames(1);
		Assert.Equal("Car hit wall or AI, please wait 0", hud.text1.text);
	}

	[Fact]
	public void Removing_the_HUD_rebuilds_the_two_toolkits_under_UI()
	{
		functions game = Game.Start();
		GameObject oldText = GameObject.Find("UIToolkit - Text");
		// One frame after the HUD component is destroyed, both toolkit objects exist again, the
		// text one as a new object, prepared, with its sheet name and under UI.
		Object.Destroy(game.GetComponent<updategui>());
		Frames(1);
		GameObject buttons = GameObject.Find("UIToolkit - Buttons"), text = GameObject.Find("UIToolkit - Text");
		Assert.NotSame(oldText, text);
		Assert.Equal(new[] { "TLGsheet", "textDemoSheet" }, new[] { buttons.GetComponent<UIToolkit>().texturePackerConfigName, text.GetComponent<UIToolkit>().texturePackerConfigName });
		Assert.True(text.GetComponent<UIToolkit>().prepared);
		Assert.Same(GameObject.Find("UI").transform, text.transform.parent);
	}

	[Fact]
	public void Updates_turns_the_max_values_into_numbers()
	{
		functions game = Game.Start();
		// Given as strings, these six max values are floats after one frame of the updates
		// component.
		foreach (string key in new[] { "maxsp", "maxdp", "maxst", "cmaxsp", "cmaxdp", "cmaxst" })
			Globals.logindata[key] = "12.5";
		game.gameObject.AddComponent<updates>();
		Frames(1);
		Assert.All(new[] { "maxsp", "maxdp", "maxst", "cmaxsp", "cmaxdp", "cmaxst" }, key => Assert.Equal(12.5f, Globals.logindata[key]));
	}

	[Fact]
	public void The_piracy_nag_shows_opens_the_store_and_goes_on_Continue_once_the_timer_is_out()
	{
		Game.Start();
		GameObject car = GameObject.Find("c1_pcar");
		// With timer12 at 5 the nag shows its countdown text and no Continue button; Buy Now opens
		// the store search, and once timer12 is 0 Continue removes piratanotify from the player
		// car.
		Globals.timer12 = 5;
		Frames(1);
		Assert.Contains(GUI.drawn, d => d.StartsWith("label:Wait a second:") && d.EndsWith("after 5 seconds to get back to the game."));
		Assert.DoesNotContain("button:Continue", GUI.drawn);
		GUI.Click("Buy Now");
		Frames(1);
		Assert.Equal("market://search?q=Lowrider Car Game", Application.openedURLs[0]);
		Globals.timer12 = 0;
		GUI.Click("Continue");
		Frames(1);
		Assert.Null(car.GetComponent<piratanotify>());
	}

	/// <summary>
	/// One triangle per sub-mesh, sub-mesh s using vertices 3s to 3s + 2, so the triangles show
	/// where each sub-mesh ended up.
	/// </summary>
	static Mesh Placeholder(int submeshes)
	{
		Mesh mesh = new Mesh { vertices = new Vector3[3 * submeshes] };
		mesh.subMeshCount = submeshes;
		for (int s = 0; s < submeshes; s++)
			mesh.SetTriangles(new[] { 3 * s, 3 * s + 1, 3 * s + 2 }, s);
		return mesh;
	}

	[Fact]
	public void Setupmesh_and_altermesh_build_sub_meshes_from_the_car_model_tables()
	{
		functions game = Game.Start();
		Game.LoadCar(game, 1, "Lowlow", "3", "1");
		GameObject black = new GameObject("c1_black");
		black.AddComponent<MeshFilter>().mesh = Placeholder(3);
		// Model 3's black part lists sub-meshes 0 and 2, so setupmesh merges them into one
		// sub-mesh: triangles 0, 1, 2 then 6, 7, 8.
		Globals.carmdata["car3-black-1"] = "0";
		Globals.carmdata["car3-black-2"] = "2";
		game.setupmesh(black, 1, 3);
		Assert.Equal(1, black.GetComponent<MeshFilter>().mesh.subMeshCount);
		Assert.Equal(new[] { 0, 1, 2, 6, 7, 8 }, black.GetComponent<MeshFilter>().mesh.GetTriangles(0));
		// Body entry 5 points at sub-mesh 1 and its A entry at 2; altermesh puts sub-mesh 2's
		// triangles first, giving 6, 7, 8 then 3, 4, 5.
		Globals.cararraydata["car3_0"] = new UnityScript.Lang.Array(new object[] { "5" });
		Globals.carmdata["car3-body-5"] = 1;
		Globals.carmdata["car3-body-5-A"] = 2;
		Mesh built = game.altermesh(Placeholder(3), new Mesh(), 0, 0, "3", "body");
		Assert.Equal(new[] { 6, 7, 8, 3, 4, 5 }, built.GetTriangles(0));
	}

	[Fact]
	public void Combinemesh_merges_its_childrens_meshes_into_its_own()
	{
		Game.Start();
		// An object named c1_hood outside the body checks that combinemesh removes only its own
		// children: door and hood merge into 6 vertices in one sub-mesh with their shared
		// material.
		GameObject namesake = new GameObject("c1_hood");
		GameObject body = new GameObject("c1_combined");
		Material paint = new Material(Shader.Find("FENVODOR/Diffuse"));
		foreach (string part in new[] { "c1_door", "c1_hood" })
		{
			GameObject child = new GameObject(part);
			child.transform.parent = body.transform;
			child.AddComponent<MeshFilter>().sharedMesh = Placeholder(1);
			child.AddComponent<MeshRenderer>().material = paint;
		}
		body.AddComponent<combinemesh>();
		Frames(1);
		Mesh mesh = body.GetComponent<MeshFilter>().mesh;
		Assert.Equal(6, mesh.vertices.Length);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, mesh.GetTriangles(0));
		Assert.Same(paint, body.renderer.material);
		Assert.Null(GameObject.Find("c1_door"));
		Assert.Same(namesake, GameObject.Find("c1_hood"));
		// An object with no children keeps its own 3 vertices and its renderer stays enabled.
		GameObject lone = new GameObject("c1_plate");
		lone.AddComponent<MeshFilter>().sharedMesh = Placeholder(1);
		lone.AddComponent<combinemesh>();
		Frames(1);
		Assert.Equal(3, lone.GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.True(lone.renderer.enabled);
	}

	[Fact]
	public void Combinematerials_merges_matching_slots_and_drops_an_empty_mural()
	{
		functions game = Game.Start();
		Game.LoadCar(game, 1, "Lowlow", "3", "1");
		// Three slots, the first Diffuse with a mural texture and two DiffuseNM, and a mural URL
		// in loaddata; after a frame Car1.xml's first texture is the blank URL, slot 0 becomes
		// DiffuseNM, the other slots are null, all 9 triangles sit in sub-mesh 0 and the component
		// has removed itself.
		GameObject car = GameObject.Find("c1_pcar");
		GameObject body = new GameObject("c1_body");
		body.transform.parent = car.transform;
		body.AddComponent<MeshFilter>().mesh = Placeholder(3);
		Texture2D mural = new Texture2D(4, 4) { name = "mural1_1" };
		Material[] slots = { new Material(Shader.Find("FENVODOR/Diffuse")), new Material(Shader.Find("FENVODOR/DiffuseNM")), new Material(Shader.Find("FENVODOR/DiffuseNM")) };
		slots[0].SetTexture("_MuralTex", mural);
		body.AddComponent<MeshRenderer>().materials = slots;
		Globals.loaddata["c1_cartexture1"] = "http://www.murals.example/flames.png";
		car.AddComponent<combinematerials>();
		Frames(1);
		Assert.Equal("http://www.carshow.example/blank.png", game.GetComponent<SaveGame>().Loadcar("Car1.xml", null).c1_cartexture1);
		Assert.Equal(Shader.Find("FENVODOR/DiffuseNM"), slots[0].shader);
		Assert.Equal(new[] { slots[0], null, null }, body.renderer.materials);
		Assert.Equal(9, body.GetComponent<MeshFilter>().mesh.GetTriangles(0).Length);
		Assert.Null(car.GetComponent<combinematerials>());
	}

	[Fact]
	public void The_OUYA_input_handler_sets_the_controller_up_and_scans_it_every_frame()
	{
		Game.Start();
		// The controller settings are checked after three frames, and the scan count must grow by
		// exactly one per frame.
		int scans = OuyaInput.scans;
		Frames(3);
		Assert.Equal(new object[] { DeadzoneType.Rescaled, 0.25f, 0.2f, true }, new object[] { OuyaInput.deadzoneType, OuyaInput.deadzone, OuyaInput.triggerThreshold, OuyaInput.continuousScanning });
		Assert.Equal(scans + 3, OuyaInput.scans);
	}
}
