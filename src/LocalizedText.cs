using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
    public string key;

    // Start is called before the first frame update
    void Start()
    {
        Text textBox = GetComponent<Text>();
        // Read once at Start, so this text does not follow a later language load.
        textBox.text = LocalizationManager.instance.GetLocalizedValue(key);
    }
}
