using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns a room's items off 6 seconds after SwitchOffRoom and back on when the player enters.
/// </summary>
public class OutterDoubleCheck : MonoBehaviour
{
	bool count;
	public GameObject RoomItems;
	bool PlayerEntered;
	float time = 10;
	Coroutine disableRoutine;

    public void SwitchOffRoom()
    {
		disableRoutine = StartCoroutine(DisableAllItems());
    }

	IEnumerator DisableAllItems()
    {
		yield return new WaitForSeconds(6f);
		RoomItems.SetActive(false);
    }

	private void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.CompareTag("Player"))
        {
			// Stopping every pending routine keeps the room from switching off while the player is
			// inside.
			if (disableRoutine != null)
				StopAllCoroutines();
			if (!RoomItems.activeInHierarchy)
				RoomItems.SetActive(true);
        }
    }
}
