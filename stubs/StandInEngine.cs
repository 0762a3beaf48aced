// Not Unity's API: the stand-in's own engine loop, which plays the scene as Unity would at run
// time. The example and the tests drive it; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the scene and plays its frames: Awake and Start, FixedUpdate and Update, coroutines,
/// then bodies. Unity's messages are found by name, private or public.
/// </summary>
public static class StandInEngine
{
	public const float FrameTime = 0.02f;
	internal static readonly List<GameObject> s_Objects = new List<GameObject>();
	/// <summary>Every script in the order it was added.</summary>
	internal static readonly List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
	static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
	static double s_Clock;

	/// <summary>
	/// Every object of the scene, inactive ones too.
	/// </summary>
	public static IReadOnlyList<GameObject> Objects
	{
		get { return s_Objects; }
	}

	/// <summary>
	/// Plays the frames that fill that many seconds of game time at a time scale of 1.
	/// </summary>
	public static void Play(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
			Frame();
	}

	public static void Frame()
	{
		Time.deltaTime = FrameTime * Time.timeScale;
		s_Clock += Time.deltaTime;
		Time.time = (float)s_Clock;
		Time.frameCount++;

		foreach (MonoBehaviour script in Active().Where(s => !s.m_Awoken))
		{
			script.m_Awoken = true;
			Call(script, "Awake");
		}
		foreach (MonoBehaviour script in Active().Where(s => s.enabled && !s.m_Started))
		{
			script.m_Started = true;
			Call(script, "Start");
		}
		foreach (string message in new[] { "FixedUpdate", "Update" })
			foreach (MonoBehaviour script in Active().Where(s => s.enabled && s.m_Started))
				Call(script, message);

		foreach (Coroutine routine in s_Coroutines.ToArray())
		{
			if (!routine.m_Owner.gameObject.activeInHierarchy)
				routine.m_Done = true;
			else if (!routine.m_Done && Time.frameCount > routine.m_Frame && s_Clock + 1e-4 >= routine.m_ResumeAt)
				Step(routine);
		}
		s_Coroutines.RemoveAll(r => r.m_Done);

		foreach (GameObject go in s_Objects.Where(o => o.activeInHierarchy))
		{
			Rigidbody body = go.GetComponent<Rigidbody>();
			if (body != null && body.constraints != RigidbodyConstraints.FreezeAll)
				go.transform.position += body.velocity * Time.deltaTime;
		}
	}

	/// <summary>
	/// a and b meet: when both are active with an enabled collider, each side's scripts get
	/// OnTriggerEnter with the other's collider. False when they cannot meet.
	/// </summary>
	public static bool Touch(GameObject a, GameObject b)
	{
		Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
		if (!a.activeInHierarchy || !b.activeInHierarchy || colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled)
			return false;
		MonoBehaviour[] scriptsB = b.m_Components.OfType<MonoBehaviour>().ToArray();
		foreach (MonoBehaviour script in a.m_Components.OfType<MonoBehaviour>().ToArray())
			Call(script, "OnTriggerEnter", colliderB);
		foreach (MonoBehaviour script in scriptsB)
			Call(script, "OnTriggerEnter", colliderA);
		return true;
	}

	/// <summary>
	/// Destroys every object, as loading another scene does; static state stays.
	/// </summary>
	public static void Clear()
	{
		foreach (GameObject go in s_Objects.ToArray())
			UnityEngine.Object.Destroy(go);
		s_Coroutines.Clear();
	}

	static MonoBehaviour[] Active()
	{
		return s_Scripts.Where(s => s.gameObject.activeInHierarchy).ToArray();
	}

	/// <summary>
	/// Calls the script's method of that name, if it has one; an exception is printed, as Unity
	/// logs it, and play goes on.
	/// </summary>
	internal static bool Call(MonoBehaviour script, string method, params object[] args)
	{
		MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (info == null)
			return false;
		try
		{
			info.Invoke(script, args);
		}
		catch (Exception e)
		{
			Report(e.InnerException ?? e);
		}
		return true;
	}

	internal static void StopAllCoroutines(MonoBehaviour owner)
	{
		foreach (Coroutine routine in s_Coroutines)
			if (routine.m_Owner == owner)
				routine.m_Done = true;
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		Coroutine started = new Coroutine { m_Owner = owner, m_Routine = routine };
		Step(started);
		if (!started.m_Done)
			s_Coroutines.Add(started);
		return started;
	}

	/// <summary>
	/// Runs the coroutine to its next yield and notes when it may go on.
	/// </summary>
	static void Step(Coroutine routine)
	{
		try
		{
			routine.m_Done = !routine.m_Routine.MoveNext();
		}
		catch (Exception e)
		{
			Report(e);
			routine.m_Done = true;
		}
		WaitForSeconds wait = routine.m_Done ? null : routine.m_Routine.Current as WaitForSeconds;
		routine.m_Frame = Time.frameCount;
		routine.m_ResumeAt = s_Clock + (wait != null ? wait.m_Seconds : 0);
	}

	static void Report(Exception e)
	{
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
}
