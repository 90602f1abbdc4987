using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }   

    public void LoadScene(string sceneName)
    {
        // sceneName must be a scene included in the build.
        SceneManager.LoadScene(sceneName);
    }
    
    public void CloseGame()
    {
        // Has no effect when running in the editor.
        Application.Quit();
    }

    public void OpenLink(string url)
    {
        Application.OpenURL(url);
    }
}
