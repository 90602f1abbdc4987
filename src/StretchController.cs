using UnityEngine;
using UnityEngine.SceneManagement;

public class StretchController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The scene must be listed in the build settings to load by name.
    /// </summary>
    public void GoToScene(string scene) {
        SceneManager.LoadScene(scene);
    }
}
