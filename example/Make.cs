/*
 * Builders that the scene methods use to create objects and give them their components. Obj makes,
 * parents and optionally deactivates a GameObject. Add attaches a component and runs a setter on
 * it before returning it. The remaining helpers combine these two into canvases, labels, pictures,
 * buttons, windows, solids and cameras, and make bare sprites, materials and clips.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Helpers for the scene methods: they make objects and components as a scene file holds them.
/// </summary>
public static class Make
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local values rather than adjusting them to hold its
        // world placement.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        // Only the object's own flag is cleared here. A child made active under an inactive parent
        // stays out of Show until the parent is switched on.
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The position is set after parenting and is a world position, so it does not depend on where
    /// the parent stands.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent, Vector3 position)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// The setter runs right after AddComponent. Fields it assigns are therefore in place before
    /// the caller, or any later builder step, uses the component.
    /// </summary>
    public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static GameObject Canvas(string name = "Canvas")
    {
        GameObject go = Obj(name);
        go.Add<Canvas>();
        return go;
    }

    public static Text Label(GameObject parent, string name, string text = "")
    {
        return Obj(name, parent).Add<Text>(t => t.text = text);
    }

    public static Image Picture(GameObject parent, string name, Sprite sprite = null, bool active = true)
    {
        return Obj(name, parent, active).Add<Image>(i => i.sprite = sprite);
    }

    /// <summary>A button with a background image and a child Text "Label".</summary>
    public static Button Button(GameObject parent, string name, UnityAction onClick, string label = null)
    {
        // The Image is added before the Button, so Show prints "image; button" in that order.
        GameObject go = Obj(name, parent);
        go.Add<Image>();
        Button b = go.Add<Button>();
        // A null onClick adds no listener, which lets callers attach listeners after they have
        // built the component.
        if (onClick != null) b.onClick.AddListener(onClick);
        // The child is always named "Label". Scene code finds it by that name, so renaming it
        // breaks those lookups.
        if (label != null) Label(go, "Label", label);
        return b;
    }

    /// <summary>A window: an Image object, off at the start unless active.</summary>
    public static GameObject Window(GameObject parent, string name, string text = null, bool active = false)
    {
        // Unlike Obj, a window starts inactive unless the caller passes true.
        GameObject go = Obj(name, parent, active);
        go.Add<Image>();
        if (text != null) Label(go, "Text", text);
        return go;
    }

    public static Sprite Sprite(string name) { return new Sprite { name = name }; }

    public static Material Material(string name, Color color) { return new Material { name = name, color = color }; }

    /// <summary>A 3D object with a renderer of its own material and a collider.</summary>
    public static GameObject Solid(string name, GameObject parent, Vector3 position, Material material)
    {
        GameObject go = Obj(name, parent, position);
        go.Add<MeshRenderer>(r => r.sharedMaterial = material);
        go.Add<BoxCollider>();
        return go;
    }

    public static AudioClip Clip(string name, float seconds = 3f)
    {
        // The clip is mono at 44100 samples per second. The default 3 seconds gives 132300
        // samples, and the int cast truncates any fraction.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    public static Camera MainCamera(Vector3 position, Vector3 euler)
    {
        // The position is set first, then the rotation as Euler angles, before the Camera is
        // added.
        GameObject go = Obj("Main Camera", null, position);
        go.transform.eulerAngles = euler;
        return go.Add<Camera>();
    }
}
