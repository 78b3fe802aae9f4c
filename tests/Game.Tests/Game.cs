using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, in a process of its own: a fresh data folder, the game's
// statics as a new process has them, the example's scene and its launch.
public static class Game
{
	public static string NewDataFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "lowrider-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
		return folder;
	}

	// The example's scene, launched on the current data folder (a new one when none is given).
	public static functions Start(string dataFolder = null)
	{
		if (dataFolder == null)
			NewDataFolder();
		else
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataFolder);
		ResetStatics();
		GameObject lowrider = LowriderScene.Build();
		LowriderScene.Launch(lowrider);
		return lowrider.GetComponent<functions>();
	}

	// Runs frames until the coroutines the test started have all finished.
	public static void Settle()
	{
		Assert.True(Engine.RunUntil(() => Engine.coroutineCount == 0, 100000), "coroutines still running");
	}

	static Dictionary<FieldInfo, object> initial;

	// Puts every static of the game back to the value its class started with (a copy of it, for
	// collections), as a new process would have them.
	static void ResetStatics()
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(functions).Assembly.GetTypes())
				if (!type.ContainsGenericParameters)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly)
							initial[f] = Copy(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, Copy(field.Value));
	}

	static object Copy(object value)
	{
		if (value is ICloneable)
			return ((ICloneable)value).Clone();
		if (value != null && value.GetType().IsGenericType && value is IEnumerable)
			return Activator.CreateInstance(value.GetType(), value);
		return value;
	}
}
