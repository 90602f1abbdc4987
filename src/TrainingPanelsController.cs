/*
 * A singleton kept across scene loads that remembers which training panel and navigation button
 * the Training scene should show.
 */
using UnityEngine;

public class TrainingPanelsController : MonoBehaviour {

    public static TrainingPanelsController instance;
    public TrainingController trainingController;
    public NavigationButtonManager topPanel;

    public  int panelNumber;
    public int navigationNumber;
    void Awake () {
        // A second copy that arrives with a reloaded scene destroys itself, so the first copy and
        // the indices it holds survive.
        if (instance != null) {
            Destroy(gameObject);
            return;
        }
        instance = this;

        // Keeping the object across loads is what lets GoBack's indices reach the Training scene.
        DontDestroyOnLoad(gameObject);
    }



    // Use this for initialization
    void Start () {
        SetCurrentPanel(panelNumber, navigationNumber);
    }


    // Update is called once per frame
    void Update () {
		
	}


    public void SetCurrentPanel(int panelNo, int navigationButtonNo) {
        panelNumber = panelNo;
        navigationNumber = navigationButtonNo;
    }
}
