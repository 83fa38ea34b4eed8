/*
 * Binds one function-building tip view: a button, an icon loader and a red marker found under
 * "bg". SetData looks up the config for a function id and type, shows its icon and remembers both
 * values. A click then runs that function with the remembered values.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using hotfix;

public class FunctionBuildTipsData : SceneTipsData
{
    private UIButton btn;
    private UIImageLoader iconImg;
    private GameObject redObj;
    private int m_functionId;

    private int m_functionType;

    protected override void Init()
    {
        base.Init();
        //创建UIButton脚本
        btn = new UIButton();
        // Init depends on transform already being set by the component's CreateData.
        btn.init(transform.gameObject);

        //创建UIImageLoader脚本
        iconImg = new UIImageLoader();
        //传入物体
        iconImg.init(transform.Find("bg/icon").gameObject);

        redObj = transform.Find("bg/red").gameObject;

        btn.click = BtnClick;
    }

    public void SetData(int functionId, int type)
    {
        var config = GFunctionBuildingConfig.getG(functionId, type);
        if (config == null)
        {
            // With no config, the previous id, type and icon stay in place, so a click still runs
            // the earlier function.
            return;
        }

        m_functionId = functionId;
        m_functionType = type;
        iconImg.load(config.icon);
        // The red marker is hidden on every successful SetData.
        redObj.SetActive(false);
    }

    void BtnClick()
    {
        BuildFunctionComponent.ExcuteFunction(m_functionId, m_functionType);
    }
}
