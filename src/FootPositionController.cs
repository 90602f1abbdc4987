/*
 * Switches a lesson between a stance panel and a move-your-feet panel. Each switch highlights the
 * matching button and tells the stickman which FootPositionType to show. Start opens the stance
 * view, and the key ideas overlay can be opened on top and is hidden by either switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FootPositionController : MonoBehaviour 
{
    public GameObject stance;
    public GameObject moveYourFeet;
    public GameObject keyIdeas;

    public StickmanEvents stickman;

    public Button button1;
    public Button button2;

	// Use this for initialization
	void Start () 
    {
        TurnOnStance();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void TurnOnStance()
    {
        // Calling OnSelect after Select applies the button's selected visuals straight away, so
        // the active tab looks chosen.
        button1.Select();
        button1.OnSelect(null);

        moveYourFeet.SetActive(false);
        keyIdeas.SetActive(false);
        stance.SetActive(true);
        stickman.SetCurrent(FootPositionType.Stance);
    }

    public void TurnOnMoveYourFeet()
    {
        button2.Select();
        button2.OnSelect(null);

        moveYourFeet.SetActive(true);
        keyIdeas.SetActive(false);
        stance.SetActive(false);
        stickman.SetCurrent(FootPositionType.MoveFeetFirst);
    }

    public void KeyIdeas()
    {
        // This only shows the overlay; hiding it happens in the two panel-switch methods.
        keyIdeas.SetActive(true);
    }

    public void GoToCoachingMenu()
    {
        SceneManager.LoadScene("Coaching");
    }
}
