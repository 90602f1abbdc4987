using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One answer button. It displays an OptionData and, on click, reports its correctness and plays
/// its clip.
/// </summary>
public class OptionButton : MonoBehaviour
{
    public Text optionText;
    public Image optionImage;

    OptionData optionData;

    LiftingGame liftingGame;

    // Start is called before the first frame update
    void Start()
    {
        // HandleClick needs this lookup, so it only works after Start has run and a LiftingGame
        // exists.
        liftingGame = FindObjectOfType<LiftingGame>();
    }

    public void Setup(OptionData data)
    {
        // Uses only inspector fields, so it works even if LiftingGame.Start calls it before this
        // Start.
        optionData = data;
        optionText.text = optionData.optionText;
        optionImage.sprite = optionData.optionImage;
    }

    public void HandleClick()
    {
        liftingGame.OptionButtonClicked(optionData.isCorrect);
        liftingGame.PlayAnimation(optionData.clip);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
