using ShineEngine;using UnityEngine;

/// <summary>
/// 物件进场上场，基础节点
/// </summary>
public class BuildItemExhibitionBaseNode : MonoBehaviour
{
    public float delayTime;
    /// <summary>
    /// 计时器
    /// </summary>
    float tickTime = 0;
    /// <summary>
    /// 是否达到演出节点
    /// </summary>
    /// <param name="tickTime"></param>
    /// <returns></returns>
    public virtual bool IsPlay(float tickTime)
    {
        // Once the delay is reached this keeps returning true until Clear. Example: with delayTime
        // 0.5 and ticks of 0.2, the calls return false, false, true (0.2, 0.4, 0.6). A delay of 0
        // or less plays at once.
        if (delayTime <= this.tickTime)
        {
            return true;
        }
        this.tickTime += tickTime;
        if (delayTime <= this.tickTime)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 动作演出
    /// </summary>
    public virtual void Play()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 演出中持续tick接口
    /// </summary>
    /// <param name="time"></param>
    public virtual void Tick(float time)
    {

    }
    /// <summary>
    /// 清理处理事件
    /// </summary>
    public virtual void Clear()
    {
        tickTime = 0;
    }
    /// <summary>
    /// 需要执行完成之后，将物件状态转为normal在该函数中调用
    /// </summary>
    public virtual void NormalState()
    {

    }
}
