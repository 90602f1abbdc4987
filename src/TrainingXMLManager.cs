/*
 * A singleton that reads and writes the intro and outro content database as XML under the
 * Resources folder of Application.dataPath. The list counts used for paging are refreshed only by
 * LoadItems, so it must run before anything reads them.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class TrainingXMLManager : MonoBehaviour {

    public static TrainingXMLManager instance = null;
    public ContentDatabase contentDB;
    public int introlistCount;
    public int outrolistCount;

    void Awake() {
        // A later duplicate destroys its own object, and the first instance keeps the static
        // reference.
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    void SetListCounts() {
        introlistCount = contentDB.introList.Count;
        outrolistCount = contentDB.outroList.Count;
    }


    public void SaveItems(string filename) {
        XmlSerializer serializer = new XmlSerializer(typeof(ContentDatabase));
        // FileMode.Create overwrites any existing file with the same name.
        FileStream stream = new FileStream(Application.dataPath + "/Resources/" + filename, FileMode.Create);
        serializer.Serialize(stream, contentDB);
        stream.Close();
    }


    public void LoadItems(string filename) {
        XmlSerializer serializer = new XmlSerializer(typeof(ContentDatabase));
        FileStream stream = new FileStream(Application.dataPath + "/Resources/" + filename, FileMode.Open);
        XmlReaderSettings settings = new XmlReaderSettings();
        // A null resolver stops the reader from fetching external DTDs or entities.
        settings.XmlResolver = null;
        XmlReader reader = XmlReader.Create(stream, settings);
        contentDB = serializer.Deserialize(reader) as ContentDatabase;
        reader.Close();
        stream.Close();
        // The counts are taken after loading, so paging uses this file's list sizes.
        SetListCounts();
    }

}
