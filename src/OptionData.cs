/*
 * One answer option: its label, its image, whether it is correct, and the animation clip it plays.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class OptionData
{
    public string optionText;
    public bool isCorrect;
    public Sprite optionImage;
    public string clip;
}
