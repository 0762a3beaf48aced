using UnityEngine;

/// <summary>
/// Sits on the game manager object and holds the player characters.
/// </summary>
public class inAppPurchaseController : MonoBehaviour
{
	public GameObject[] m_Players;

	/// <summary>
	/// The character chosen in gameplay.count.
	/// </summary>
	public GameObject getCurrentChoice()
	{
		return m_Players[gameplay.count];
	}
}
