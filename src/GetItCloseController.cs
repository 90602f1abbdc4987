/*
 * Drives a lesson scene: it tweens a box, fires animator triggers, switches between the reach
 * panel and key ideas, and loads scenes by name. Start caches the Animator on this object and
 * highlights the first button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GetItCloseController : MonoBehaviour 
{
    public TweenPosition box;

    private Animator anim;

    public GameObject reach;
    public GameObject keyIdeas;

    public Vector3 originalPos;

    public Button firstSelectedButton;

	// Use this for initialization
	void Start () 
    {
        // SetTrigger uses this cached Animator, so it only works after Start has run.
        anim = GetComponent<Animator>();

        firstSelectedButton.Select();
        firstSelectedButton.OnSelect(null);
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void ForwardTween()
    {
        box.PlayForward_FromBeginning();
    }

    public void ReverseTween()
    {
        // Rather than playing the tween backwards, the box snaps straight to originalPos.
        box.transform.position = originalPos;
    }

    public void SetTrigger(string trigger)
    {
        anim.SetTrigger(trigger);
    }

    public void TurnOnReachPanel()
    {
        // Selecting the first button again restores its highlighted look when returning from key
        // ideas.
        firstSelectedButton.Select();
        firstSelectedButton.OnSelect(null);

        reach.SetActive(true);
        keyIdeas.SetActive(false);
    }

    public void TurnOnKeyIdeas()
    {
        keyIdeas.SetActive(true);
    }

    public void GoToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
