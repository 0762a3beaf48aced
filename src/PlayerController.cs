/*
 * Moves the player from CFInput axes using animator root motion. Direction is clamped to length 1,
 * turn and forward amounts drive the Animator, and a strong sideways input adds extra rotation.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class PlayerController : MonoBehaviour
{
	float m_Horizontal;
	float m_Vertical;
	Rigidbody m_Rigidbody;
	Animator m_Animator;
	Vector3 m_Velocity;
	public float m_Speed;
	float m_TurnAmount;
	float m_ForwardAmount;
    void Start()
    {
		m_Rigidbody = GetComponent<Rigidbody>();
		m_Animator = GetComponent<Animator>();
		
    }
	void FixedUpdate()
	{
		m_Horizontal = CFInput.GetAxis("Horizontal");
		m_Vertical = CFInput.GetAxis("Vertical");
	}

	void Update()
	{
		m_Velocity = m_Vertical * Vector3.forward + m_Horizontal * Vector3.right;
		// Diagonal input (1, 1) has magnitude 1.414 and becomes (0.707, 0, 0.707), which gives a
		// turn of 0.785 rad and forward 0.707.
		if (m_Velocity.magnitude > 1f) m_Velocity.Normalize();
		// Root-motion displacement per frame, scaled by m_Speed and divided by deltaTime, gives a
		// speed.
		Vector3 vel = m_Animator.deltaPosition * m_Speed / Time.deltaTime;
		m_TurnAmount = Mathf.Atan2(m_Velocity.x, m_Velocity.z);
		m_ForwardAmount = m_Velocity.z;
		// Keeps the Rigidbody's own vertical speed so gravity still applies.
		vel.y = m_Rigidbody.velocity.y;

		// A zero deltaTime can yield NaN or infinity, and then that frame's velocity is skipped.
		if (!(float.IsNaN(vel.x) || float.IsInfinity(vel.x) || float.IsNaN(vel.y) || float.IsInfinity(vel.y) || float.IsNaN(vel.z) || float.IsInfinity(vel.z)))
		{
			m_Rigidbody.velocity = vel;
		}
		
		UpdateAnimator();

		ApplyExtraTurnRotation();
	}
	/// <summary>
	/// Turns only for input of 0.5 or more in either direction, at 45 degrees per second.
	/// </summary>
	void ApplyExtraTurnRotation()
	{
		// help the character turn faster (this is in addition to root rotation in the animation)
		if (m_Horizontal > 0.5f && m_Horizontal <= 1f)
		{
			m_Animator.SetFloat("Horizontal", m_TurnAmount);
			transform.Rotate(Vector3.up * 45 * Time.deltaTime);
		}
		else if (m_Horizontal >= -1 && m_Horizontal <= -0.5f)
		{
			m_Animator.SetFloat("Horizontal", m_TurnAmount);
			transform.Rotate(Vector3.up * -45 * Time.deltaTime);
		}
		else
		{
			m_Animator.SetFloat("Horizontal", 0f);
		}
	}

	void UpdateAnimator()
	{
		m_Animator.SetFloat("Vertical", m_ForwardAmount);
	}
}
