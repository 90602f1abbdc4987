/*
 * Turns the swipe manager's three pass flags for hold, stretch and speed into a star sprite, a
 * text colour and a message. ShowResult runs the three checks in that order. Each check reads only
 * swipe manager fields and writes only its own image and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultsController : MonoBehaviour {
    public Sprite whiteStar;
    public Sprite blackStar;
    public InteractiveSwipeGameManager swipeManager;
    public Image holdImage;
    public Text holdText;

    public Image stretchImage;
    public Text stretchText;

    public Image speedImage;
    public Text speedText;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowResult() {
        CheckHold();
        CheckStretch();
        CheckSpeed();
    }

    public void CheckHold() {
        if (swipeManager.hold) {
            holdImage.sprite = whiteStar;
            holdText.color = Color.white;
            holdText.text = "Great Job!";
        } else if(swipeManager.holdLessThanMinimum){
            holdImage.sprite = blackStar;
            holdText.color = Color.black;
            holdText.text = "Not long enough";
        } else {
            holdImage.sprite = blackStar;
            holdText.color = Color.black;
            holdText.text = "Too long";
        }
    }
    public void CheckStretch() {
        if (swipeManager.stretch) {
            stretchImage.sprite = whiteStar;
            stretchText.color = Color.white;
            stretchText.text = "Great Job!";
        } else {
            stretchImage.sprite = blackStar;
            stretchText.color = Color.black;
            // If stretch is false but value lies within rangeMin to rangeMax inclusive, neither
            // branch runs. The text then keeps whatever message it already had.
            if (swipeManager.value < swipeManager.rangeMin) {
                stretchText.text = "Not far enough";
            } else if (swipeManager.value > swipeManager.rangeMax) {
                stretchText.text = "Too far";
            }
        } 
    }
    public void CheckSpeed() {
        if (swipeManager.speed) {
            speedImage.sprite = whiteStar;
            speedText.color = Color.white;
            speedText.text = "Great Job!";
        } else {
            speedImage.sprite = blackStar;
            speedText.color = Color.black;
            // Every failed speed is reported as too fast, since there is no other failure message
            // for speed.
            speedText.text = "Too fast";
        }
    }
}
