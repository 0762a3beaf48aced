using UnityEngine;

/// <summary>
/// A trigger on an item, a place zone or a fire: tells the player that enters what to pick up,
/// where to place the held item or where to spray, and shows the pick-up button.
/// </summary>
public class TriggerPlayerAction : MonoBehaviour
{
	public enum CallType
	{
		PICK_UP,
		PLACE,
		THROW
	}

	public CallType callType;

	/// <summary>
	/// 1: knock, or craft when spraying; 2: pick.
	/// </summary>
	public int animationType;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			PlayerMovement player = other.gameObject.GetComponent<PlayerMovement>();
			PlayerMovementListener listener = player;

			if (callType.Equals(CallType.PICK_UP))
				listener.ItemToPickUp(gameObject, animationType);
			else if (callType.Equals(CallType.PLACE))
				listener.PlaceItem(transform.position, animationType);
			else if (callType.Equals(CallType.THROW))
				listener.ThrowParticles(gameObject, transform.position, animationType);

			player.m_PickUpButton.SetActive(true);
		}
	}
}
