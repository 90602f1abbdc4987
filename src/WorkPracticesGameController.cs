/*
 * Runs a lifting-practice round: one tutorial scenario, then a timed game of up to three
 * scenarios. Each choice handler (level, reach, grip, stance, lift, turn) records whether the
 * choice was wrong, locks the buttons, clears fatigueEvent and starts a coroutine that animates
 * the worker and, outside the tutorial, queues one fatigue charge on fatigueEvent. EndStep fires
 * that queued charge; in the tutorial it may stop on a wrong-choice window first, and otherwise
 * SetNextStep advances currentStep, skipping steps for a wrong level, the nail crate or a wrong
 * grip. Past maxStep, EndScenario resets and moves on, and Update ticks the timer and ends the
 * game on timeout or fatigue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;





public class WorkPracticesGameController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; WorkPracticesScenariosController.SetCurrentObject reaches LevelSelected
    /// through it.
    /// </summary>
    public static WorkPracticesGameController instance;

    public WorkPracticesButtonController buttonController;
    public GuyController guyController;
    public WorkPracticesScenariosController scenarioManager;
    public GameObject tutorialInfoPanel;
    public GameObject gameInfoPanel;
    public GameObject wrongStanceWindow;
    /// <summary>
    /// Each saw flag lets its wrong-choice window show at most once per scene load, as nothing
    /// resets these flags.
    /// </summary>
    private bool sawWrongStanceWindow = false;
    public GameObject wrongLiftWindow;
    private bool sawWrongLiftWindow = false;
    public GameObject wrongTurnWindow;
    private bool sawWrongTurneWindow = false;
    public GameObject wrongReachWindow;
    private bool sawWrongReachWindow = false;
    public GameObject wrongGripWindow;
    private bool sawWrongGripWindow = false;
    public GameObject wrongLevelWindow;
    private bool sawWrongLevelWindow = false;
    public GameObject windowFader;
    public GameObject startGameWindow;
    public GameObject endGameWindow;
    public GameObject timeoutWindow;
    public GameObject fatigueOutWindow;
    public GameObject qualityOutWindow;
    public GameObject transitionWindow;

    /// <summary>
    /// True until EndScenario finishes the first scenario; while it is set, no fatigue is queued
    /// and Update leaves the timer alone.
    /// </summary>
    private bool inTutorialSection = true;
    /// <summary>
    /// Wrong-choice flags for the current scenario, all cleared by EndScenario. Later steps read
    /// earlier ones (the lift cost reads choseWrongStance, the lift pose and SetNextStep read
    /// choseWrongLevel, SetNextStep reads choseWrongGrip), so they must be set before those steps
    /// run.
    /// </summary>
    private bool choseWrongStance = false;
    private bool choseWrongLift = false;
    private bool choseWrongTurn = false;
    private bool gameStarted = false;
    private bool gameOver = false;
    private bool choseWrongLevel = false;
    private bool choseWrongReach = false;
    private bool choseWrongGrip = false;
    /// <summary>
    /// Index of the current choice step, 0 to maxStep; it goes past maxStep only to end a scenario,
    /// and StartGame and the transition set it back to 0.
    /// </summary>
    private int currentStep = 0;
    private int maxStep = 5;
    /// <summary>
    /// Finished game scenarios; the tutorial scenario is not counted, and reaching maxLifts ends
    /// the game normally.
    /// </summary>
    private int liftsDone = 0;
    private int maxLifts = 3;
    // fatigue
    public UnityEvent fatigueEvent;
    public Slider fatigueSlider;
    public FatiguePopup fatiguePopup;
    /// <summary>
    /// Fatigue points added to currentFatigue per step. liftRoutine uses FT for a wrong stance and
    /// FA for a right one, LB for a wrong lift and LL for a right one. For example, a wrong stance
    /// then a wrong lift charges 35 at the stance step and 65 at the lift step, 100 in all, which
    /// alone ends the game.
    /// </summary>
    private int fatigueCost_FT_LB = 65;
    private int fatigueCost_FT_LL = 35;
    private int fatigueCost_FA_LB = 35;
    private int fatigueCost_FA_LL = 4;
    private int fatigueCost_Twist = 35;
    private int fatigueCost_Turn = 4;
    private int fatigueCost_2ndLevel_FT = 35;
    private int fatigueCost_2ndLevel_FA = 4;
    private int fatigueCost_Reach_Back = 45;
    private int fatigueCost_Reach_Middle = 35;
    private int fatigueCost_Walk = 4;
    private int fatigueCost_Bridge = 4;
    private int fatigueCost_OneHanded = 35;
    /// <summary>
    /// Raised only by the queued fatigue listeners; Update copies it to the slider and ends the
    /// game once it reaches 100.
    /// </summary>
    public int currentFatigue = 0;

    // quality
    public Slider qualitySlider;
    public FatiguePopup qualityPopup;
    /// <summary>
    /// Copied to qualitySlider on each running frame; starts at 100, matching the slider value set
    /// in Start.
    /// </summary>
    private int currentQuality = 100;
    private int qualityCost_LowerLevel = -50;
    private int qualityCost_OneHanded = -1000;

    // game timer
    public float totalGameTime;
    /// <summary>
    /// Seconds left, reset to totalGameTime in Start; totalGameTime must be above zero because
    /// Update divides by it for the timer fill.
    /// </summary>
    public float gameTimeRemaining;
    public GameObject timerObject;
    public Image timerFill;
    /// <summary>
    /// Cleared during transitions and at game end, so the clock pauses while a new scenario is set
    /// up.
    /// </summary>
    private bool runTime = false;
    public AudioClip timerBuzz;

    // methods

    private void Start()
    {
        // The tutorial round is forced to the middle pallet with the cinderblock.
        scenarioManager.InitializeScenarios(true, true);
        timerObject.SetActive(false);
        tutorialInfoPanel.SetActive(true);
        gameTimeRemaining = totalGameTime;
        fatigueSlider.value = 0;
        qualitySlider.value = 100;
        instance = this;

        // Stops whatever the shared AudioManager is playing before the tutorial panel's own clip
        // starts.
        AudioManager.instance.Stop();
        tutorialInfoPanel.GetComponent<PlaySoundClip>().PlaySound();
    }

    private void Update()
    {
        // The fill is refreshed as soon as the tutorial is over, including while the start window
        // waits, but time drains only once the game has started and runTime is set.
        if(!inTutorialSection)
        {
            // For example, 30 seconds left of 120 gives a fill of 0.25.
            timerFill.fillAmount = gameTimeRemaining / totalGameTime;

            if (runTime && gameStarted && !gameOver)
            {
                // decrease timer
                if (gameTimeRemaining > 0)
                {
                    gameTimeRemaining -= Time.deltaTime;
                    if(gameTimeRemaining <=0)
                    {
                        // end game
                        EndGame(true);
                        // Returning skips the fatigue check and the slider updates on the frame
                        // that time runs out.
                        return;
                    }
                    // From 15 seconds left, the timer's AudioSource is started, and started again
                    // whenever it stops, until EndGame stops it.
                    if(gameTimeRemaining <= 15 && !timerObject.GetComponent<AudioSource>().isPlaying)
                    {
                        timerObject.GetComponent<AudioSource>().Play();
                    }
                    // EndGame sets gameOver, so this check fires only once; the sliders are still
                    // updated for this frame.
                    if(currentFatigue >= 100)
                    {
                        // end game
                        EndGame(false, true);
                    }
                    // update slider
                    fatigueSlider.value = currentFatigue;
                    qualitySlider.value = currentQuality;
                }
            }
        }
    }

    /// <summary>
    /// Advances to the next choice step and has the button controller show its pair of options; the
    /// second argument is true only on step 1 of a back-pallet scenario.
    /// </summary>
    public void SetNextStep()
    {
        currentStep++;
        // Past maxStep the scenario is over: no buttons are shown and EndScenario takes over.
        if(currentStep > maxStep)
        {
            StartCoroutine(EndScenario());
        }
        else
        {
            // Trace: after a wrong level, a cinderblock goes 0 to 1 to 2, and a nail crate goes to
            // 3.
            if(currentStep == 1 && choseWrongLevel)
            {
                // bypass lifting for choosing lower level
                if(scenarioManager.current.isNails)
                {
                    // if wooden crate, skip lift and stance
                    currentStep = 3;
                }
                else
                {
                    // if cinderblock, skip lift
                    currentStep = 2;
                }
                
            }
            // Step 2 is only kept for the cinderblock; a nail crate arriving here from step 1
            // moves on to 3.
            if(currentStep == 2)
            {
                if(scenarioManager.current.isNails)
                {
                    // if wooden crate, skip lift and stance
                    currentStep = 3;
                }
                else
                {
                    // if cinderblock, stay on this step
                    currentStep = 2;
                }
            }

            // A wrong grip on the cinderblock jumps from 3 straight to maxStep, so the next
            // advance ends the scenario.
            if (choseWrongGrip && !scenarioManager.current.isNails && currentStep == 3)
                currentStep = maxStep;

            buttonController.ShowPair(currentStep, (currentStep == 1 && scenarioManager.current.isBack));
        }

        
    }

    /// <summary>
    /// Finishes a step. Invoking fatigueEvent charges whatever the latest choice routine queued; an
    /// empty event charges nothing, as on the level step and throughout the tutorial. In the
    /// tutorial, the first unseen window for a wrong choice, checked in stance, lift, turn, level,
    /// reach, grip order, holds progress until TutorialWindowClose calls SetNextStep.
    /// </summary>
    public void EndStep()
    {
        if (fatigueEvent != null)
            fatigueEvent.Invoke();

        // play tutorial pop ups
        if (inTutorialSection)
        {
            if (choseWrongStance && !sawWrongStanceWindow)
            {
                sawWrongStanceWindow = true;
                windowFader.SetActive(true);
                wrongStanceWindow.SetActive(true);
                wrongStanceWindow.GetComponent<PlaySoundClip>().PlaySound();
            }
            else if (choseWrongLift && !sawWrongLiftWindow)
            {
                sawWrongLiftWindow = true;
                windowFader.SetActive(true);
                wrongLiftWindow.SetActive(true);
                wrongLiftWindow.GetComponent<PlaySoundClip>().PlaySound();
            }
            else if (choseWrongTurn && !sawWrongTurneWindow)
            {
                sawWrongTurneWindow = true;
                windowFader.SetActive(true);
                wrongTurnWindow.SetActive(true);
                wrongTurnWindow.GetComponent<PlaySoundClip>().PlaySound();
            }
            else if (choseWrongLevel && !sawWrongLevelWindow)
            {
                sawWrongLevelWindow = true;
                windowFader.SetActive(true);
                wrongLevelWindow.SetActive(true);
                wrongLevelWindow.GetComponent<PlaySoundClip>().PlaySound();
            }
            else if (choseWrongReach && !sawWrongReachWindow)
            {
                sawWrongReachWindow = true;
                windowFader.SetActive(true);
                wrongReachWindow.SetActive(true);
                wrongReachWindow.GetComponent<PlaySoundClip>().PlaySound();
            }
            else if (choseWrongGrip && !sawWrongGripWindow)
            {
                sawWrongGripWindow = true;
                windowFader.SetActive(true);
                wrongGripWindow.SetActive(true);
                wrongGripWindow.GetComponent<PlaySoundClip>().PlaySound();
            }
            else
                SetNextStep();          // proceed as usual
        }
        else
            SetNextStep();              // proceed as usual
        
    }

    /// <summary>
    /// Hides every wrong-choice window, whichever one was open, then continues the step flow that
    /// EndStep held back.
    /// </summary>
    public void TutorialWindowClose()
    {
        windowFader.SetActive(false);
        wrongStanceWindow.SetActive(false);      
        wrongLiftWindow.SetActive(false);         
        wrongTurnWindow.SetActive(false);              
        wrongReachWindow.SetActive(false);             
        wrongGripWindow.SetActive(false);      
        wrongLevelWindow.SetActive(false);
        AudioManager.instance.Stop();

        SetNextStep();
    }

    /// <summary>
    /// Handler for the start window that EndTutorial opens; it begins the timed game.
    /// </summary>
    public void StartGameWindowClose()
    {
        windowFader.SetActive(false);
        startGameWindow.SetActive(false);
        AudioManager.instance.Stop();

        StartGame();
    }

    /// <summary>
    /// Runs after the last step. It waits one second, resets the worker and all wrong-choice flags,
    /// then either ends the tutorial, counts a finished game scenario, or does nothing more if the
    /// game has already ended.
    /// </summary>
    IEnumerator EndScenario()
    {
        PlayPutDownAnimation();
        yield return new WaitForSeconds(1f);
        // reset guy and selection process
        guyController.ResetGuy();
        guyController.SetIdle();
        choseWrongStance = false;
        choseWrongLift = false;
        choseWrongTurn = false;
        choseWrongLevel = false;
        choseWrongReach = false;
        choseWrongGrip = false;
        if (inTutorialSection)
        {
            // tutorial was running
            EndTutorial();
        }
        else if (!gameOver)
        {
            // game is in progress
            liftsDone++;
            // With maxLifts at 3, the third finished scenario ends the game normally; the first
            // two lead to a transition.
            if(liftsDone >= maxLifts)
            {
                EndGame(false);
            }
            else
            {
                // transition to next object/scenario
                currentStep = 0;
                StartCoroutine(transitionRoutine());
            }
        }
        
    }

    /// <summary>
    /// Covers the change of scenario: the clock stops, the new scenario is drawn halfway through a
    /// one-second window, and the clock resumes.
    /// </summary>
    IEnumerator transitionRoutine()
    {
        windowFader.SetActive(true);
        transitionWindow.SetActive(true);
        runTime = false;
        yield return new WaitForSeconds(0.5f);
        scenarioManager.InitializeScenarios(false, false);
        yield return new WaitForSeconds(0.5f);
        runTime = true;
        windowFader.SetActive(false);
        transitionWindow.SetActive(false);
    }

    /// <summary>
    /// Leaves currentStep past maxStep; StartGame sets it back to 0 when the player closes the
    /// start window.
    /// </summary>
    void EndTutorial()
    {
        windowFader.SetActive(true);
        startGameWindow.SetActive(true);
        startGameWindow.GetComponent<PlaySoundClip>().PlaySound();

        inTutorialSection = false;
    }

    /// <summary>
    /// Draws the first game scenario with neither pallet nor object forced, replacing the
    /// tutorial's scenario, and starts the clock.
    /// </summary>
    void StartGame()
    {
        currentStep = 0;
        scenarioManager.InitializeScenarios(false, false);
        timerObject.SetActive(true);
        gameStarted = true;
        runTime = true;
        fatigueSlider.gameObject.SetActive(true);
        tutorialInfoPanel.SetActive(false);
        gameInfoPanel.SetActive(true);
        gameInfoPanel.GetComponent<PlaySoundClip>().PlaySound();
    }

    /// <summary>
    /// Timeout takes precedence over fatigue for the window shown; any other end, including the
    /// normal finish after maxLifts, shows endGameWindow. gameOver stops Update's timer and
    /// EndScenario's scenario counting.
    /// </summary>
    void EndGame(bool timeout, bool fatigueOut = false, bool qualityOut = false)
    {
        runTime = false;
        // transition back to main menu
        gameStarted = false;
        gameOver = true;
        timerObject.GetComponent<AudioSource>().Stop();
        timerObject.GetComponent<AudioSource>().PlayOneShot(timerBuzz);
        windowFader.SetActive(true);
        fatigueSlider.gameObject.SetActive(false);
        if(timeout)
        {
            timeoutWindow.SetActive(true);
            timeoutWindow.GetComponent<PlaySoundClip>().PlaySound();
        }
        else if(fatigueOut)
        {
            fatigueOutWindow.SetActive(true);
            fatigueOutWindow.GetComponent<PlaySoundClip>().PlaySound();
        }
        else
        {
            endGameWindow.SetActive(true);
            endGameWindow.GetComponent<PlaySoundClip>().PlaySound();
        }
    }

    /// <summary>
    /// Entry point for picking an object, where only "Upper" counts as right. Every selectable
    /// object is disabled so a second pick cannot start another routine, and the listeners are
    /// cleared so this step's EndStep charges nothing.
    /// </summary>
    public void LevelSelected(string level)
    {
        scenarioManager.DisableSelectableObjects();
        choseWrongLevel = level != "Upper";
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(levelSelectRoutine(level));
    }

    IEnumerator levelSelectRoutine(string level)
    {
        // Waits for the worker to reach the chosen object's position, then ends the step itself
        // rather than waiting for another caller.
        yield return StartCoroutine(guyController.SetPos(scenarioManager.currentObject.guyZPos));
        yield return new WaitForSeconds(0.1f);
        buttonController.HideButtons();
        EndStep();
    }

    public void ReachSelected(string reachType)
    {
        // Any reach other than "Bridge" is wrong. A wrong reach costs more on the back pallet.
        choseWrongReach = reachType != "Bridge";
        // Buttons are locked and old listeners dropped before the delay, so an earlier step's cost
        // cannot be charged again by this step's EndStep.
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(reachRoutine(reachType));
    }

    IEnumerator reachRoutine(string reachType)
    {
        yield return new WaitForSeconds(0.7f);
        buttonController.HideButtons();
        // The cost is queued first: the walk to a back pallet ends in EndStep, which charges it.
        if (!inTutorialSection)
        {
            // adjust fatigue
            if (choseWrongReach)
            {
                // A wrong reach costs 45 on the back pallet and 35 on the middle one, and the
                // Bridge reach costs 4; the amount is read into a local here, so the lambda keeps
                // this value.
                int reachCost = scenarioManager.current.isBack ? fatigueCost_Reach_Back : fatigueCost_Reach_Middle;
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(reachCost));
                    currentFatigue += reachCost;
                });
            }
            else
            {
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_Bridge));
                    currentFatigue += fatigueCost_Bridge;
                });
            }
        }
        // "Reach" plays a pull pose chosen by pallet; any other value walks to a back pallet, or
        // on the middle pallet plays the Bridge pull. The 1.35 second wait lets the pull play
        // before the object is moved.
        if (reachType == "Reach")
        {
            if (scenarioManager.current.isBack)
            {
                guyController.SetReach("Reach_Pull_Back");
            }
            else
            {
                guyController.SetReach("Reach_Pull_Mid");
            }
            // pull cinderblock towards
            yield return new WaitForSeconds(1.35f);
            // Needs currentObject, which SetCurrentObject sets during the level step.
            scenarioManager.MoveCurrentObject();
        }
        else if (scenarioManager.current.isBack)
        {
            // walk to pallet in the back
            yield return StartCoroutine(guyController.walkToBack(scenarioManager.currentObject.zPos));
        }
        else
        {
            guyController.SetReach("Bridge_Pull_Mid");
            // pull cinderblock towards
            yield return new WaitForSeconds(1.35f);
            scenarioManager.MoveCurrentObject();
        }
    }

    public void GripSelected(string gripType)
    {

        // Only "TwoHanded" counts as right; SetNextStep later reads choseWrongGrip to cut a
        // cinderblock scenario short.
        choseWrongGrip = gripType != "TwoHanded";
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(gripRoutine(gripType));
    }

    IEnumerator gripRoutine(string gripType)
    {
        yield return new WaitForSeconds(0.7f);
        buttonController.HideButtons();
        // Only "OneHanded" plays a grip pose and queues its 35-point cost. Any other value
        // advances at once without EndStep, so no fatigue is charged and no tutorial window
        // appears for this step.
        if (gripType == "OneHanded")
        {
            // grip one handed
            guyController.SetGrip("Cinderblock_OneHanded");
            if(!inTutorialSection)
            {
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_OneHanded));
                    currentFatigue += fatigueCost_OneHanded;
                });
            }
        }
        else
        {
            // was two handed, so no change
            SetNextStep();
        }
    }

    public void StanceSelected(string stanceType)
    {
        // set wrong stance
        choseWrongStance = stanceType != "StaggeredStance";
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(stanceRoutine(stanceType));
    }

    IEnumerator stanceRoutine(string stanceType)
    {
        yield return new WaitForSeconds(0.7f);
        guyController.SetStance(stanceType); 
        buttonController.HideButtons();      

        if(!inTutorialSection)
        {
            // calculate fatigue
            if(choseWrongStance)
            {
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_2ndLevel_FT));
                    currentFatigue += fatigueCost_2ndLevel_FT;
                });
            }
            else
            {
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_2ndLevel_FA));
                    currentFatigue += fatigueCost_2ndLevel_FA;
                });
            }
                
        }
        
    }

    public void LiftSelected(string liftType)
    {

        // set wrong lift
        choseWrongLift = liftType != "Crouch";

        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(liftRoutine(liftType));
        
    }

    IEnumerator liftRoutine(string liftType)
    {
        yield return new WaitForSeconds(0.7f);
        // The second argument is true unless a wrong level was picked.
        guyController.SetLift(liftType, !choseWrongLevel);
        
        buttonController.HideButtons();
        

        if (!inTutorialSection)
        {
            // The charge depends on this choice and on the stance flag from earlier in the
            // scenario: 65 for both wrong, 35 when just one is wrong, 4 for both right. If no
            // stance was chosen this scenario, the flag is still false from the last reset, which
            // gives the right-stance costs.
            if (choseWrongStance)
            {
                if (choseWrongLift)
                {
                    // FT-LB
                    // calculate fatigue
                    fatigueEvent.AddListener(() =>
                    {
                        StartCoroutine(fatiguePopup.Show(fatigueCost_FT_LB));
                        currentFatigue += fatigueCost_FT_LB;
                    });
                }
                else
                {
                    // FT-LL
                    // calculate fatigue
                    fatigueEvent.AddListener(() =>
                    {
                        StartCoroutine(fatiguePopup.Show(fatigueCost_FT_LL));
                        currentFatigue += fatigueCost_FT_LL;
                    });
                }
            }
            else
            {
                if (choseWrongLift)
                {
                    // FA-LB
                    // calculate fatigue
                    fatigueEvent.AddListener(() =>
                    {
                        StartCoroutine(fatiguePopup.Show(fatigueCost_FA_LB));
                        currentFatigue += fatigueCost_FA_LB;
                    });
                }
                else
                {
                    // FA-LL
                    // calculate fatigue
                    fatigueEvent.AddListener(() =>
                    {
                        StartCoroutine(fatiguePopup.Show(fatigueCost_FA_LL));
                        currentFatigue += fatigueCost_FA_LL;
                    });
                }
            }
        }

        
    }

    public void TurnSelected(string turnType)
    {
        // set wrong Turn
        choseWrongTurn = turnType != "Turn";
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(turnRoutine(turnType));

    }

    IEnumerator turnRoutine(string turnType)
    {
        yield return new WaitForSeconds(0.7f);
        // The second argument is true for the cinderblock and false for the nail crate.
        guyController.SetTurn(turnType, !scenarioManager.current.isNails);        
        buttonController.HideButtons();      

        if (!inTutorialSection)
        {
            // A twist queues 35 and a turn 4.
            if (choseWrongTurn)
            {
                // twist
                // calculate fatigue
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_Twist));
                    currentFatigue += fatigueCost_Twist;
                });
            }
            else
            {
                // turn and step
                // calculate fatigue
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_Turn));
                    currentFatigue += fatigueCost_Turn;
                });
            }
        }
    }

    public void PlayPutDownAnimation()
    {

    }

    /// <summary>
    /// Scenes are loaded by name, so "WorkPractices" and "Training" must be in the build's scene
    /// list; the shared audio is stopped first.
    /// </summary>
    public void RetryButton_OnClick()
    {
        AudioManager.instance.Stop();
        SceneManager.LoadScene("WorkPractices");
    }

    public void CloseButton_OnClick()
    {
        AudioManager.instance.Stop();
        SceneManager.LoadScene("Training");
    }
}
