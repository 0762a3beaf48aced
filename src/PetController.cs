/*
 * Fires the Animator's eating trigger; the Animator is cached in Start.
 */
using UnityEngine;

public class PetController : MonoBehaviour
{
	Animator m_Animator;
    void Start()
    {
		m_Animator = GetComponent<Animator>();
    }

    public void Eating()
    {
		m_Animator.SetTrigger("eating");
    }
}
