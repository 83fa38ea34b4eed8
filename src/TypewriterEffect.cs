/*
 * Reveals a Text string one character every 0.03 s through InvokeRepeating. The unrevealed rest
 * stays in the text inside a transparent color tag, so the layout does not shift. Start must run
 * before SetWorld, and SetWorld before StartEffect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ShineEngine;

public class TypewriterEffect : MonoBehaviour
{
    private string _words;
    private Text myText;
    private int mCurPos = 0; //注意这里我们从0位置开始
    private string mTempTypingText;
    private void Start()
    {
        myText = GetComponent<Text>();
        myText.text = "";
    }

    public void SetWorld(string world)
    {
        myText.text = "";
        _words = world;
        mCurPos = 0;
        mTempTypingText = "";
    }


    public void StartEffect()
    {
        CancelInvoke("Typing");
        this.InvokeRepeating("Typing", 0f, 0.03f);
    }

    void Typing()
    {
        if (string.IsNullOrEmpty(_words))
        {
            CancelInvoke("Typing");
            return;
        }
        // On the final character, repeating is cancelled, but this call still appends that
        // character.
        if ((_words.Length - 1) == mCurPos)
        {
            CancelInvoke("Typing");
        }
        mTempTypingText += _words.Substring(mCurPos, 1);
        myText.text = mTempTypingText + "<color=#13171800>" + _words.Substring(mCurPos + 1) + "</color>";

        mCurPos += 1;
    }
}
