/*
 * Shows one pair of option buttons at a time and readies it for a new choice. ShowPair hides every
 * other pair, randomly swaps the two buttons' places, shows the chosen pair, then re-enables and
 * resets every button in allButtons. HideButtons and SetButtonsUniteractable lock the choices
 * while a selection plays out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LiftingButtonController : MonoBehaviour
{
    public GameObject[] optionButtonPairs;

    public List<Button> allButtons = new List<Button>();

    public void ShowPair(int pairNumber)
    {
        foreach (GameObject buttonPair in optionButtonPairs)
        {
            // Null slots are skipped. The chosen pair is left alone here and activated after the
            // swap.
            if (buttonPair != optionButtonPairs[pairNumber] && buttonPair != null)
            {
                buttonPair.SetActive(false);
            }
        }
        SwapButtonPositions(pairNumber);
        optionButtonPairs[pairNumber].SetActive(true);
        SetButtonsInteractable();
        ResetButtonStates();
    }

    void SwapButtonPositions(int pairNumber)
    {
        // Children 0 and 1 must be the pair's two buttons. Random.value < 0.5 swaps them about
        // half the time, so the correct answer does not stay on one side.
        Vector2 pos1 = optionButtonPairs[pairNumber].transform.GetChild(0).transform.position;
        Vector2 pos2 = optionButtonPairs[pairNumber].transform.GetChild(1).transform.position;

        if(Random.value < 0.5f)
        {
            Vector2 temp = pos1;
            pos1 = pos2;
            pos2 = temp;

            optionButtonPairs[pairNumber].transform.GetChild(0).transform.position = pos1;
            optionButtonPairs[pairNumber].transform.GetChild(1).transform.position = pos2;
        }
    }

    public void HideButtons()
    {
        foreach (GameObject buttonPair in optionButtonPairs)
        {
            if (buttonPair != null)
            {
                buttonPair.SetActive(false);
            }
        }
    }

    public void SetButtonsUniteractable()
    {
        for (int i = 0; i < allButtons.Count; i++)
        {
            allButtons[i].interactable = false;
        }
    }

    public void SetButtonsInteractable()
    {
        for (int i = 0; i < allButtons.Count; i++)
        {
            allButtons[i].interactable = true;
        }
    }

    public void ResetButtonStates()
    {
        for (int i = 0; i < allButtons.Count; i++)
        {
            // Every button in allButtons needs a SetButtonBG component.
            allButtons[i].GetComponent<SetButtonBG>().ResetState();
        }
    }
}
