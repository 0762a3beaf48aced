/*
 * Exposes one inspector-assigned particle object; the class has no behavior.
 */
using UnityEngine;
using DG.Tweening;
public class NextParticles : MonoBehaviour
{
	public GameObject nextParticles;
}
