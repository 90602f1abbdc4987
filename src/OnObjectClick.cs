/*
 * Clicking the object tweens the main camera to a target transform. One second later it opens a
 * side panel, plays the object's sound, turns its checklist line red and writes the title and body
 * text. A flag on the shared zoom controller blocks further clicks once one is handled. The
 * controller's counter goes up only on the first click of each object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class OnObjectClick : MonoBehaviour {
    public Transform cameraTarget;
    public Text checkList;

    public Text title;
    public string titleText;
    public Text body;
    public string bodyText;

    public GameObject leftPanel;
    public ConstructionSiteZoomController controller;
    TweenPosition tweenPos;
    TweenRotation tweenRot;
    bool firstClicked;

    // Use this for initialization
    void Start() {
        tweenPos = Camera.main.GetComponent<TweenPosition>();
        tweenRot = Camera.main.GetComponent<TweenRotation>();
    }

    // Update is called once per frame
    void Update() {

    }

    void OnMouseUp() {
        // The flag lives on the controller, so a zoom started by any object blocks clicks on every
        // object that shares that controller.
        if (controller.isZoom) return;
        controller.isZoom = true;
        StartCoroutine(StartOnClickEvents());
    }

    public IEnumerator StartOnClickEvents() {
        tweenPos.to = cameraTarget.position;
        tweenRot.to = cameraTarget.rotation.eulerAngles;
        tweenPos.PlayForward_FromBeginning();
        tweenRot.PlayForward_FromBeginning();
        // The one-second wait gives the camera tweens time to move before the panel and info
        // appear.
        yield return new WaitForSeconds(1);
        leftPanel.SetActive(true);
        GetComponent<PlaySoundClip>().PlaySound();
        CheckListDone();
        ShowInfo();
    }




    void CheckListDone() {
        checkList.color = Color.red;
        // Later clicks on the same object recolour the line again but do not count twice.
        if (!firstClicked) {
            controller.AddOne();
            firstClicked = true;
        }
    }

    void ShowInfo() {

        // Each '@' becomes a line break. The result is stored back into bodyText, so later clicks
        // find none left to replace.
        bodyText = bodyText.Replace("@", System.Environment.NewLine);
        title.text = titleText;
        title.text += System.Environment.NewLine;
        title.text += System.Environment.NewLine;
        // The body is appended inside the title Text with rich-text size and black colour, so the
        // separate body Text is never written.
        title.text += "<size=30><color=#000000ff>" + bodyText + "</color></size>";
    }
}
