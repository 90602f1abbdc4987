/*
 * Keeps one persistent cursor manager that gives every Button under a Canvas a hover cursor. In
 * Start, and again whenever the active scene changes, each such button gets an EventTrigger with
 * pointer enter and exit entries. Enter switches the cursor to the software-rendered texture and
 * exit restores the default cursor. The static helper wraps any Action into an EventTrigger entry,
 * so other code can call it too.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class CursorController : MonoBehaviour 
{
    public static CursorController instance = null;

    public Texture2D cursor;

    private Canvas c;

    public void Awake()
    {
        // The first instance to wake becomes the shared instance, and any later copy destroys its
        // own GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

	// Use this for initialization
	void Start () 
    {
        AddCursorIconToAllButtonsInTheScene();
        // Subscribing here lets each newly loaded scene's buttons get the same listeners without
        // another component.
        SceneManager.activeSceneChanged += SceneManager_activeSceneChanged;
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    void SceneManager_activeSceneChanged(Scene arg0, Scene arg1)
    {
        AddCursorIconToAllButtonsInTheScene();
    }

    public void AddCursorIconToAllButtonsInTheScene() 
    {
        // FindObjectOfType returns a single Canvas, so only buttons under that one canvas are
        // processed.
        c = FindObjectOfType<Canvas>();

        // The true argument also collects buttons on inactive children, so panels that are hidden
        // now still get hover behaviour.
        Button[] buttons = c.GetComponentsInChildren<Button>(true);

        foreach (Button b in buttons)
        {
            b.transform.gameObject.AddComponent<EventTrigger>();

            AddEventTriggerListener(b.GetComponent<EventTrigger>(), EventTriggerType.PointerEnter, CursorEnter);
            AddEventTriggerListener(b.GetComponent<EventTrigger>(), EventTriggerType.PointerExit, CursorExit);
        }
    }

    void CursorEnter(BaseEventData eventData)
    {
        Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
    }

    void CursorExit(BaseEventData eventData)
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public static void AddEventTriggerListener(EventTrigger trigger, EventTriggerType eventType, Action<BaseEventData> callback)
    {
        // Builds a trigger entry for one event type and adds it to the trigger's list, so repeated
        // calls stack extra entries rather than replacing existing ones.
        var entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(callback.Invoke);
        trigger.triggers.Add(entry);
    }
}
