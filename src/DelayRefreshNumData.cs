/*
 * Builds a TimePassData subtype that starts already expired, with its last check stamped at
 * creation time.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class DelayRefreshNumData: TimePassData
{
    /// <summary>
    /// new hides the base factory so this one returns the derived type.
    /// </summary>
    public new static DelayRefreshNumData createForOver(int timeMax)
    {
        return new DelayRefreshNumData()
        {
            timeMax = timeMax,
            timePass = timeMax,
            _lastCheckTime = DateControl.getTimeMillis()
        };
    }
}
