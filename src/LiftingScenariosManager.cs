/*
 * Holds the current lift scenario (upper or lower, nails or cinderblocks) and stages the scene to
 * match it. InitializeScenarios returns both carried objects to their pallets, rolls the two
 * flags, applies any forced values and shows only the matching pallet.
 */
using UnityEngine;

public class LiftingScenariosManager : MonoBehaviour
{
    public static LiftingScenariosManager instance;

    [System.Serializable]
    public struct GameScenarios
    {
        public bool isUpper;
        public bool isNails;
    }
    [SerializeField]
    public GameScenarios current;

    public GameObject nailPalletObject;
    public GameObject nailPalletStartPos;
    public GameObject nailbox;

    public GameObject cinderblockPalletObject;
    public GameObject cinderblockStartPos;
    public GameObject cinderblock;

    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// The defaults give a fully random roll; the tutorial passes true, true to get a low nail
    /// lift. Forcing is applied after the roll, so a forced value overrides the roll.
    /// </summary>
    public void InitializeScenarios(bool forceLower = false, bool forceNails = false)
    {
        ResetObjects();

        // Upper lifts about half the time, lower otherwise.
        current.isUpper = GetWeightedProbability(.5f);
        current.isNails = GetWeightedProbability(.5f);

        if (forceLower)
        {
            current.isUpper = false;
        }

        if (forceNails)
        {
            current.isNails = true;
        }

        if (current.isNails)
        {
            nailPalletObject.SetActive(true);
            cinderblockPalletObject.SetActive(false);
        }
        else
        {
            nailPalletObject.SetActive(false);
            cinderblockPalletObject.SetActive(true);
        }
    }
    public bool GetWeightedProbability(float probability)
    {
        // Random.value lies in [0, 1], so 0.5 gives true about half the time and 1 always gives
        // true.
        if (Random.value <= probability)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ResetObjects()
    {
        // Reparents each object to its pallet, then copies the start marker's local position and
        // rotation onto it.
        nailbox.transform.SetParent(nailPalletObject.transform);
        nailbox.transform.localPosition = nailPalletStartPos.transform.localPosition;
        nailbox.transform.localRotation = nailPalletStartPos.transform.localRotation;

        cinderblock.transform.SetParent(cinderblockPalletObject.transform);
        cinderblock.transform.localPosition = cinderblockStartPos.transform.localPosition;
        cinderblock.transform.localRotation = cinderblockStartPos.transform.localRotation;
    }
}
