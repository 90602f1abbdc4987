/*
 * Base for minigames. Start hides the object. StartGame shows it and records the manager's current
 * step. EndGame tells that step it is done, then hides the object again.
 */
using UnityEngine;

public class MiniGameBase : MonoBehaviour
{
    public TrainingStep step;

    void Start()
    {
        gameObject.SetActive(false);
    }

    public virtual void StartGame()
    {
        step = TrainingManager.instance.currentStep;
        gameObject.SetActive(true);
    }

    public virtual void EndGame()
    {
        step.MinigameDone();
        gameObject.SetActive(false);
    }

    public virtual void FailGame()
    {
    }

    public virtual void PassGame()
    {
    }
}
