using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the lifting stick figure: chooses which box variant is used, moves the box between the
/// hand bone and its rest pose, and resets colours before each trigger.
/// </summary>
public class StickmanEvents : MonoBehaviour {


    [System.Serializable]
    public struct BoxValues {
        public Transform box; // lifting box in hand/ on ground
        public Transform originalPosition; // original position of the box 
        public Transform originalParent; // original parent of the box (stickman's hands)
    }
    /// <summary>
    /// Hand bones available as box parents through SetBoneBoxParent. Start selects boxParent2.
    /// </summary>
    public Transform boxParent1;
    public Transform boxParent2;
    public Material backMat;
    Transform boneBoxParent;

    public BoxValues stanceBox;
    public BoxValues moveFeetBox;
    public BoxValues currentBox;
    Vector3 pos1;
    Quaternion rot1;
    Vector3 scale1;

     Vector3 pos2;
    Quaternion rot2;
    Vector3 scale2;

    Animator anim;

    public FootPositionType current;

    StickmanMaterialController materials;

    
    // Use this for initialization
    void Start () {
        materials = GetComponent<StickmanMaterialController>();
        anim = GetComponent<Animator>();
        // Rest poses are captured once in Start, in world space, before any animation moves the
        // boxes.
        SaveOriginalTransformValues();
        boneBoxParent = boxParent2;
    }
	
	// Update is called once per frame
	void Update () {

	}



    public void SetBoneBoxParent(int number) {
        // Any number other than 1 or 2 leaves the current parent unchanged.
        if (number == 1) {
            boneBoxParent = boxParent1;
        } else if (number == 2) {
            boneBoxParent = boxParent2;
        }
    }
    public void SaveOriginalTransformValues() {
        //stance
        pos1 = stanceBox.originalPosition.position;
        rot1 = stanceBox.originalPosition.rotation;
        scale1 = stanceBox.originalPosition.localScale;
         
        //moveFeet
        pos2 = moveFeetBox.originalPosition.position;
        rot2 = moveFeetBox.originalPosition.rotation;
        scale2 = moveFeetBox.originalPosition.localScale;
    }

    public void SetCurrent(FootPositionType footPosition) {
            current = footPosition;
        // Hides the other variant's box and shows the chosen one. currentBox is a copy of the
        // chosen BoxValues struct.
        if (current==FootPositionType.MoveFeetFirst) {
            stanceBox.box.gameObject.SetActive(false);
            currentBox = moveFeetBox;
        } if (current==FootPositionType.Stance) {            
            moveFeetBox.box.gameObject.SetActive(false);
            currentBox = stanceBox;
        }
        currentBox.box.gameObject.SetActive(true);
    }
    void AttachBoxToHand() {
        // parent box to the hand bone so animations can correctly move box since it follows animation
        currentBox.box.SetParent(boneBoxParent);
    }

    void DetachBoxFromHand() {
        //enable transformations on the box again
        currentBox.box.SetParent(null);        
    }

    void ResetBox() {
        //reset transforms on the original box
        if (currentBox.originalParent != null) {
            // Position and rotation below are world values, but localScale is applied relative to
            // whichever parent is set here.
            currentBox.box.SetParent(currentBox.originalParent);
        } else {
            currentBox.box.SetParent(null);
        }

        // Any type other than Stance uses the move-feet rest pose.
        if (current==FootPositionType.Stance) {
            currentBox.box.position = pos1;
            currentBox.box.rotation = rot1;
            currentBox.box.localScale = scale1;
        }else {
            currentBox.box.position = pos2;
            currentBox.box.rotation = rot2;
            currentBox.box.localScale = scale2;
        }
    }

    public void SetTrigger(string triggerName) {
        ResetBox(); // set the box back to original position before playing animation
        materials.ResetAllColors(); // reset to all yellow before playing animation
        anim.SetTrigger(triggerName);
    }
}
