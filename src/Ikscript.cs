using UnityEngine;

/// <summary>
/// Sits on each ladder-player variant; the hand IK it switches on is the engine's animation work.
/// </summary>
public class Ikscript : MonoBehaviour
{
	public bool ikActive;
}
