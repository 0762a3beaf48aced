/*
 * Each frame, orbits this object by angle degrees about axis through the player.
 */
using UnityEngine;

public class RotateAroundObject : MonoBehaviour
{
	public Transform player;
	public Vector3 axis;
	public float angle;

	private void Start()
	{

	}

	private void Update()
	{
		transform.RotateAround(player.position, axis, angle);
	}
}
