using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartupManager : MonoBehaviour {
    /// <summary>
    /// Polls once per frame until localization reports ready and only then loads MainMenu. There is
    /// no timeout.
    /// </summary>
    IEnumerator Start() {
        while (!LocalizationManager.instance.GetIsReady())
            yield return null; //if not ready then we skip one frame
        SceneManager.LoadScene("MainMenu"); //by the time this part of the code is reached then LocalizationManager is ready to go
    }

    // Update is called once per frame
    void Update() {

    }
}
