/*
 * A clickable object that swaps overlay materials on hover, raises a UnityEvent on click, and can
 * tween to a fixed local x and later return to its saved pose and parent. Awake records the parent
 * that ResetPosition restores. Init must run before MoveIntoPosition or ResetPosition, because it
 * records the start pose and sets the tween endpoints.
 */
using UnityEngine;
using UnityEngine.Events;

public class SelectableObject : MonoBehaviour {
    /* ~~~ ANIMATION ~~~ */
    public string level;
    public UnityEngine.Events.UnityEvent onClick;
    public TweenAlpha pulseTween;
    public Material highlightMat;
    public Material hoverMat;
    public Renderer overlayRenderer;

    private Vector3 startPos;
    private Quaternion startRot;
    public TweenPosition moveTween;
    public Collider collider;
    Transform parent;

    public float guyZPos;
    public string zPos;

    /* ~~~ START FUNCTIONS ~~~ */

    void Awake() {
        parent = transform.parent;
    }

    void Start() {
       
    }

    public void Init() {
        startPos = transform.localPosition;
        startRot = transform.localRotation;
        moveTween.from = overlayRenderer.transform.localPosition;
        // The target keeps the current local y and z and only moves x to 0.391.
        moveTween.to = new Vector3(0.391f, transform.localPosition.y, transform.localPosition.z);
        guyZPos = transform.position.z;
    }


    /* ~~~ ANIMATION FUNCTIONS ~~~ */

    void OnMouseOver() {
        overlayRenderer.material = hoverMat;
    }

    void OnMouseExit() {
        overlayRenderer.material = highlightMat;
    }

    /// <summary>
    /// This fires only when the press and the release happen over the same collider.
    /// </summary>
    void OnMouseUpAsButton() {
        OnClick();
    }

    void OnClick() {
        onClick.Invoke();
    }

    public void Disable() {        
        // With the collider off, hover and click callbacks stop as well as the overlay.
        collider.enabled = false;
        overlayRenderer.enabled = false;
    }

    public void Enable() {
        collider.enabled = true;
        overlayRenderer.enabled = true;
    }

    public void MoveIntoPosition() {
        moveTween.PlayForward_FromBeginning();
    }

    public void ResetPosition() {
        transform.SetParent(parent);
        // Position and rotation are restored from startPos and startRot, saved by Init.
        transform.localPosition = startPos;
        transform.localRotation = startRot;

        // Rewinds the move tween so the next MoveIntoPosition plays it again from its start.
        moveTween.ResetToBeginning();
    }
}
