using UnityEngine;
using UnityEngine.SceneManagement;

//This class is used to make buttons transition between scenes 
public class CoachingController : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //change the current scene to the provided scene
    public void GoToScene(string scene)
    {
        // The scene must be in the build; a single-mode load replaces the current scene.
        SceneManager.LoadScene(scene);             
    }
}
