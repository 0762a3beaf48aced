// Stand-in for the rest of the Unity engine that the game's scripts touch: time, saved
// preferences, animation, physics bodies and colliders, sound, canvases and inspector attributes.
// No clip, sound or physics engine is run: each keeps what the scripts set, and bodies move in
// StandInEngine's frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// Waits on scaled time, so with a time scale of 0 it never ends.
	/// </summary>
	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in memory for the run; nothing here writes a key.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return s_Ints.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			s_Ints.TryGetValue(key, out value);
			return value;
		}
	}

	/// <summary>
	/// Plays no clip. Every clip is one second long, and the walk clip's root motion is the
	/// "Vertical" parameter along the object's forward, one unit a second.
	/// </summary>
	public class Animator : Behaviour
	{
		/// <summary>Stand-in only: each parameter and layer weight as last set, so a run can show them.</summary>
		public readonly SortedDictionary<string, object> m_Parameters = new SortedDictionary<string, object>();
		float m_TriggeredAt;
		string m_State = "";

		public void SetTrigger(string name)
		{
			m_Parameters[name] = true;
			m_TriggeredAt = Time.time;
			m_State = name;
		}

		public void ResetTrigger(string name)
		{
			m_Parameters[name] = false;
		}

		public void SetBool(string name, bool value)
		{
			m_Parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			m_Parameters[name] = value;
		}

		public void SetLayerWeight(int layerIndex, float weight)
		{
			m_Parameters["layer " + layerIndex + " weight"] = weight;
		}

		/// <summary>
		/// The state entered with the last trigger, named after it: its normalized time is the
		/// seconds since then.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = Time.time - m_TriggeredAt, fullPathHash = m_State.GetHashCode() };
		}

		public Vector3 deltaPosition
		{
			get
			{
				object vertical;
				m_Parameters.TryGetValue("Vertical", out vertical);
				return transform.forward * (vertical is float v ? v : 0f) * Time.deltaTime;
			}
		}
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
		public int fullPathHash;
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	/// <summary>
	/// Moves by its velocity each frame unless frozen; no gravity or collisions.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public struct JointLimits
	{
		public float min, max;
	}

	public class HingeJoint : Component
	{
		public JointLimits limits { get; set; }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public class Canvas : Behaviour
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	/// <summary>
	/// The value stays within minValue..maxValue; maxValue is 1 until a scene sets it.
	/// </summary>
	public class Slider : Behaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		float m_Value;

		public float value
		{
			get { return m_Value; }
			set { m_Value = Math.Clamp(value, minValue, maxValue); }
		}
	}

	/// <summary>
	/// Draws nothing; a cross-fade sets the alpha at once.
	/// </summary>
	public class Image : Behaviour
	{
		public float m_Alpha = 1f;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			m_Alpha = alpha;
		}
	}
}

// Namespaces the scripts import and use nothing from: Unity's navigation, scene management and
// ads, TextMesh Pro, DOTween and Doozy UI.
namespace UnityEngine.AI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }
namespace TMPro { }
namespace DG.Tweening { }
namespace Doozy.Engine.UI { }
