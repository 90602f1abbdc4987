/*
 * Tints this object's material cyan under the pointer and restores its first color when the
 * pointer leaves. Releasing the mouse over it turns the checklist text green and writes the
 * object's name into both title and body.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighlightOnHover : MonoBehaviour
{
    private Color startColor;
    private Renderer renderer;

    private EquipmentGame equipmentGame;

    /// <summary>
    /// EquipmentGame.OnObjectClick reads this as the point the camera moves to.
    /// </summary>
    public Transform cameraTarget;
    public Text checkList;
    public Text title;
    public Text body;

    // Start is called before the first frame update
    void Start()
    {
        equipmentGame = FindObjectOfType<EquipmentGame>();
        renderer = GetComponent<Renderer>();
        // Captured once, so the exit handler always restores this first color.
        startColor = renderer.material.color;
    }

    private void OnMouseEnter()
    {
        renderer.material.color = Color.cyan;
    }

    private void OnMouseExit()
    {
        renderer.material.color = startColor;
    }

    private void OnMouseUp()
    {
        CheckListDone();

        // Pop Up Description
        ShowInfo();
    }

    private void CheckListDone()
    {
        // Make 'gear' check list green
        checkList.color = Color.green;
    }

    private void ShowInfo()
    {
        title.text = gameObject.name;
        body.text = gameObject.name;
    }
}
