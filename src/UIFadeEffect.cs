/*
 * Drives a float shader property named _Factor on a Text's material over costTime seconds, rising
 * from 0 after Open and falling from 1.1 after Close. Both calls also set _CenterPosition to the
 * text's local position and half its preferred width. They then enable the component so Update
 * animates the value, and Update disables it again once the time is up.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIFadeEffect : MonoBehaviour
{
    Text text;
    Material material;
    public float costTime = 1;
    int factorID = -1;
    public bool isOpen = true;
    float speed = 1;

    void Awake()
    {
        text = base.GetComponent<Text>();
    }

    void OnEnable()
    {
    }

    private float timesection = 0;

    public void Open()
    {
        material = text.material;
        float centerX = text.rectTransform.localPosition.x;
        float centerY = text.rectTransform.localPosition.y;
        Vector4 centerVector = new Vector4(centerX, centerY, text.preferredWidth/2, 0);
        factorID = Shader.PropertyToID("_Factor");
        material.SetVector("_CenterPosition", centerVector);
        // Example: costTime 2 gives speed 0.55, so the factor climbs 0.55 per second and reaches
        // 1.1 after 2 seconds.
        speed = 1.1f / costTime;
        timesection = 0;
        material.SetFloat(factorID, 0);
        enabled = true;
        isOpen = true;
    }

    public void Close()
    {
        material = text.material;
        float centerX = text.rectTransform.localPosition.x;
        float centerY = text.rectTransform.localPosition.y;
        Vector4 centerVector = new Vector4(centerX, centerY, text.preferredWidth / 2, 0);
        factorID = Shader.PropertyToID("_Factor");
        material.SetVector("_CenterPosition", centerVector);
        speed = 1.1f / costTime;
        timesection = 0;
        material.SetFloat(factorID, 1.1f);
        enabled = true;
        isOpen = false;
    }


    void Update()
    {
        // Until Open or Close has run there is no material, so Update does nothing.
        if (material == null) return;
        if (isOpen)
        {
            // timesection grows by one per scaled second and reaches costTime after costTime
            // seconds, when the factor reaches costTime * speed.
            timesection += Time.deltaTime;
            if (timesection >= costTime)
            {
                enabled = false;
                material.SetFloat(factorID, costTime * speed);
            }
            else
                material.SetFloat(factorID, timesection * speed);
        }
        else
        {
            timesection += Time.deltaTime;
            if (timesection >= costTime)
            { 
                enabled = false;
                // Closing ends by setting the factor to exactly 0, the value Open starts from.
                material.SetFloat(factorID,  0);
            }
            else
                material.SetFloat(factorID, 1.1f-timesection * speed);
        }
    }
} 
