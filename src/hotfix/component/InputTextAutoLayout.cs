/*
 * Resizes an InputField's text component to its content height by measuring a hidden copy. Awake
 * clones the field's Text, makes it transparent, adds a ContentSizeFitter set to preferred height,
 * and hooks AutoLayout to onValueChanged. AutoLayout copies each new value into the clone, forces
 * its vertical layout, then copies the clone's sizeDelta onto the real text component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace src.hotfix.component {

    [RequireComponent(typeof(InputField))]
    public class InputTextAutoLayout : MonoBehaviour
    {
        private InputField _inputField;
        private Text _text;
        private ContentSizeFitter _fitter;

        private void Awake()
        {
            _inputField = GetComponent<InputField>();

            if (_text == null)
            {
                // The clone exists only to be measured; Color.clear hides it while its text still
                // drives the fitter.
                _text = Instantiate(_inputField.textComponent);
                _text.color = Color.clear;
                _fitter = _text.gameObject.AddComponent<ContentSizeFitter>();            
            }
            
            _text.transform.parent = _inputField.transform;
            _inputField.onValueChanged.AddListener(AutoLayout);
            
            _fitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            _fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            
            _inputField.textComponent.rectTransform.sizeDelta = _text.rectTransform.sizeDelta;    
            
            // Invoke looks up OnAutoEnable by its string name, so renaming that method silently
            // drops the first delayed layout pass.
            Invoke("OnAutoEnable",0.1f);
        }

        private void OnAutoEnable()
        {
            AutoLayout(_inputField.textComponent.text);
        }


        private void AutoLayout(string text)
        {
            _text.text = text;
            _fitter.SetLayoutVertical();
            _inputField.textComponent.rectTransform.sizeDelta = _text.rectTransform.sizeDelta;    
        }
        
        private void OnDestroy()
        {
            _inputField.onValueChanged.RemoveAllListeners();
        }
    }
}
