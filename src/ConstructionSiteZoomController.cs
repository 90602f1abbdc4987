/*
 * Manages the camera zoom-out and a click counter for a training mini-game. Camera tweens are
 * taken from the main camera in Start, so the zoom methods must not run before Start. AddOne
 * counts clicks and reveals the continue button. The continue and back paths set a panel on the
 * TrainingPanelsController singleton, then load the Training scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConstructionSiteZoomController : MonoBehaviour {
    public GameObject leftPanel;
    public int count;
    private TweenPosition tweenPos;
    private TweenRotation tweenRot;
    public bool isZoom;

    private int panelNumber;
    private int navigationNumber;

    public GameObject continueButton;
    // Use this for initialization
    void Start () {
        tweenPos = Camera.main.GetComponent<TweenPosition>();
        tweenRot = Camera.main.GetComponent<TweenRotation>();

        GetComponent<PlaySoundClip>().PlaySound();
        continueButton.SetActive(false);
    }
    
    // Update is called once per frame
    void Update () {
		
	}
    /// <summary>
    /// isZoom is cleared only after tweenPos.duration seconds, when the reversed camera move should
    /// have finished.
    /// </summary>
    public void TurnOfLeftPanel()
    {        
        leftPanel.SetActive(false);
        tweenPos.PlayReverse_FromBeginning();
        tweenRot.PlayReverse_FromBeginning();
        Task.DeferredCall(tweenPos.duration, () =>
        {
            isZoom = false;
        });
        AudioManager.instance.Stop();
    }

    public void AddOne()
    {
        count++;
        // In SitePlanningGame the button appears at the fifth call. In any other scene it waits
        // for the sixth; for example, in EquipmentID the fifth call does nothing.
        if(count == 5)
        {
            if(SceneManager.GetActiveScene().name == "SitePlanningGame")
            {
                continueButton.SetActive(true);
            }
        }
        if(count == 6)
        {
            continueButton.SetActive(true);
        }
    }

    public void ContinueButton_OnClick()
    {
        StartCoroutine(LoadPreviousScene());
    }

    public IEnumerator LoadPreviousScene()
    {
        // Any other scene name loads Training without changing the panel.
        if (SceneManager.GetActiveScene().name == "SitePlanningGame")
        {
            TrainingPanelsController.instance.SetCurrentPanel(2, 2);
        } else if (SceneManager.GetActiveScene().name == "EquipmentID")
        {
            TrainingPanelsController.instance.SetCurrentPanel(3, 2);
        }
        // Waiting zero seconds still suspends the coroutine until a later frame before the load.
        yield return new WaitForSeconds(0);
        SceneManager.LoadScene("Training");
    }

    public void GoBack()
    {
        SceneManager.LoadScene("Training");
        // Both numbers stay 0 unless SetPanelNumber and SetNavigationNumber were called first.
        TrainingPanelsController.instance.SetCurrentPanel(panelNumber, navigationNumber);        
    }

    public void SetPanelNumber(int p)
    {
        panelNumber = p;
    }

    public void SetNavigationNumber(int n)
    {
        navigationNumber = n;
    }
}
