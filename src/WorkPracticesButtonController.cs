/*
 * Shows one pair of option buttons at a time and hides the rest. ShowPair deactivates the other
 * pairs, randomly swaps the chosen pair's two buttons, activates it, re-enables and resets every
 * button in allButtons, and then sets the shared image's sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorkPracticesButtonController : MonoBehaviour
{
	/// <summary>
	/// Each pair needs at least two children, because children 0 and 1 are the ones swapped. The
	/// pair that is shown must not be null, but null entries are skipped when hiding.
	/// </summary>
	public GameObject[] optionButtonPairs;
	/// <summary>
	/// Every listed button must carry a SetButtonBG component, since ResetButtonStates calls it on
	/// each one.
	/// </summary>
	public List<Button> allButtons = new List<Button>();
	public Sprite walkSprite, bridgeSprite;
	public Image walkOrReachButtonImage;

	public void ShowPair (int pairNumber, bool useWalkSpriteForReachStep = false)
	{
		Debug.Log ("ShowPair: " + pairNumber);
		foreach (GameObject tmpGameObj in optionButtonPairs)
			if (tmpGameObj != optionButtonPairs [pairNumber] && tmpGameObj != null)
				tmpGameObj.SetActive (false);

		// Swap button positions half of the time
		SwapButtonPositions (pairNumber);


		optionButtonPairs [pairNumber].SetActive (true);
		SetButtonsInteractable ();
		ResetButtonStates ();

		if (useWalkSpriteForReachStep)
			walkOrReachButtonImage.sprite = walkSprite;
		else
			walkOrReachButtonImage.sprite = bridgeSprite;
	}

	private void SwapButtonPositions (int pairNumber)
	{
		Vector2 pos1 = optionButtonPairs [pairNumber].transform.GetChild (0).transform.position;
		Vector2 pos2 = optionButtonPairs [pairNumber].transform.GetChild (1).transform.position;

		// Only world positions are exchanged, so child 0 stays child 0 and just appears where
		// child 1 was.
		if (Random.value < 0.5f) {
			Vector2 tmpPos = pos1;
			pos1 = pos2;
			pos2 = tmpPos;

			optionButtonPairs [pairNumber].transform.GetChild (0).transform.position = pos1;
			optionButtonPairs [pairNumber].transform.GetChild (1).transform.position = pos2;
		}
	}

	public void HideButtons ()
	{
		foreach (GameObject tmpGameObj in optionButtonPairs)
			if (tmpGameObj != null)
				tmpGameObj.SetActive (false);
	}

	public void SetButtonsUniteractable ()
	{
		for (int i = 0; i < allButtons.Count; i++)
			allButtons [i].interactable = false;
	}

	public void SetButtonsInteractable ()
	{
		for (int i = 0; i < allButtons.Count; i++)
			allButtons [i].interactable = true;
	}

	public void ResetButtonStates ()
	{
		for (int i = 0; i < allButtons.Count; i++)
			allButtons [i].GetComponent<SetButtonBG> ().ResetState ();
	}
}
