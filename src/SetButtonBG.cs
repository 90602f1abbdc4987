/*
 * Swaps a button's background between correct, incorrect and normal sprites and plays the matching
 * named sound through the audio manager. Marking a button correct or incorrect also makes it
 * non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetButtonBG : MonoBehaviour {

    Image bgImage;
    Button button;

    public Sprite correctBG;
    public Sprite incorrectBG;
    public Sprite normalBG;
    public string correctSound;
    public string incorrectSound;
    bool init;

    // Use this for initialization
    void Start () {
        Init();
	}

    void Init() {
        init = true;
        bgImage = GetComponent<Image>();
        button = GetComponent<Button>();
    }


    public void SetCorrect() {
        // These setters can run before Start, so each one fetches the Image and Button itself if
        // Init has not run yet.
        if (!init) {
            Init();
        }
        bgImage.sprite = correctBG;
        button.interactable = false;
        AudioManager.instance.PlaySound(correctSound);
    }

    public void SetIncorrect() {
        if (!init) {
            Init();
        }
        bgImage.sprite = incorrectBG;
        button.interactable = false;
        AudioManager.instance.PlaySound(incorrectSound);
    }

    public void ResetState() {
        if (!init) {
            Init();
        }
        // This restores only the sprite; the button stays non-interactable.
        bgImage.sprite = normalBG;
    }
}
