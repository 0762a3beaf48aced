/*
 * Swings a hinge joint by widening its limits 3 degrees per side each second until max reaches 15,
 * then narrowing them to 0. Starting from max 0, it runs 3, 6, 9, 12, 15, 12 … 0, 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spingAround : MonoBehaviour
{
    HingeJoint spin;
    JointLimits limit;
    float previous;
    bool go = true;
    bool forward = true;
    float maxfactor = 15;
    void Start()
    {
        spin = GetComponent<HingeJoint>();
        limit = spin.limits;

    }

    // Update is called once per frame
    void Update()
    {
        if (go)
        {
            // go stays false while swing waits, so only one step runs per second.
            StartCoroutine(swing());
        }
        
    }

    IEnumerator swing()
    {
        
        previous = spin.limits.max;
        go = false;
        yield return new WaitForSeconds(1);
        if (limit.max < 15  && maxfactor==15)
        {
            limit.min -= 3;
            limit.max += 3;
        }
        else if (limit.max >= 15)
        {
            maxfactor = 0;
            limit.max -= 3;
            limit.min += 3;
            
        }
        else if (limit.max > 0  && maxfactor == 0)
        {
            limit.max -= 3;
            limit.min += 3;
        }
        else if (limit.max <= 0)
        {
            maxfactor = 15;
            limit.max += 3;
            limit.min -= 3;
        }
        // JointLimits is a struct, so the edited copy must be assigned back.
        spin.limits = limit;
        go = true;
    }
}
