using UnityEngine;

// The host's part of the start (Unity's, in the real game): the scene's named objects with their
// components, and the frames that run the launch.
public static class LowriderScene
{
	// The game server stand-in, in this process on 127.0.0.1, with the WWW setting pointed at it.
	public static GameServer StartServer()
	{
		GameServer server = GameServer.Start(0);
		System.Environment.SetEnvironmentVariable("GAME_SERVER", server.address);
		return server;
	}

	// Creates the objects the game's code finds by name, as the game's scene holds them.
	public static GameObject Build()
	{
		Engine.Reset();
		GameObject lowrider = new GameObject("Lowrider");
		lowrider.AddComponent<functions>();
		lowrider.AddComponent<guiupdate>();
		lowrider.AddComponent<SaveGame>();
		lowrider.AddComponent<fixedupdate>();
		lowrider.AddComponent<updategui>();
		Car("c1").AddComponent<controlstouch>();
		Car("c2");
		GameObject ui = new GameObject("UI");
		ui.AddComponent<UI>();
		foreach (string toolkit in new[] { "UIToolkit - Text", "UIToolkit - Buttons" })
		{
			GameObject obj = new GameObject(toolkit);
			obj.transform.parent = ui.transform;
			obj.AddComponent<UIToolkit>();
		}
		new GameObject("Sparks1");
		new GameObject("Sparks2");
		new GameObject("cameratrack");
		new GameObject("OUYA").AddComponent<InputHandlerPattern>();
		return lowrider;
	}

	// A car with the named parts the game reads (placeholders: no meshes, no physics).
	static GameObject Car(string prefix)
	{
		GameObject car = new GameObject(prefix + "_pcar");
		foreach (string part in new[] { "frame", "back", "frontl", "fbumper", "bbumper", "flwheel", "frwheel", "blwheel", "brwheel", "flcylinder", "frcylinder", "bljoint1", "brjoint1", "bjoint" })
		{
			GameObject go = new GameObject(prefix + "_" + part);
			go.transform.parent = car.transform;
			if (!part.Contains("joint") && part != "back" && part != "frontl")
				go.AddComponent<Rigidbody>();
			if (part.Contains("joint") || part.Contains("cylinder"))
				go.AddComponent<ConfigurableJoint>();
		}
		return car;
	}

	// Runs frames until the launch (functions.Start and what it starts) has finished; updates.Start
	// reads the loaded profile, so updates joins Lowrider then.
	public static void Launch(GameObject lowrider)
	{
		if (!Engine.RunUntil(() => Engine.frameCount > 0 && Engine.coroutineCount == 0, 120))
			throw new System.TimeoutException("the launch did not finish");
		lowrider.AddComponent<updates>();
		Engine.Frame();
	}
}
