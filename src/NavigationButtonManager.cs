using UnityEngine;
using UnityEngine.UI;

public class NavigationButtonManager : MonoBehaviour
{
    public Sprite transparent;
    public Sprite Red;
    public Image[] buttonImages;
    public int currentlyActiveButtonNumber;

    // Start is called before the first frame update
    void Awake()
    {
        // Runs in Awake so the inspector's starting button is highlighted before the first frame.
        SelectButton(currentlyActiveButtonNumber);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// buttonNumber must index buttonImages. The selected button gets Red and every other button
    /// gets transparent.
    /// </summary>
    public void SelectButton(int buttonNumber)
    {
        //set all plane images to transparent
        foreach (Image image in buttonImages)
        {
            if (image != buttonImages[buttonNumber])
            {
                image.sprite = transparent;
            }
        }

        //show image of plane
        buttonImages[buttonNumber].sprite = Red;
    }
}
