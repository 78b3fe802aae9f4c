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
		new GameObject("c1_pcar").AddComponent<controlstouch>();
		new GameObject("c2_pcar");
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
		return lowrider;
	}

	// Runs frames until the launch (functions.Start and what it starts) has finished; updates.Start
	// reads the loaded profile, so updates joins Lowrider then.
	public static void Launch(GameObject lowrider)
	{
		if (!Engine.RunUntil(() => Engine.frameCount > 0 && Engine.coroutineCount == 0, 100000))
			throw new System.TimeoutException("the launch did not finish");
		lowrider.AddComponent<updates>();
		Engine.Frame();
	}
}
