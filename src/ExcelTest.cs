/*
 * Downloads one fixed spreadsheet into streaming assets as AddItem.xlsx. It can also copy a named
 * streaming-assets file into the user's Documents folder. The download runs as a coroutine that
 * writes the bytes once the request completes.
 */
using UnityEngine;

using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

public class ExcelTest : MonoBehaviour 
{
    private WWW www;
    
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void WriteFileToDocuments(string filename)
    {
        string downloadedFile = Application.streamingAssetsPath + "/" + filename;

        string documentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        string newFilePath = Path.Combine(documentsFolder,filename);

        // The true flag overwrites any file of the same name already in Documents.
        File.Copy(downloadedFile, newFilePath, true);

    }

    public void GetXLSFromInternet()
    {
        string url = "http://files.example/files/add_item.xlsx";
        www = new WWW(url);

        StartCoroutine(WaitForRequest(www));
    }

    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;
        // A null error marks success, and then the response text is logged before the raw bytes
        // are saved.
        if (www.error != null)
        {
            UnityEngine.Debug.Log(www.error);
        }
        else
        {
            UnityEngine.Debug.Log(www.text);
            string downloadedFile = Application.streamingAssetsPath + "/AddItem.xlsx";

            File.WriteAllBytes(downloadedFile, www.bytes);
        }
    }
}
