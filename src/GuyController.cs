/*
 * Drives the animated worker figure through stance, grip, reach, lift, turn, walk and idle by
 * firing Animator triggers built from strings. When the main Animator reaches its "Done" state, or
 * when a walk finishes, it calls EndStep on whichever of LiftingGameController or
 * WorkPracticesGameController exists. Stance sets a staggered flag that SetLift later reads, so
 * SetStance must come before SetLift. A separate walk Animator moves the parent transform;
 * ResetGuy puts that parent back where Start found it.
 */
using UnityEngine;
using System.Collections;

public class GuyController : MonoBehaviour 
{
    bool isStaggered;

    private Animator anim;

    public Animator walkAnimController;

    /// <summary>
    /// Ensures OnAnimationEnd fires once per visit to the "Done" state instead of every frame spent
    /// there.
    /// </summary>
    bool firedOnAnimationEnd;

    public GameObject nailboxPickup;
    public GameObject cinderblockPickup;

    public GameObject armBone;
    public GameObject oneHandedBone;

    public TweenPosition posTween;

    public Vector3 startPos;
    public Quaternion startRot;

	// Use this for initialization
	void Start () 
    {
        anim = GetComponent<Animator>();

        // The parent's transform is saved here because the walk animation moves the parent, and
        // ResetGuy restores these values.
        startPos = transform.parent.position;
        startRot = transform.parent.rotation;

        if (walkAnimController != null)
        {
            // The walk Animator stays off until walkToBack needs it, so it cannot move the parent
            // earlier.
            walkAnimController.enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Leaving "Done" re-arms the flag, so the next arrival in "Done" reports the end of a step
        // again.
        if (!(anim.GetCurrentAnimatorStateInfo(0).IsName("Done")))
        {
            firedOnAnimationEnd = false;
        }

        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Done") && !firedOnAnimationEnd)
        {
            OnAnimationEnd();
        }
	}

    void Trigger(string triggerName)
    {
        anim.SetTrigger(triggerName);
    }

    void SetStaggered(bool newStaggeredState)
    {
        isStaggered = newStaggeredState;
    }
    //idle reach lift turn
    public void SetStance(string stance)
    {
        // Any stance name containing "Staggered" marks the figure as staggered for the next lift.
        SetStaggered(stance.Contains("Staggered"));
        Trigger(stance);
    }

    public void SetGrip(string grip)
    {
        Trigger(grip);
    }

    public void SetReach(string reach)
    {
        Trigger(reach);
    }

    public void SetLift(string lift, bool useUpper = false)
    {
        //lift = Bend or Crouch, isStaggered should have been set by SetStance 
        //and would be used depending on whether it has a FA or FT posture setting

        if (lift == "Bend")
        {
            // For example, a staggered stance with useUpper fires "UpperBendFA", and a
            // non-staggered one without it fires "BendFT".
            Trigger(isStaggered ? (useUpper ? "Upper" : string.Empty) + "BendFA" : (useUpper ? "Upper" : string.Empty) + "BendFT");
        }
        else
        {
            // Every lift other than "Bend" is treated as a crouch; for example, staggered without
            // useUpper gives "CrouchFA".
            Trigger(isStaggered ? (useUpper ? "Upper" : string.Empty) + "CrouchFA" : (useUpper ? "Upper" : string.Empty) + "CrouchFT");
        }
    }

    public void SetTurn(string turn, bool cinderblock = false)
    {
        // With cinderblock set, a turn "Left" becomes the trigger "Cinderblock_Left".
        Trigger((cinderblock ? "Cinderblock_" : string.Empty) + turn);
    }

    public void SetIdle()
    {
        Debug.Log("Trigger: Idle");
        Trigger("Idle");
    }

    public IEnumerator SetPos(float newPos_Z)
    {
        // Only the z coordinate changes; the tween runs from the current position to the same x
        // and y at newPos_Z.
        posTween.from = transform.position;

        posTween.to = new Vector3(transform.position.x, transform.position.y, newPos_Z);

        posTween.PlayForward_FromBeginning();
        // The coroutine returns after a fixed half second, whatever the tween's own duration is.
        yield return new WaitForSeconds(.5f);
    }

    public IEnumerator walkToBack(string zPos)
    {
        walkAnimController.enabled = true;

        // "Right" and "Middle" choose their own walk clips, and any other value plays the left
        // clip.
        if (zPos == "Right")
        {
            walkAnimController.Play("WalkToBack");
        }
        else if (zPos == "Middle")
        {
            walkAnimController.Play("WalkToBack_Middle");
        }
        else
        {
            walkAnimController.Play("WalkToBack_Left");
        }

        anim.SetTrigger("Walk");

        // After 1.4 seconds the figure's Animator is told to stop walking while the walk Animator
        // may still be moving the parent.
        yield return new WaitForSeconds(1.4f);

        anim.SetTrigger("EndWalk");

        // The loop polls once per frame until the walk Animator reaches "Done", and only then
        // reports the step as ended.
        while (!(walkAnimController.GetCurrentAnimatorStateInfo(0).IsName("Done")))
        {
            yield return null;
        }

        EndWalk();
    }

    public void EndWalk()
    {
        // Both game controllers are checked, so this works in either game scene and notifies both
        // if both exist.
        if (LiftingGameController.instance != null)
        {
            LiftingGameController.instance.EndStep();
        }

        if (WorkPracticesGameController.instance != null)
        {
            WorkPracticesGameController.instance.EndStep();
        }
    }

    public void AttachObject(string oneHanded = "")
    {
        if (LiftingScenariosManager.instance != null)
        {
            // In the lifting game the current scenario's isNails flag decides whether the nail box
            // or the cinderblock is parented to the arm bone.
            if (LiftingScenariosManager.instance.current.isNails)
            {
                nailboxPickup.transform.SetParent(armBone.transform);
            }
            else
            {
                cinderblockPickup.transform.SetParent(armBone.transform);
            }
        }

        if (WorkPracticesScenariosController.instance != null)
        {
            // In the work-practices game only the exact string "oneHanded" picks the one-handed
            // bone; any other value uses the arm bone.
            WorkPracticesScenariosController.instance.currentObject.transform.SetParent(oneHanded == "oneHanded" ? oneHandedBone.transform : armBone.transform);
        }

    }

    public void OnAnimationEnd()
    {
        firedOnAnimationEnd = true;
        if (LiftingGameController.instance != null)
        {
            LiftingGameController.instance.EndStep();
        }

        if (WorkPracticesGameController.instance != null)
        {
            WorkPracticesGameController.instance.EndStep();
        }
    }

    public void ResetGuy()
    {
        // The walk Animator is set back to Idle before it is disabled, so it does not resume a
        // walk clip when enabled again.
        walkAnimController.Play("Idle");
        walkAnimController.enabled = false;
        transform.parent.position = startPos;
        transform.parent.rotation = startRot;
    }
}
