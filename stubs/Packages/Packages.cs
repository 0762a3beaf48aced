// Stand-ins for the store packages that the game's scripts import: the ConsoliAds ad SDK, the
// touch joystick's CFInput and Simple Waypoint System's splineMove. Only the members the scripts
// call; no ad, touch screen or path.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows no ads: prints each call.
/// </summary>
public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	public void initialize(bool userConsent)
	{
		Console.WriteLine("ConsoliAds.initialize(" + userConsent + ")");
	}

	public void ShowBanner()
	{
		Console.WriteLine("ConsoliAds.ShowBanner()");
	}

	public void LoadRewarded()
	{
		Console.WriteLine("ConsoliAds.LoadRewarded()");
	}
}

/// <summary>
/// The touch joystick: each axis holds the value last set for it, 0 until set.
/// </summary>
public static class CFInput
{
	static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

	public static float GetAxis(string axisName)
	{
		float value;
		s_Axes.TryGetValue(axisName, out value);
		return value;
	}

	/// <summary>
	/// Stand-in only: the player's thumb on the joystick.
	/// </summary>
	public static void SetAxis(string axisName, float value)
	{
		s_Axes[axisName] = value;
	}
}

namespace SWS
{
	/// <summary>
	/// Moves nothing: walking the path and its waypoint events are the example's part.
	/// </summary>
	public class splineMove : MonoBehaviour
	{
		public enum LoopType
		{
			none,
			pingPong
		}

		public LoopType loopType;
	}
}
