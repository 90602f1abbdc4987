/*
 * Steps through coaching points while an animation plays at half speed. Each point shows for its
 * pause time, then the animator freezes for three seconds before the next point. After the last
 * point the animator goes to Idle. After a further 1.5 seconds, one prefab copy per point is
 * filled in and a popup is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class ShowCoachingBulletPoints : MonoBehaviour {

    public string[] points;
    public Text pointText;
    public GameObject prefab;
    public GameObject popupPanel;
    public GameObject pointParent;
    [Range(0, 1)]
    public float value;

    public Animator animator;
    public string clipName;
    /// <summary>
    /// Entry i is the delay before the animation freezes on point i. It needs at least
    /// points.Length − 1 entries, because the last point uses none.
    /// </summary>
    public float[] pauseTimes;

    // Use this for initialization
    void Start () {
        animator.speed = 0.5f;
        StartCoroutine(ShowPoint());
    }

    // Update is called once per frame
    void Update () {
		
	}

    IEnumerator ShowPoint() {
        // With an empty points array the loop is skipped, and the popup appears after 1.5 seconds
        // with no entries.
        int i = 0;
        animator.Play(clipName);
        while (i < points.Length) {
            pointText.text = points[i];
            if (i != points.Length - 1) {
                yield return new WaitForSeconds(pauseTimes[i]);
                animator.speed = 0;
                yield return new WaitForSeconds(3f);
            } else {
                // The last point has no freeze: it triggers Idle and holds for two seconds at half
                // speed.
                animator.SetTrigger("Idle");
                animator.speed = 0.5f;
                yield return new WaitForSeconds(2f);
            }
            animator.speed = 0.5f;
            i++;
        }
        yield return new WaitForSeconds(1.5f);
        InstantiatePrefab();
        popupPanel.SetActive(true);
    }

    public void InstantiatePrefab() {
        for (int i = 0; i < points.Length; i++) {
            GameObject copy = Instantiate(prefab, pointParent.transform);
            string text = copy.GetComponent<Text>().text;
            // For index 0, [num] becomes "1" and [Text] becomes the first point, replaced inside
            // the prefab's own template text.
            text = text.Replace("[num]", (i + 1).ToString());
            text = text.Replace("[Text]", points[i]);
            copy.GetComponent<Text>().text = text;
        }
    }

    /// <summary>
    /// Reloading by build index restarts this same scene, so the coroutine runs again from the
    /// first point.
    /// </summary>
    public void Retry() {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    public void Menu() {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Stretch");
    }
}
