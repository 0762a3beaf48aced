/*
 * Static fields hold shared state with no logic of their own: a dead flag, four integer counters
 * starting at zero, a name string and a list of names.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LevelObjectsController
{
	public static bool isPlayerDead = false;
	public static int mCars = 0;
	public static int mHits = 0;
	public static int mPeople = 0;
	public static int mAnimals = 0;
	public static string mName = string.Empty;
	public static List<string> Names = new List<string>();
}
