using UnityEngine;

/// <summary>
/// Equipment check: every item must be clicked once. After the last new item, the camera zooms out
/// and the step ends.
/// </summary>
public class EquipmentGame : MiniGameBase
{
    public GameObject[] equipmentArray;
    public bool[] hasBeenChecked;
    private int count = 0;

    public bool success = false;
    public bool gameOver = false;

    public GameObject infoPanel;
    public Transform startCamera;

    private TweenPosition posTween;
    private TweenRotation rotTween;

    // Start is called before the first frame update
    void Start()
    {
        // This is the camera's Transform itself, so ZoomIn starts from wherever the camera is at
        // that moment.
        startCamera = Camera.main.transform;
        posTween = Camera.main.GetComponent<TweenPosition>();
        rotTween = Camera.main.GetComponent<TweenRotation>();

        hasBeenChecked = new bool [equipmentArray.Length];
        infoPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnObjectClick(Transform current)
    {
        // Camera zooms in when clicked, show Information in canvas

        ZoomIn(current.GetComponent<HighlightOnHover>().cameraTarget);
        infoPanel.SetActive(true);

        // Select each object
        int index = current.GetSiblingIndex() - 1;
        // Sibling index 1 maps to slot 0. Repeat clicks still zoom in, but they do not count
        // toward the win. Checked after the zoom, so the last new item zooms back out.
        if (!hasBeenChecked[index])
        {
            hasBeenChecked[index] = true;
            CheckWin();
        }
    }

    private void ZoomIn(Transform target)
    {
        // Tween from the camera's current position to the item's camera target.
        posTween.from = startCamera.position;
        posTween.to = target.position;
        posTween.PlayForward_FromBeginning();
    }

    public void ZoomOut()
    {
        // Playing in reverse returns the camera to the tween's from position.
        posTween.PlayReverse_FromBeginning();
        infoPanel.SetActive(false);
    }

    public void CheckWin()
    {
        count++;
        // count grows only on first clicks, so it reaches the array length once every slot is
        // checked.
        if (count == hasBeenChecked.Length)
        {
            ZoomOut();

            base.EndGame();
        }
    }
}
