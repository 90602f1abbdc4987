/*
 * Copies a file from streaming assets into a subfolder of My Documents and shows a success message
 * naming the copy. The copied file's name gets a timestamp suffix, so each copy gets a distinct
 * name. The message is a template whose "@" is filled in once per copy. OnDownloadPanelClose
 * restores the template so the next copy can fill it again.
 */
using UnityEngine;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.IO;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using UnityEngine.UI;


public class FileDownloadController : MonoBehaviour 
{
    private WWW www;

    public string downloadSuccessMessage;

    public Text downloadSuccessText;

    public GameObject downloadPanel;
    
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

        string documentsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        documentsFolder = Path.Combine(documentsFolder, "MMH Resources");

        // The subfolder is created on first use so that the copy has a destination.
        if (!Directory.Exists(documentsFolder))
        {
            Directory.CreateDirectory(documentsFolder);
        }

        string newFilePath = Path.Combine(documentsFolder, filename);

        // Adding the timestamp makes most repeated downloads of the same file land side by side
        // instead of overwriting each other.
        newFilePath = DateTimeSuffix(newFilePath);

        File.Copy(downloadedFile, newFilePath, true);

        // Replace consumes the "@" marker in the stored template, which is why
        // OnDownloadPanelClose rebuilds it.
        downloadSuccessMessage = downloadSuccessMessage.Replace("@", Path.GetFileNameWithoutExtension(newFilePath));

        downloadSuccessText.text = downloadSuccessMessage;

        try
        {
            // Shell execution opens the streaming-assets file with whatever application the system
            // links to its type.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(downloadedFile) { UseShellExecute = true });
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
            // The exception is logged for the Unity console and then rethrown to the caller.
            throw;
        }
    }

    public void OnDownloadPanelClose()
    {
        // Restores the "@" placeholder that WriteFileToDocuments replaced, so the next download
        // can insert its own file name.
        downloadSuccessMessage = "The file <b>\"@\"</b> has been downloaded in the <b>\"MMH Resources\"</b> folder in <b>\"My Documents\"</b>.";
    }

    public string DateTimeSuffix(string filename)
    {
        string pathname = Path.GetDirectoryName(filename);
        string name = Path.GetFileNameWithoutExtension(filename);
        string extension = Path.GetExtension(filename);
        // The pattern gives year, day, month without a leading zero, a double hyphen, then hours,
        // minutes and seconds, so "Guide.xlsx" becomes "Guide <stamp>.xlsx" in the same folder.
        string now = System.DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss");
        return Path.Combine(pathname, name + " " + now + extension);
    }
}
