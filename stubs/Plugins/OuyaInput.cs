// Stand-in for the OUYA controller input plug-in (OuyaInput and its enums). There is no controller:
// each player's raw axes and buttons are held in OuyaInput.controllers, where a test or host sets them,
// and the plug-in's processing (scans, deadzones, trigger threshold, button edges) runs on them.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum OuyaPlayer
{
	player1,
	player2,
	player3,
	player4
}

public enum DeadzoneType
{
	Axial,
	Circular,
	Rescaled
}

public enum OuyaAxis
{
	LX,
	LY,
	RX,
	RY,
	DX,
	DY,
	LT,
	RT
}

public enum OuyaJoystick
{
	LAnalog,
	RAnalog,
	DPad
}

public enum OuyaTrigger
{
	Left,
	Right
}

public enum OuyaButton
{
	O,
	U,
	Y,
	A,
	L1,
	L2,
	R1,
	R2,
	L3,
	R3,
	Start,
	Select,
	System
}

public static class OuyaInput
{
	// One controller's raw state, and the button states of the last two scans.
	public class Controller
	{
		public readonly Dictionary<OuyaAxis, float> axes = new Dictionary<OuyaAxis, float>();
		public readonly HashSet<OuyaButton> held = new HashSet<OuyaButton>();
		internal HashSet<OuyaButton> scanned = new HashSet<OuyaButton>();
		internal HashSet<OuyaButton> previous = new HashSet<OuyaButton>();
	}

	public static readonly Dictionary<OuyaPlayer, Controller> controllers = new Dictionary<OuyaPlayer, Controller>();
	public static bool continuousScanning;
	public static DeadzoneType deadzoneType = DeadzoneType.Circular;
	public static float deadzone = 0.25f;
	public static float triggerThreshold = 0.1f;
	public static int scans;

	public static void SetContinuousScanning(bool active)
	{
		continuousScanning = active;
	}

	public static void SetDeadzone(DeadzoneType type, float radius)
	{
		deadzoneType = type;
		deadzone = radius;
	}

	public static void SetTriggerThreshold(float threshold)
	{
		triggerThreshold = threshold;
	}

	// Takes a new scan of every controller's buttons.
	public static void UpdateControllers()
	{
		foreach (Controller c in controllers.Values)
		{
			c.previous = c.scanned;
			c.scanned = new HashSet<OuyaButton>(c.held);
		}
		scans++;
	}

	static Controller Get(OuyaPlayer player)
	{
		Controller c;
		if (!controllers.TryGetValue(player, out c))
			controllers[player] = c = new Controller();
		return c;
	}

	public static float GetAxis(OuyaAxis axis, OuyaPlayer player)
	{
		float value;
		return Get(player).axes.TryGetValue(axis, out value) ? value : 0;
	}

	public static Vector2 CheckDeadzoneCircular(float x, float y, float radius)
	{
		Vector2 v = new Vector2(x, y);
		return v.magnitude < radius ? Vector2.zero : v;
	}

	public static Vector2 CheckDeadzoneRescaled(float x, float y, float radius)
	{
		Vector2 v = new Vector2(x, y);
		if (v.magnitude < radius)
			return Vector2.zero;
		return v.normalized * ((v.magnitude - radius) / (1 - radius));
	}

	static Vector2 CheckDeadzoneAxial(float x, float y, float radius)
	{
		return new Vector2(Math.Abs(x) < radius ? 0 : x, Math.Abs(y) < radius ? 0 : y);
	}

	// The stick with the set deadzone applied.
	public static Vector2 GetJoystick(OuyaJoystick stick, OuyaPlayer player)
	{
		OuyaAxis ax = stick == OuyaJoystick.LAnalog ? OuyaAxis.LX : stick == OuyaJoystick.RAnalog ? OuyaAxis.RX : OuyaAxis.DX;
		OuyaAxis ay = stick == OuyaJoystick.LAnalog ? OuyaAxis.LY : stick == OuyaJoystick.RAnalog ? OuyaAxis.RY : OuyaAxis.DY;
		float x = GetAxis(ax, player), y = GetAxis(ay, player);
		if (deadzoneType == DeadzoneType.Circular)
			return CheckDeadzoneCircular(x, y, deadzone);
		if (deadzoneType == DeadzoneType.Rescaled)
			return CheckDeadzoneRescaled(x, y, deadzone);
		return CheckDeadzoneAxial(x, y, deadzone);
	}

	// The trigger's pull, 0 below the threshold.
	public static float GetTrigger(OuyaTrigger trigger, OuyaPlayer player)
	{
		float value = Math.Abs(GetAxis(trigger == OuyaTrigger.Left ? OuyaAxis.LT : OuyaAxis.RT, player));
		return value < triggerThreshold ? 0 : value;
	}

	public static bool GetButton(OuyaButton button, OuyaPlayer player)
	{
		return Get(player).scanned.Contains(button);
	}

	public static bool GetButtonDown(OuyaButton button, OuyaPlayer player)
	{
		Controller c = Get(player);
		return c.scanned.Contains(button) && !c.previous.Contains(button);
	}

	public static bool GetButtonUp(OuyaButton button, OuyaPlayer player)
	{
		Controller c = Get(player);
		return !c.scanned.Contains(button) && c.previous.Contains(button);
	}
}
