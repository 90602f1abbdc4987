using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action once some seconds of game time have passed. The runner lives on its own object,
/// kept across scene loads.
/// </summary>
public class Task : MonoBehaviour
{
    private static Task runner;

    public static void DeferredCall(float seconds, System.Action action)
    {
        if (runner == null)
        {
            runner = new GameObject("Task").AddComponent<Task>();
            DontDestroyOnLoad(runner.gameObject);
        }
        runner.StartCoroutine(Call(seconds, action));
    }

    static IEnumerator Call(float seconds, System.Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
