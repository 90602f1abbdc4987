using UnityEngine;
using UnityEngine.SceneManagement;

public class SitePlanningGame : MiniGameBase {
    public string scene;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public override void StartGame() {
        base.StartGame();

        // base.StartGame runs first, then the scene named in the inspector is loaded.
        SceneManager.LoadScene(scene);
    }
}
