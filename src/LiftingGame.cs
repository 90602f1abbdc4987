/*
 * Fills two option buttons from optionData and handles their clicks by logging whether the choice
 * was correct and playing its clip on the animator. Start shows entries 0 and 1.
 */
using UnityEngine;

public class LiftingGame : MiniGameBase
{
    public OptionData[] optionData;
    public OptionButton optionA;
    public OptionButton optionB;

    public Animator ethan;

    // Start is called before the first frame update
    void Start()
    {
        SetupOptionButtonPair(0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// a and b must be valid indexes into optionData.
    /// </summary>
    public void SetupOptionButtonPair(int a, int b)
    {
        optionA.Setup(optionData[a]);
        optionB.Setup(optionData[b]);
    }

    public void OptionButtonClicked(bool isCorrect)
    {
        if (isCorrect)
        {
            Debug.Log("Correct");
        }
        else
        {
            Debug.Log("In correct");
        }
    }

    public void PlayAnimation(string clip)
    {
        ethan.Play(clip);
    }

}
