/*
 * Runs a swipe-and-hold exercise. Dragging in the chosen direction scrubs an animation clip and
 * sets a value from 0 to 1. When the value stops changing above the midpoint, a hold timer starts
 * counting in five-second steps. Releasing the mouse, or the timer passing 35 seconds, judges
 * stretch, hold and speed and opens the results panel. Input is ignored until SetActive's delayed
 * call sets gameActive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InteractiveSwipeGameManager : MonoBehaviour 
{
    public enum Direction
    {
        left,right,up,down
    }
    private Vector2 initialPos, currentPos;

    [Range(0f,1f)]
    public float value;

    public Animator animator;

    public string clipName;

    public Text timeText;

    public bool hold;
    public bool stretch;
    public bool speed;
    public bool holdLessThanMinimum;

    public Direction directionToDetect;

    private bool timerStarted;
    private bool stopTimer;

    public bool gameActive;

    public ResultsController resultsController;

    public GameObject arrow;
    public GameObject strain;
    //All are normalized values

    private float xMax = 400;
    /// <summary>
    /// A drag of 400 pixels in the detected direction gives a full value of 1; for example, 300
    /// pixels gives 0.75, inside the default 0.7 to 0.8 range.
    /// </summary>
    private float yMax = 400;

    public float rangeMin = 0.7f;
    public float rangeMax = 0.8f;

    public float timeToReachRange = 1f;
     
    int holdSeconds;
    float timeSincePress;
    float timeTakenToReachRange;

    float tempValue;
    float deltaValue;

    /// <summary>
    /// While the timer is not running, the value is sampled about once per second; a change below
    /// valueDeadzone counts as holding still.
    /// </summary>
    float movementDeadzone = 1f;
    float movementTimer;

    float valueDeadzone = 0.005f;
    float previousValue;

    private bool isButtonClicked;

    public void SetActive()
    {
        // Task.DeferredCall receives a 0.5 delay before setting gameActive, so Update skips input
        // until that call runs.
        Task.DeferredCall(0.5f, () => 
          {
              gameActive = true;
          });
    }

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!gameActive)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Each new press clears the previous attempt; holdSeconds starts at 5, so a release
            // before the timer starts is judged as a five-second hold.
            initialPos = Input.mousePosition;
            timerStarted = false;
            stopTimer = false;

            value = 0;
            holdSeconds = 5;
            timeSincePress = 0;
            timeTakenToReachRange = 0;
            arrow.SetActive(false);
        }
        else if (Input.GetMouseButton(0))
        {
            timeSincePress += Time.deltaTime;

            currentPos = Input.mousePosition;

            float x = currentPos.x - initialPos.x;
            float y = currentPos.y - initialPos.y;

            // Direction.down has no branch, so in that mode value keeps what the press set.
            if (x > 0 && directionToDetect == Direction.right)
            {
                value = x / xMax;
            }
            else if (x < 0 && directionToDetect == Direction.left)
            {
                value = x / xMax;
                value = Mathf.Abs(value);
            }
            else if (y > 0 && directionToDetect == Direction.up)
            {
                value = y / yMax;
            }

            // Clamps value to 0 through 1 so it is a valid normalized time for the clip.
            value = (value > 1) ? 1 : (value < 0) ? 0 : value;

            deltaValue = value - tempValue;

            // The clip is not played forward; it is posed at normalized time value, so the swipe
            // scrubs the animation.
            animator.Play(clipName, -1,value);

            if (!timerStarted)
            {
                movementTimer += Time.deltaTime;
                if (movementTimer >= movementDeadzone)
                {
                    // A change of at least 0.005 since the last sample counts as movement, so the
                    // sample is renewed and the one-second wait starts again.
                    if (Mathf.Abs(value - previousValue) >= valueDeadzone)
                    {
                        movementTimer = 0f;
                        previousValue = value;
                    }
                    else
                    {
                        // A steady value at or below 0.5 does not start the timer, and the check
                        // repeats each frame until the value rises or moves.
                        if (value > 0.5f)
                        {
                            StartTimer();
                        }
                    }
                }
            }

            if (value <= rangeMax && value >= rangeMin)
            {
                if ((value > rangeMax) || (value < rangeMin))
                {
                    hold = false;
                    stretch = false;
                    speed = false;
                    ShowResult();
                }
                else
                {
                    // Records when the value entered the range; with timeToReachRange of 1,
                    // entering after 0.6 seconds sets speed false, and after 1.2 seconds sets it
                    // true.
                    timeTakenToReachRange = timeSincePress;
                    speed = (timeTakenToReachRange < timeToReachRange) ? false : true; 
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            stopTimer = true;

            // A click registered through OnButtonClick stops the release from producing a result.
            if (!isButtonClicked)
            {
                ShowResult();
            }

            strain.SetActive(false);
        }

        tempValue = deltaValue;
	}

    public void OnButtonClick()
    {
        isButtonClicked = true;
    }

    void ShowResult()
    {
        animator.SetTrigger("Idle");

        if (value <= rangeMax && value >= rangeMin)
        {
            stretch = true;
        }

        // holdSeconds rises in steps of five, so a release while "15", "20", "25" or "30 Seconds"
        // is showing sets hold, and "5" or "10" sets holdLessThanMinimum.
        if (holdSeconds >= 15 && holdSeconds < 35)
        {
            hold = true;
        }
        else if (holdSeconds < 15)
        {
            holdLessThanMinimum = true;
        }
        else if (holdSeconds > 30)
        {
            holdLessThanMinimum = false;
        }

        // The panel is activated before its ShowResult is called.
        resultsController.gameObject.SetActive(true);
        resultsController.ShowResult();
        
    }

	void StartTimer()
    {
        StartCoroutine(ShowTimer());
        // The flag stops Update from starting a second timer during the same press.
        timerStarted = true;

    }

    IEnumerator ShowTimer()
    {
        TweenAlpha timeTween = timeText.GetComponent<TweenAlpha>();

        // The strain indicator appears only if the value is already past rangeMax when the hold
        // starts, and release hides it.
        if (value > rangeMax)
        {
            strain.SetActive(true);
        }

        holdSeconds = 5;
        // Each count from 5 to 35 fades in, is shown for one second and then fades out; after 35,
        // holdSeconds becomes 40 and the loop ends.
        while (holdSeconds <= 35)
        {
            timeText.text = holdSeconds.ToString() + " Seconds";
            timeTween.PlayForward_FromBeginning();

            yield return new WaitForSeconds(1);

            timeTween.PlayReverse_FromBeginning();

            // Release sets stopTimer; the coroutine then stops without a second result and leaves
            // holdSeconds at the last count shown.
            if (stopTimer)
            {
                // The release shows the result.
                yield break;
            }

            holdSeconds = holdSeconds + 5;

        }

        // Reached only when the hold outlasts the 35-second display without a release.
        ShowResult();
    }

}
