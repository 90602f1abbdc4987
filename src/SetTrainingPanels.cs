/*
 * Stores a panel index and a navigation index. GoBack stops the audio, loads the Training scene
 * and hands both indices to the persistent panels controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetTrainingPanels : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    int panelNumber;
    int navigationNumber;

    public void SetPanelNumber(int p) {
        panelNumber = p;
    }

    public void SetNavigationNumber(int n) {
        navigationNumber = n;
    }


    public void GoBack() {
        AudioManager.instance.Stop();
        SceneManager.LoadScene("Training");
        // LoadScene finishes on a later frame, so this write reaches the surviving singleton
        // before the new scene's Start reads it.
        TrainingPanelsController.instance.SetCurrentPanel(panelNumber, navigationNumber);
        
    }
}
