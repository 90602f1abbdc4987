/*
 * Picks and shows the pallet for each scenario. One of four pallet objects (nail crate or
 * cinderblock, middle or back) is active at a time, chosen by two 50/50 draws that the caller can
 * force. Start gathers every SelectableObject, InitializeScenarios resets them before each draw,
 * and the game controller disables them after a pick and moves the chosen one during the reach
 * step. SetCurrentObject links a pick back to the game controller's level choice.
 */
using UnityEngine;
using System.Collections.Generic;

    public class WorkPracticesScenariosController : MonoBehaviour
    {
        // variables
        public static WorkPracticesScenariosController instance;
        /// <summary>
        /// The game controller reads current to pick steps, costs and poses, so InitializeScenarios
        /// must set it before a scenario's buttons appear.
        /// </summary>
        [SerializeField]
        public GameScenarios current;

        public GameObject nailPalletObject;
        public GameObject nailPalletObject_Back;
        public GameObject cinderblockPalletObject;          // parent object
        public GameObject cinderblockPalletObject_Back;

        /// <summary>
        /// Null after each reset until an object is picked; MoveCurrentObject requires it to be
        /// set.
        /// </summary>
        public SelectableObject currentObject;

        public List<SelectableObject> selectableObjects = new List<SelectableObject>();

        [System.Serializable]
        public struct GameScenarios
        {
            public bool isNails;                        // spawns correct object
            public bool isBack;                         // spawns correct pallet
        }

        // methods
        void Start()
        {
            instance = this;
            // start by activating all objects
            nailPalletObject.SetActive(true);
            nailPalletObject_Back.SetActive(true);
            cinderblockPalletObject.SetActive(true);
            cinderblockPalletObject_Back.SetActive(true);
            // All four pallets are activated first because FindObjectsOfType skips inactive
            // objects; the objects are gathered only once, here.
            selectableObjects.AddRange(FindObjectsOfType<SelectableObject>());
            
            for(int i=0; i<selectableObjects.Count; i++)
            {
                
                selectableObjects[i].Init();
            }

        }

        // invoked at the start of each scenario
        public void InitializeScenarios(bool forceMiddle = false, bool forceCinderblock = false)
        {
            // ResetObjects covers only objects that Start has already gathered, so a call made
            // before this Start runs resets nothing.
            ResetObjects();

            // figure out what the scenario is
            current.isBack = GetWeightedProbability(0.5f);      // set random 50/50
            current.isNails = GetWeightedProbability(0.5f);     // set random 50/50
            // activate the matching pallet

            if(forceMiddle)
            {
                // Forcing is applied after both draws and overrides them; the tutorial forces the
                // middle pallet and the cinderblock.
                current.isBack = false;
            }
            if(forceCinderblock)
            {
                current.isNails = false;
            }

            
            // All four pallets are hidden, then exactly one is shown for the isBack and isNails
            // pair.
            nailPalletObject.SetActive(false);
            nailPalletObject_Back.SetActive(false);
            cinderblockPalletObject.SetActive(false);
            cinderblockPalletObject_Back.SetActive(false);

            if (current.isBack)
            {
                // back
                if (current.isNails)
                {
                    // nail pallet
                    nailPalletObject_Back.SetActive(true);
                }
                else
                {
                    // cinderblock pallet
                    cinderblockPalletObject_Back.SetActive(true);
                }

            }
            else
            {
                // middle
                if(current.isNails)
                {
                    // nail pallet
                    nailPalletObject.SetActive(true);
                }
                else
                {
                    // cinderblock pallet
                    cinderblockPalletObject.SetActive(true);
                }

            }
        }

        /// <summary>
        /// Random.value lies in 0 to 1 inclusive, so 0.5 gives about even odds, 1 always returns
        /// true, and 0 returns true only when the value is exactly 0.
        /// </summary>
        public bool GetWeightedProbability(float probability)
        {
            // true with the given probability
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
            for(int i=0; i<selectableObjects.Count; i++)
            {
                selectableObjects[i].ResetPosition();
                selectableObjects[i].Enable();
            }
            currentObject = null;
        }

        public void DisableSelectableObjects()
        {
            for(int i=0; i<selectableObjects.Count; i++)
            {
                selectableObjects[i].Disable();
            }
        }

        // called when a reach is chosen
        public void MoveCurrentObject()
        {
            currentObject.MoveIntoPosition();
        }

        /// <summary>
        /// Called with the picked object; its level string goes to LevelSelected, where only
        /// "Upper" is right.
        /// </summary>
        public void SetCurrentObject(SelectableObject obj)
        {
            currentObject = obj;
            WorkPracticesGameController.instance.LevelSelected(obj.level);
        }
    
}
