/*
 * Shows a pop-up whose title and body come from the same index into titleTexts and questions;
 * Start selects the current button and hides the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class BiddingQuestionsOnClick : MonoBehaviour {

    [TextArea]
    public string[] questions;
    public Text[] titleTexts;
    public GameObject popUp;
    public Text title;
    public Text body;
    public Button current;

	// Use this for initialization
	void Start () {
        current.Select();
        OnPopUpClose();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OpenPopUpOnClick(int i)
    {
        // Index i must be valid in both arrays, so titleTexts and questions must share one order.
        title.text = titleTexts[i].text;
        body.text = questions[i];
        popUp.SetActive(true);
    }

    public void OnPopUpClose()
    {
        popUp.SetActive(false);
    }
}
