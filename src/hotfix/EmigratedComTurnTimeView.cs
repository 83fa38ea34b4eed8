/*
 * Holds a content text and a time text element handed in through the constructor.
 */
using ShineEngine;

namespace hotfix;

public class EmigratedComTurnTimeView
{
    private UIText _content;
    private UIText _time;

    public EmigratedComTurnTimeView(UIText content, UIText time)
    {
        _content = content;
        _time = time;
    }

    public void SetInterval()
    {
    }
}
