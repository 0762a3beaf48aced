/*
 * Trigger zone that reports to the LevelManager in its parents. In LEVEL_END mode it matches the
 * player by tag or by layer 10, freezes the player's Rigidbody, clears the arrow and calls
 * Success. In LEVEL_MANAGER mode it accepts either match and calls Triggered through the
 * EnterIntoTrigger reference cached in Awake.
 */
using UnityEngine;
using Utiltiy;

public class TriggerLevelEnd : MonoBehaviour
{
    const int PLAYER = 10; // layer mask

    public enum DetectionBase
    {
        TAG,LAYER
    }

    public enum CallType
    {
        LEVEL_END,
        LEVEL_MANAGER
    }

    public DetectionBase detectionBase;
    public CallType callType;

    public GameObject particles;

    public string m_Tag = "Player";
    EnterIntoTrigger enteredIntoTrigger;

    private void Awake()
    {
        // The LevelManager must be on this object or a parent. Otherwise the reference is null and
        // LEVEL_MANAGER mode fails when triggered.
        enteredIntoTrigger = gameObject.GetComponentInParent<LevelManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (callType.Equals(CallType.LEVEL_END))
        {
            if (detectionBase.Equals(DetectionBase.TAG))
            {
                if (other.gameObject.CompareTag(m_Tag))
                {
                    if (particles != null)
                        particles.SetActive(false);

                    // Falls back to the parent's Rigidbody when the tagged collider sits on a
                    // child without one.
                    if (other.gameObject.GetComponent<Rigidbody>() != null)
                        other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    else
                        other.gameObject.GetComponentInParent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                    LevelState.ArrowNotNeeded();

                    gameObject.GetComponentInParent<LevelManager>().Success();
                }
            }
            else if (detectionBase.Equals(DetectionBase.LAYER))
            {
                if (other.gameObject.layer == PLAYER)
                {
                    if (particles != null)
                        particles.SetActive(false);

                    // Layer mode requires a Rigidbody on the collider's own object.
                    other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

                    LevelState.ArrowNotNeeded();

                    gameObject.GetComponentInParent<LevelManager>().Success();
                }
            }
        }
        else if (callType.Equals(CallType.LEVEL_MANAGER))
        {
            if (other.gameObject.layer == PLAYER || other.gameObject.CompareTag(m_Tag)) // Player layer is 10, we need to check it
            {
                if (particles != null)
                    particles.SetActive(false);
                print("Triggered");
                LevelState.ArrowNotNeeded();

                enteredIntoTrigger.Triggered();
            }
        }
        
    }	
}
