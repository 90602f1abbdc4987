using UnityEngine;
using UnityEngine.SceneManagement;

public class SitePlanningController : MonoBehaviour {

    /// <summary>
    /// Panels are indexed by the number passed from UI events and are toggled independently of one
    /// another.
    /// </summary>
    public GameObject[] panels;

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}


    public void TurnOnPanel(int panelNumber) {
        panels[panelNumber].SetActive(true);
    }

    public void TurnOffPanel(int panelNumber) {
        panels[panelNumber].SetActive(false);
    }

    
}
