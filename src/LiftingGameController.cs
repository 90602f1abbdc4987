/*
 * Runs the lifting minigame: first a tutorial lift that is always low and uses nails, then a timed
 * round of up to three random lifts. Each lift walks through steps 0 to 2 (stance, lift, turn),
 * each shown as a button pair. A Selected handler records whether the choice was wrong and, after
 * 0.7 s, plays the pose and queues a fatigue cost on fatigueEvent. EndStep applies that cost, then
 * either shows a tutorial warning or moves to the next step. Update runs the clock and ends the
 * game on timeout or when fatigue reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LiftingGameController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static LiftingGameController instance;

    public LiftingButtonController buttonController;
    public GuyController guyController;
    public LiftingScenariosManager scenarioManager;

    public GameObject tutorialInfoPanel;
    public GameObject gameInfoPanel;
    public GameObject wrongStanceWindow;
    /// <summary>
    /// Each saw flag limits its tutorial warning to one showing per scene load. These flags are
    /// only ever set to true.
    /// </summary>
    private bool sawWrongStanceWindow;
    public GameObject wrongLiftWindow;
    private bool sawWrongLiftWindow;
    public GameObject wrongTurnWindow;
    private bool sawWrongTurnWindow;

    public GameObject windowFader;
    public GameObject startGameWindow;
    public GameObject endGameWindow;
    public GameObject timeoutWindow;
    public GameObject fatigueOutWindow;
    public GameObject transitionWindow;
    public GameObject wrongReachWindow;

    /// <summary>
    /// The wrong-choice flags stay set across all steps of one lift, so later EndStep calls still
    /// see them. EndScenario clears all three.
    /// </summary>
    private bool choseWrongStance = false;
    private bool choseWrongLift = false;
    private bool choseWrongTurn = false;

    private bool inTutorialSection = true;
    private bool gameStarted = false;
    private bool gameOver = false;

    /// <summary>
    /// currentStep runs from 0 to maxStep, and any value past maxStep ends the lift. liftsDone
    /// counts finished game lifts against maxLifts.
    /// </summary>
    private int currentStep = 0;
    private int maxStep = 2;
    private int liftsDone = 0;
    private int maxLifts = 3;

    public UnityEvent fatigueEvent;

    /// <summary>
    /// liftRoutine picks one of the four FT_/FA_ costs from a wrong or right stance combined with a
    /// wrong or right lift. turnRoutine picks Twist or Turn. stanceRoutine uses the 2ndLevel pair
    /// on upper lifts. Example: wrong stance, wrong lift and wrong turn give 65 + 35 = 100, which
    /// ends the game at the next Update.
    /// </summary>
    private int fatigueCost_FT_LB = 65;
    private int fatigueCost_FT_LL = 35;
    private int fatigueCost_FA_LB = 35;
    private int fatigueCost_FA_LL = 4;
    private int fatigueCost_Twist = 35;
    private int fatigueCost_Turn = 4;
    private int fatigueCost_2ndLevel_FT = 35;
    private int fatigueCost_2ndLevel_FA = 4;

    public Slider fatigueSlider;
    public FatiguePopup fatiguePopup;

    /// <summary>
    /// Only the fatigueEvent listeners raise this, and nothing here lowers it. Reaching 100 ends
    /// the game.
    /// </summary>
    public int currentFatigue = 0;

    public float totalGameTime;
    public float gameTimeRemaining;
    public GameObject timerObject;
    public Image timerFill;
    /// <summary>
    /// Pauses the clock during transitions without ending the game. Update counts time only when
    /// runTime and gameStarted are both true.
    /// </summary>
    private bool runTime = false;

    public AudioClip timerBuzz;

    public string tutorialInfo_SpeechClip;
    public string gameInfo_SpeechClip;
    public string wrongStance_SpeechClip;
    public string wrongLift_SpeechClip;
    public string wrongTurn_SpeechClip;

    private void Start()
    {
        // The tutorial lift is forced low and with nails, so step 1 is never skipped while the
        // player learns.
        scenarioManager.InitializeScenarios(true, true);
        buttonController.ShowPair(currentStep);
        timerObject.SetActive(false);
        tutorialInfoPanel.SetActive(true);

        AudioManager.instance.PlaySound(tutorialInfo_SpeechClip);

        gameTimeRemaining = totalGameTime;
        fatigueSlider.value = 0;

        instance = this;
    }

    void Update()
    {
        // The fill bar is redrawn from the moment the tutorial ends, even before StartGame starts
        // the clock.
        if (!inTutorialSection)
        {
            timerFill.fillAmount = gameTimeRemaining / totalGameTime;

            if (runTime && gameStarted && !gameOver && gameTimeRemaining > 0)
            {
                gameTimeRemaining -= Time.deltaTime;

                // EndGame sets gameOver, and the rest of this frame is skipped, so the warning sound
                // and the fatigue check do not run after it.
                if(gameTimeRemaining <= 0)
                {
                    EndGame(true);
                    return;
                }

                // The warning sound starts only when it is not already playing, so it is not
                // restarted every frame during the last 15 s.
                if(gameTimeRemaining <= 15 && !(timerObject.GetComponent<AudioSource>().isPlaying))
                {
                    timerObject.GetComponent<AudioSource>().Play();
                }
                // EndGame sets gameOver, so this check cannot fire again on later frames.
                if(currentFatigue >= 100)
                {
                    EndGame(false, true);
                }

                fatigueSlider.value = currentFatigue;
            }
        }
    }

    public void SetNextStep()
    {
        // Example: an upper lift goes 0 → 2, skipping step 1, then → 3. That is past maxStep 2, so
        // the lift ends.
        currentStep++;

        if (currentStep > maxStep)
        {
            StartCoroutine(EndScenario());
        }
        else
        {
            // Upper lifts have no lift-style choice, so step 1 is skipped. Their stance cost comes
            // from the 2ndLevel pair instead.
            if (currentStep == 1 && scenarioManager.current.isUpper)
            {
                currentStep++;
            }

            buttonController.ShowPair(currentStep);
        }
    }

    public void EndStep()
    {
        // Applies the cost queued by the latest selection. Each selection clears the listeners
        // first, so only that choice's cost is queued.
        if(fatigueEvent != null) fatigueEvent.Invoke();

        // In the tutorial, the first unseen warning (checked in stance, lift, turn order) pauses
        // progress, and TutorialWindowClose advances the step afterwards. Example: a wrong stance
        // at step 0 shows its window after step 0. At step 1 its saw flag is already set, so the
        // lift check runs instead.
        if (inTutorialSection)
        {
            if (choseWrongStance && !sawWrongStanceWindow)
            {
                sawWrongStanceWindow = true;
                windowFader.SetActive(true);
                wrongStanceWindow.SetActive(true);

                AudioManager.instance.PlaySound(wrongStance_SpeechClip);
            }
            else if (choseWrongLift && !sawWrongLiftWindow)
            {
                sawWrongLiftWindow = true;
                windowFader.SetActive(true);
                wrongLiftWindow.SetActive(true);

                AudioManager.instance.PlaySound(wrongLift_SpeechClip);
            }
            else if (choseWrongTurn && !sawWrongTurnWindow)
            {
                sawWrongTurnWindow = true;
                windowFader.SetActive(true);
                wrongTurnWindow.SetActive(true);

                AudioManager.instance.PlaySound(wrongTurn_SpeechClip);
            }
            else
            {
                SetNextStep();
            }
        }
        else
        {
            SetNextStep();
        }
    }

    public void TutorialWindowClose()
    {
        windowFader.SetActive(false);
        wrongStanceWindow.SetActive(false);
        wrongLiftWindow.SetActive(false);
        wrongTurnWindow.SetActive(false);

        AudioManager.instance.Stop();

        SetNextStep();
    }

    public void StartGameWindowClose()
    {
        windowFader.SetActive(false);
        startGameWindow.SetActive(false);

        AudioManager.instance.Stop();

        StartGame();
    }

    /// <summary>
    /// Runs after the last step. The 1 s wait holds the lift before the flags reset. If the game
    /// ended during that wait, the gameOver check keeps the lift from being counted.
    /// </summary>
    IEnumerator EndScenario()
    {
        PlayPutDownAnimation();
        yield return new WaitForSeconds(1f);

        guyController.SetIdle();

        choseWrongStance = false;
        choseWrongLift = false;
        choseWrongTurn = false;

        if (inTutorialSection)
        {
            EndTutorial();
        }
        else
        {
            if(!gameOver)
            {
                liftsDone++;

                // Example: the third finished game lift makes liftsDone 3, which meets maxLifts
                // and shows the completion window.
                if (liftsDone >= maxLifts)
                {
                    EndGame(false);
                }
                else
                {
                    currentStep = 0;

                    StartCoroutine(transitionRoutine());
                }
            }
        }
    }

    /// <summary>
    /// Stops the clock for the whole 1 s transition and rolls a new random scenario behind the
    /// fader. The lift restarts at step 0.
    /// </summary>
    IEnumerator transitionRoutine()
    {
        windowFader.SetActive(true);
        transitionWindow.SetActive(true);

        runTime = false;

        yield return new WaitForSeconds(.5f);

        scenarioManager.InitializeScenarios();
        buttonController.ShowPair(currentStep);

        yield return new WaitForSeconds(.5f);

        runTime = true;

        windowFader.SetActive(false);
        transitionWindow.SetActive(false);
    }

    void EndTutorial()
    {
        windowFader.SetActive(true);
        startGameWindow.SetActive(true);

        startGameWindow.GetComponent<PlaySoundClip>().PlaySound();

        // From here on, Update draws the timer, but time does not count down until
        // StartGameWindowClose calls StartGame.
        inTutorialSection = false;
    }

    /// <summary>
    /// This is not an override, and it is reached only through StartGameWindowClose. It rolls a
    /// fully random first scenario and starts the clock.
    /// </summary>
    void StartGame()
    {
        currentStep = 0;

        scenarioManager.InitializeScenarios();
        buttonController.ShowPair(currentStep);

        timerObject.SetActive(true);
        gameStarted = true;
        runTime = true;
        fatigueSlider.gameObject.SetActive(true);

        tutorialInfoPanel.SetActive(false);
        gameInfoPanel.SetActive(true);

        AudioManager.instance.PlaySound(gameInfo_SpeechClip);
    }

    /// <summary>
    /// Stops the clock and the warning sound, plays the buzz, and shows one window: timeout takes
    /// priority over fatigue, and fatigue over normal completion.
    /// </summary>
    void EndGame(bool timeout, bool fatigueOut = false)
    {
        runTime = false;
        gameStarted = false;
        gameOver = true;
        timerObject.GetComponent<AudioSource>().Stop();
        timerObject.GetComponent<AudioSource>().PlayOneShot(timerBuzz);
        windowFader.SetActive(true);
        fatigueSlider.gameObject.SetActive(false);

        if (timeout)
        {
            timeoutWindow.SetActive(true);
            timeoutWindow.GetComponent<PlaySoundClip>().PlaySound();
        }
        else if (fatigueOut)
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

    public void StanceSelected(string stanceType)
    {
        // Only "StaggeredStance" counts as correct; any other string is wrong.
        choseWrongStance = stanceType == "StaggeredStance" ? false : true;
        buttonController.SetButtonsUniteractable();
        // Clears the previous step's queued cost before a new one is added, so EndStep charges
        // only this choice.
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(stanceRoutine(stanceType));
    }

    IEnumerator stanceRoutine(string stanceType)
    {
        // The buttons are locked at once. The 0.7 s delay comes before the pose change and the
        // hiding of the buttons.
        yield return new WaitForSeconds(.7f);
        guyController.SetStance(stanceType);
        buttonController.HideButtons();

        // On lower lifts nothing is queued here, because liftRoutine charges the stance together
        // with the lift.
        if (!inTutorialSection && scenarioManager.current.isUpper)
        {
            if (choseWrongStance)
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
        // Only "Crouch" counts as correct.
        choseWrongLift = liftType == "Crouch" ? false : true;
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(liftRoutine(liftType));
    }

    IEnumerator liftRoutine(string liftType)
    {
        yield return new WaitForSeconds(.7f);
        guyController.SetLift(liftType, true);
        buttonController.HideButtons();

        // No fatigue is queued in the tutorial, so the tutorial lift costs nothing.
        if (!inTutorialSection)
        {
            // The cost combines the stance from step 0 with this lift: wrong/wrong 65, wrong/right
            // 35, right/wrong 35, right/right 4.
            if (choseWrongStance)
            {
                if (choseWrongLift)
                {
                    fatigueEvent.AddListener(() =>
                    {
                        StartCoroutine(fatiguePopup.Show(fatigueCost_FT_LB));
                        currentFatigue += fatigueCost_FT_LB;
                    });
                }
                else
                {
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
                    fatigueEvent.AddListener(() =>
                    {
                        StartCoroutine(fatiguePopup.Show(fatigueCost_FA_LB));
                        currentFatigue += fatigueCost_FA_LB;
                    });
                }
                else
                {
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
        // Only "Turn" counts as correct. A wrong turn costs 35 and a right one costs 4.
        choseWrongTurn = turnType == "Turn" ? false : true;
        buttonController.SetButtonsUniteractable();
        fatigueEvent.RemoveAllListeners();
        StartCoroutine(turnRoutine(turnType));
    }

    IEnumerator turnRoutine(string turnType)
    {
        yield return new WaitForSeconds(.7f);
        guyController.SetTurn(turnType, false);
        buttonController.HideButtons();

        if (!inTutorialSection)
        {
            if (choseWrongTurn)
            {
                fatigueEvent.AddListener(() =>
                {
                    StartCoroutine(fatiguePopup.Show(fatigueCost_Twist));
                    currentFatigue += fatigueCost_Twist;
                });
            }
            else
            {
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
    /// Reloading the scene rebuilds this controller, so every field starts over, including the
    /// tutorial.
    /// </summary>
    public void RetryButton_OnClick()
    {
        AudioManager.instance.Stop();

        SceneManager.LoadScene("LiftingGame");
    }

    public void CloseButton_OnClick()
    {
        AudioManager.instance.Stop();

        SceneManager.LoadScene("Training");
    }
}
