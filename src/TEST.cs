/*
 * Plays the CalfStretch clip at a tenth of normal speed. After half a second it freezes the clip
 * for two seconds, then resumes at half speed. PlayAnimation jumps through the clip in steps of
 * 0.2 normalized time, pausing two seconds at each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TEST : MonoBehaviour {

    static float t = 0;
    [Range(0f, 1f)]
    public float value;
    public Animator animator;

    // Use this for initialization
    void Start () {
	    animator.speed = 0.1f;
        StartCoroutine(Pause());

    }
	
	// Update is called once per frame
	void Update () {
		
	}


    
    IEnumerator Pause() {
      
        animator.Play("CalfStretch");
        yield return new WaitForSeconds(0.5f);
        animator.speed = 0;
        yield return new WaitForSeconds(2f);
        animator.speed = 0.5f;
        
    }

    IEnumerator PlayAnimation() {

        // Starts the clip on layer 0 at the normalized time held in value.
        animator.Play("CalfStretch", 0, value);
        // The state info is a snapshot, so the logged normalizedTime is the value from this moment
        // on every pass.
        AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);

        while (value < 0.8f) {
            Debug.LogError(currentState.normalizedTime);
            animator.speed = 0;
            yield return new WaitForSeconds(2f);

            // Each pass jumps the clip forward by 0.2 of its length after the two-second freeze.
            value += 0.2f;
            animator.speed = 1;
            animator.Play("CalfStretch", 0, value);
        }
        if (value == .8f) {
            animator.SetTrigger("Idle");
        }
    }
}
