/*
 * Drives three window layouts (text only, one image, two images) and keeps only one active at a
 * time. Each ShowWindow overload activates its layout and fills child objects found by name,
 * loading textures from Resources by path. Start hides all three windows.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIWindow : MonoBehaviour {
    /// <summary>
    /// Needs at least three entries, in the order text only, single image, double image.
    /// </summary>
    public GameObject[] windows;

    void LoadImageFromResources(RawImage image, string imageName) {
        image.texture = Resources.Load(imageName) as Texture2D;
    }

    // activates which ever window you sellect, deactivate the rest
    public void ActivateWindow(int i) {
        // Any index other than 0, 1 or 2 falls to the default case and hides all three windows.
        switch (i) {
            case 0:
                windows[0].SetActive(true);
                windows[1].SetActive(false);
                windows[2].SetActive(false);
                break;
            case 1:
                windows[0].SetActive(false);
                windows[1].SetActive(true);
                windows[2].SetActive(false);
                break;
            case 2:
                windows[0].SetActive(false);
                windows[1].SetActive(false);
                windows[2].SetActive(true);
                break;
            default:
                windows[0].SetActive(false);
                windows[1].SetActive(false);
                windows[2].SetActive(false);
                break;
        }
    }

    public void ShowWindow(string title, string body) {
        ActivateWindow(0);
        // A name without '/' makes Find search only the direct children, so Title and Body must
        // sit directly under the window.
        windows[0].transform.Find("Title").GetComponent<Text>().text = title;
        windows[0].transform.Find("Body").GetComponent<Text>().text = body;
    }

    public void ShowWindow(string title, string body, string image) {
        ActivateWindow(1);
        windows[1].transform.Find("Title").GetComponent<Text>().text = title;
        windows[1].transform.Find("Body").GetComponent<Text>().text = body;
        // Resources.Load takes a path relative to a Resources folder with no extension. A missing
        // asset gives null, which clears the image.
        windows[1].transform.Find("RawImage").GetComponent<RawImage>().texture = Resources.Load(image) as Texture2D;
    }

    public void ShowWindow(string title, string body1, string image1, string body2, string image2) {
        ActivateWindow(2);
        windows[2].transform.Find("Title").GetComponent<Text>().text = title;
        windows[2].transform.Find("Body1").GetComponent<Text>().text = body1;
        windows[2].transform.Find("RawImage1").GetComponent<RawImage>().texture = Resources.Load(image1) as Texture2D;
        windows[2].transform.Find("Body2").GetComponent<Text>().text = body2;
        windows[2].transform.Find("RawImage2").GetComponent<RawImage>().texture = Resources.Load(image2) as Texture2D;
    }




    // Use this for initialization
    void Start() {
        // Passing -1 reaches the default case, so no window shows until content is loaded into
        // one.
        ActivateWindow(-1);
    }

    // Update is called once per frame
    void Update() {

    }
}
