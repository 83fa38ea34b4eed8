/*
 * Shows an emoji reaction bubble for one choice of a story branch option. For a given index,
 * RefreshData fills in the icon, the text and the favor change, then plays the appear animation;
 * it hides the bubble when the index has no text. Awake must run before the others because it
 * caches the element and its Animator. ShowEmoji sets the Animator "state" parameter to 2, and a
 * TimeDriver timeout sets it to 1 after 4000. The timeout id is kept, so a newer ShowEmoji or
 * OnDestory cancels the pending one.
 */
using ShineEngine;
using UnityEngine;


public class NpcEmojiComponent
{
    private UIElement_npcStoryExpression m_storyElement;

    GNPCBranchOptionConfig m_optionConfig;

    private int m_emjioIndex;

    private Animator m_expressionAnim;

    public void Awake(UIElement_npcStoryExpression element)
    {
        m_storyElement = element;
        m_expressionAnim = m_storyElement.gameObject.GetComponent<Animator>();
    }

    public void OnDestory()
    {
        ClearTimeOut();
    }

    public void OnEnter()
    {
        // Places the bubble at its fixed position and keeps it hidden until RefreshData shows it.
        m_storyElement.transform.anchoredPosition = new Vector2(500, -41);
        m_storyElement.setActive(false);
    }

    public void OnExit()
    {
    }

    public void RefreshData(GNPCBranchOptionConfig optionConfig, int emjioIndex)
    {
        m_optionConfig = optionConfig;
        m_emjioIndex = emjioIndex;
        
        // Only emojiTxt's length is checked; emoji and favorate are read at the same index.
        if (m_emjioIndex < m_optionConfig.emojiTxt.Length)
        {
            m_storyElement.Image_item.load(m_optionConfig.emoji[m_emjioIndex]);
            m_storyElement.content.setString(LanguageConfig.getText(m_optionConfig.emojiTxt[m_emjioIndex]));

            int tempFavorValue = m_optionConfig.favorate[m_emjioIndex];
            // Sign formatting: 5 shows the prefix then "+5", -3 shows the prefix then "-3", and 0
            // shows a plain "0".
            if (tempFavorValue > 0)
            {
                m_storyElement.favorValue.setString(GTextEnum.NpcStoryExpression + "+" + tempFavorValue);
            }
            else if (tempFavorValue <0)
            {
                m_storyElement.favorValue.setString(GTextEnum.NpcStoryExpression + "-" + (-tempFavorValue));
            }
            else
            {
                m_storyElement.favorValue.setString(tempFavorValue.ToString());
            }
            
            m_storyElement.setActive(true);
            
            ShowEmoji();
        }
        else
        {
            m_storyElement.setActive(false);
        }
    }

    //表情出现效果
    public void ShowEmoji()
    {
        ClearTimeOut();
        m_expressionAnim.enabled = true;
        m_expressionAnim.SetInteger("state",2);
        expressionCloseTimeIndex = TimeDriver.instance.setTimeOut(() =>
        {
            this.expressionCloseTimeIndex = -1;
            m_expressionAnim.SetInteger("state",1);
        }, 4000);
    }

    private void ClearTimeOut()
    {
        // -1 marks no pending timeout; any positive id is cancelled and reset.
        if (this.expressionCloseTimeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(this.expressionCloseTimeIndex);
            this.expressionCloseTimeIndex = -1;
        }
    }
    
    private int expressionCloseTimeIndex = -1;

}
