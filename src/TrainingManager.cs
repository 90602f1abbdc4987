/*
 * Scene-wide manager that steps through a list of TrainingSteps. Each step loads its content and
 * plays its intro. OnIntroFinished then starts the step's minigame, and the step's MinigameDone
 * leads into the outro. The next step begins through GoToNextStep or through a menu choice via
 * UpdateCurrentStep.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainingManager : MonoBehaviour
{
    public static TrainingManager instance;

    public TrainingUIManager UIManager;
    public int currentStepIndex = 0;
    public List<TrainingStep> steps;
    public TrainingStep currentStep;

    /// <summary>
    /// A second copy destroys its own object and keeps the first as instance.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        UIManager.InitializeMenu();
        currentStep = steps[currentStepIndex];
        StartTrainingStep();
    }

    public void StartTrainingStep()
    {
        currentStep.InitiliazeStep();
        TrainingXMLManager.instance.LoadItems(currentStep.contentFileName);
        UIManager.StartIntro();
    }

    public void StartOutro()
    {
        UIManager.StartOutro();
    }

    public void OnIntroFinished()
    {
        UIManager.uiWindow.ActivateWindow(-1);
        UIManager.HideNavigationButtons();
        currentStep.StartMinigame();
    }

    public void OnMinigameDone()
    {

    }

    public void GoToNextStep()
    {
        // Stops at the last step; with five steps, index 4 does not advance.
        if(currentStepIndex < steps.Count - 1)
        {
            currentStepIndex++;
            currentStep = steps[currentStepIndex];
            StartTrainingStep();
        }
    }

    public void UpdateCurrentStep(int s)
    {
        currentStepIndex = s;
        currentStep = steps[currentStepIndex];
        StartTrainingStep();
    }
}
