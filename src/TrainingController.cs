/*
 * On scene start, shows the panel and selects the navigation button stored in the persistent
 * panels controller. Turning a panel on hides all the others and plays that panel's sound clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainingController : MonoBehaviour {

    public NavigationButtonManager topPanel;
    // Use this for initialization
    void Start () {
        // Reads the indices that SetTrainingPanels.GoBack stored before the scene load.
        TurnOnPanel(TrainingPanelsController.instance.panelNumber);
        topPanel.SelectButton(TrainingPanelsController.instance.navigationNumber);
    }

    // Update is called once per frame
    void Update () {
		
	}

    public GameObject[] panels;

    public void TurnOnPanel(int panelNumber) {
        // An index outside the panels array throws here, before any panel is hidden.
        GameObject panelToEnable = panels[panelNumber];
        foreach (GameObject p in panels) {
            if (p != panelToEnable) {
                p.SetActive(false);
            }
        }
        panels[panelNumber].SetActive(true);
        panels[panelNumber].GetComponent<PlaySoundClip>().PlaySound();
    }

    public void TurnOffPanel(int panelNumber) {
        panels[panelNumber].SetActive(false);
        // Stopping the audio manager ends the sound the panel started when it was turned on.
        AudioManager.instance.Stop();
    }

    public void GoToScene(string scene) {
        AudioManager.instance.Stop();
        SceneManager.LoadScene(scene);
    }
}
