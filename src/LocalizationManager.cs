using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Serves key/value text loaded from StreamingAssets. The first instance persists across scene
/// loads.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager instance;

    private Dictionary<string, string> localizedText;
    private bool isReady = false;

    private string missingTextString = " Localized Text Not Found!";

    /// <summary>
    /// Later copies destroy themselves, so the first manager keeps its loaded text.
    /// </summary>
    void Awake() {
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void LoadLocalizedText(string fileName) {
        // A fresh dictionary on every load means a second file replaces the earlier text instead
        // of merging with it.
        localizedText = new Dictionary<string, string>();
        isReady = false;
        string filePath = Path.Combine(Application.streamingAssetsPath, fileName);

        if (File.Exists(filePath)) {
            string dataAsJson = File.ReadAllText(filePath);
            LocalizationData loadedData = JsonUtility.FromJson<LocalizationData>(dataAsJson);

            for (int i = 0; i < loadedData.items.Length; i++) {
                // Dictionary.Add throws on a duplicate key, which stops the load before isReady is
                // set.
                localizedText.Add(loadedData.items[i].key, loadedData.items[i].value);
            }

            Debug.Log("Data loaded, dictionary contins: " + localizedText.Count + " entries");

            isReady = true;
        }
        else {
            // When the file is missing, the dictionary stays empty and isReady stays false.
            Debug.LogError("Cannot find file!");
        }
    }

    // returns localized text from given key, otherwise returns an error message
    public string GetLocalizedValue(string key) {
        // LoadLocalizedText must run first; localizedText is null until then.
        string result = missingTextString;

        if (localizedText.ContainsKey(key)) {
            result = localizedText[key];
        }

        return result;
    }

    // returns true (when true) if localized text has been loaded
    public bool GetIsReady() {
        return isReady;
    }

}
