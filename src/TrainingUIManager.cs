/*
 * Pages through the intro or outro list of the loaded XML content with previous and next buttons,
 * showing each entry in the matching window layout. currentList holds 'i' or 'o' and decides which
 * index moves. Next on the last intro entry calls the training manager's intro-finished step; on
 * the last outro entry it calls the next step. StartIntro or StartOutro must run before paging,
 * and the XML manager must already have loaded its lists and counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainingUIManager : MonoBehaviour {
    public GameObject previousButton;
    public GameObject nextButton;
    public char currentList = 'i';
    public int currentIntroIndex;
    public int currentOutroIndex;
    public UIWindow uiWindow;
    public TrainingMenuController menuController;

    /// <summary>
    /// Both buttons stay hidden until StartIntro or StartOutro shows them.
    /// </summary>
    void Start() {
        HideNavigationButtons();
    }

    public void InitializeMenu() {
        menuController.CreateMenuOfSteps();
    }


    public void ShowNavigationButtons() {
        previousButton.SetActive(true);
        nextButton.SetActive(true);
    }

    public void HideNavigationButtons() {
        previousButton.SetActive(false);
        nextButton.SetActive(false);
    }

    public void On_Next_Button_Click() {
        // Next on the last entry hands off instead of advancing. For example, with five intro
        // entries, next at index 4 finishes the intro.
        if (currentList == 'i' && currentIntroIndex == TrainingXMLManager.instance.introlistCount - 1) {
            Debug.Log("Intro Done");
            TrainingManager.instance.OnIntroFinished();
            return;
        } else if (currentList == 'o' && currentOutroIndex == TrainingXMLManager.instance.outrolistCount - 1) {
            // load next activity
            Debug.Log("Outro Done");
            TrainingManager.instance.GoToNextStep();
            return;
        } else {
            if (currentList == 'i') {
                currentIntroIndex++;
            } else if (currentList == 'o') {
                currentOutroIndex++;
            }
            ShowWindow();
        }
    }

    public void StartIntro() {
        menuController.ActivateToggle(TrainingManager.instance.currentStepIndex);
        currentList = 'i';
        currentIntroIndex = 0;
        ShowWindow();
        ShowNavigationButtons();
        // At index 0 this hides the previous button, which ShowWindow's own check has already
        // done.
        CheckListBounds();
    }


    public void StartOutro() {
        currentList = 'o';
        currentOutroIndex = 0;
        ShowWindow();
        ShowNavigationButtons();
        CheckListBounds();
    }

    public void On_Previous_Button_Click() {
        // This hand-off needs the outro index to equal the list count, one past the last entry.
        if (currentList == 'o' && currentOutroIndex == TrainingXMLManager.instance.outrolistCount) {
            TrainingManager.instance.GoToNextStep();
            return;
        } else {
            if (currentList == 'i') {
                // Previous is hidden at index 0, which keeps the buttons from moving the index
                // below zero.
                currentIntroIndex--;
            } else if (currentList == 'o') {
                currentOutroIndex--;
            }
            ShowWindow();
        }
    }

    public void ShowWindow() {
        ContentDatabase content = TrainingXMLManager.instance.contentDB;
        ContentEntry current;
        // Any value other than 'i' reads from the outro list.
        if (currentList == 'i') {
            current = content.introList[currentIntroIndex];
        } else {
            current = content.outroList[currentOutroIndex];
        }

        // A content type outside these three leaves the current window unchanged but still updates
        // the buttons.
        if (current.typeOfContent == TypeOfContent.TextOnly) {
            uiWindow.ShowWindow(current.title, current.body1);
        } else if (current.typeOfContent == TypeOfContent.SingleImageText) {
            uiWindow.ShowWindow(current.title, current.body1, current.imagePath1);
        } else if (current.typeOfContent == TypeOfContent.DoubleImageText) {
            uiWindow.ShowWindow(current.title, current.body1, current.imagePath1, current.body2, current.imagePath2);
        }
        CheckListBounds();
    }

    void CheckListBounds() {
        if (currentList == 'i') {
            // Only previous is ever hidden here; next stays visible, because next on the last
            // entry hands off instead.
            if (currentIntroIndex == 0) {
                previousButton.SetActive(false);
            } else {
                previousButton.SetActive(true);
                nextButton.SetActive(true);
            }
        } else if (currentList == 'o') {
            if (currentOutroIndex == 0) {
                previousButton.SetActive(false);
            } else {
                previousButton.SetActive(true);
                nextButton.SetActive(true);
            }
        }
    }
}
