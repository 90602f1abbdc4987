/*
 * One training stage with a name, a content file and an optional minigame. StartMinigame launches
 * the game or, when none is set, goes straight to the outro. MinigameDone, called from
 * MiniGameBase.EndGame, also starts the outro.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainingStep : MonoBehaviour
{
    public string stepName;
    public string contentFileName;

    public MiniGameBase game;

    public UnityEngine.Events.UnityEvent OnIntroDone;
    public UnityEngine.Events.UnityEvent OnOutroDone;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void InitiliazeStep()
    {
        
    }

    public void ExecuteIntroDoneEvents()
    {
        OnIntroDone.Invoke();
    }

    public void ExecuteOutroDoneEvents()
    {
        OnOutroDone.Invoke();
    }

    public void StartMinigame()
    {
        if(game == null)
        {
            TrainingManager.instance.StartOutro();
        }
        else
        {
            game.StartGame();
        }
    }

    public void MinigameDone()
    {
        TrainingManager.instance.StartOutro();
    }
}
