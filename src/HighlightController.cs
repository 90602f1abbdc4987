/*
 * Highlights a group of meshes while the pointer is over this object, unless the zoom controller
 * reports it is zoomed, and puts back their saved materials when the pointer leaves.
 */
using UnityEngine;

public class HighlightController : MonoBehaviour
{
    public MeshRenderer[] objects;
    public Material[] objectsCopy;

    public Material highlightMaterial;
    public int len;

    public ConstructionSiteZoomController controller;

    // Start is called before the first frame update
    void Start()
    {
        SaveOriginalMaterials();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseEnter()
    {
        if (!controller.isZoom)
        {
            for (int i = 0; i < objects.Length; i++) { objects[i].material = highlightMaterial; }
        } 
    }

    private void OnMouseExit()
    {
        for (int i = 0; i < objects.Length; i++) { objects[i].material = objectsCopy[i]; }
        
    }

    private void SaveOriginalMaterials()
    {
        // objectsCopy keeps the same order as objects, so index i restores renderer i. OnMouseExit
        // restores them even when no highlight was applied.
        objectsCopy = new Material[objects.Length];
        for (int i = 0; i < objects.Length; i++) { objectsCopy[i] = objects[i].material;  }
    }
}
