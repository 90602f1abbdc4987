/*
 * Keeps one persistent downloader that, when useDownloader is set, fetches every name in filenames
 * from a fixed base address at Start. It saves each file into streaming assets under the same
 * name. Each request runs in its own coroutine, so downloads finish independently and in any
 * order.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class DownloadFilesFromServer : MonoBehaviour 
{
    public static DownloadFilesFromServer instance = null;
    public string[] filenames;
    public bool useDownloader;

    /// <summary>
    /// The first instance becomes the shared one, and later copies destroy their GameObject.
    /// </summary>
    public void Awake()
    {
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
        if (!useDownloader)
        {
            return;
        }

        foreach (string s in filenames)
        {
            GetFileFromServer(s);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void GetFileFromServer(string filename)
    {
        string url = "http://files.example/exceltest/";
        // The name is URI-escaped, so a name containing a space is sent with the space escaped,
        // and Path.Combine then appends it to the base, which ends in a slash.
        string encodedFilename = System.Uri.EscapeUriString(filename);
        url = Path.Combine(url,encodedFilename);

        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www, filename));
    }

    IEnumerator WaitForRequest(WWW www, string filename)
    {
        // Yielding the WWW object suspends the coroutine until the request completes.
        yield return www;

        // On any error only the message is logged and nothing is written to disk.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }
        else
        {
            Debug.Log("Success: " + filename);
            string downloadedFile = Application.streamingAssetsPath + "/" + filename;
            File.WriteAllBytes(downloadedFile, www.bytes);
        }
    }
}
