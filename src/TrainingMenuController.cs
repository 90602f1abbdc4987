/*
 * Builds the step menu as one toggle per training step, all in a shared ToggleGroup, and maps each
 * toggle to its step index. Changing a toggle starts the step through
 * TrainingManager.UpdateCurrentStep.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TrainingMenuController : MonoBehaviour
{
    public GameObject menuButtonPrefab;
    private ToggleGroup toggleGroupInstance;

    public Dictionary<Toggle, int> menuIndexList = new Dictionary<Toggle, int>();
    /// <summary>
    /// The first active toggle in the group, or null when none is on.
    /// </summary>
    public Toggle currentSelection { get { return toggleGroupInstance.ActiveToggles().FirstOrDefault(); } }

    // Awake runs before any Start, so the group is cached before TrainingManager builds the menu
    void Awake()
    {
        toggleGroupInstance = GetComponent<ToggleGroup>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CreateMenuOfSteps()
    {
        int count = TrainingManager.instance.steps.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject menuButton = Instantiate(menuButtonPrefab, transform);
            menuButton.name = TrainingManager.instance.steps[i].stepName;
            // The prefab's child 1 must hold the label Text.
            menuButton.transform.GetChild(1).GetComponent<Text>().text = TrainingManager.instance.steps[i].stepName;
            // Reads the ToggleGroup directly, so this works even if called before Awake caches it.
            menuButton.transform.GetComponent<Toggle>().group = GetComponent<ToggleGroup>();
            menuIndexList.Add(menuButton.GetComponent<Toggle>(), i);
            // Looks up the group's active toggle rather than the toggle that fired, so the step
            // chosen is whichever toggle is on after the change.
            menuButton.GetComponent<Toggle>().onValueChanged.AddListener((c) =>
            {
                int index;
                menuIndexList.TryGetValue(currentSelection, out index);
                TrainingManager.instance.UpdateCurrentStep(index);
            });

            if(i != 0)
            {
                // Every button except the first starts off; the first keeps the prefab's state.
                menuButton.transform.GetComponent<Toggle>().isOn = false;
            }
        }
    }

    public void ActivateToggle(int index)
    {
        foreach(KeyValuePair<Toggle, int> entry in menuIndexList)
        {
            if(entry.Value == index)
            {
                // Turning a toggle on fires its onValueChanged listener, which also starts that
                // step.
                entry.Key.isOn = true;
            }
        }
    }

    private void PrintDictionary()
    {
        foreach (KeyValuePair<Toggle, int> entry in menuIndexList)
        {
        }
    }
}
