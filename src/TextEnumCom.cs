/*
 * Fills a Text with the TextConfig string for the trimmed textEnum key, or with an empty string
 * when no key is set; SetString needs OnEnable to have cached the Text.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Text))]
public class TextEnumCom : MonoBehaviour {

    private Text _text = null;
    public string textEnum = null ;
    private void OnEnable()
    {
        _text = transform.GetComponent<Text>();

    }

    public string GetString()
    {
        if (!string.IsNullOrEmpty(textEnum))
        {
            return TextConfig.getText(textEnum.Trim());
        }
        else
        {
            return string.Empty;
        }
    }
    public void SetString()
    {
        _text.text = GetString();
    }
}
