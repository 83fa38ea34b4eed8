/*
 * Lets Klondike code reach the same UI nodes across three generated inner UI models (klondike,
 * miniKlondike and subKlondike) through one set of properties. Each property switches on the
 * current model type and returns that model's matching node, or null for any other type.
 * ImageScore maps to Image_aimScore on the mini model and is null for the sub model. The
 * constructor and UpdateUiModel both log an error for an unsupported type but still store it, so
 * every property then yields null.
 */
using ShineEngine;

namespace Klondike;

/// <summary>
/// 适配纸牌接龙UI和小游戏UI的差异
/// </summary>
public class KlondikeUiAdapter
{
    /// <summary>
    /// The current UI model; every property reads it again on each access.
    /// </summary>
    private UIModel _uiModel;

    public KlondikeUiAdapter(UIModel uiModel)
    {
        // An unsupported model is only logged and is still assigned, so later property reads
        // return null rather than throwing here.
        if(uiModel is not UIModel_klondikeInnerUI  and not UIModel_miniKlondikeInnerUI and not UIModel_subKlondikeInnerUI)
        {
            Ctrl.errorLog("不支持的纸牌接龙UI类型");
        }

        _uiModel = uiModel;
    }

    /// <summary>
    /// Swapping the model redirects all later property reads, but UIObjects that callers fetched
    /// earlier still point to the old model.
    /// </summary>
    public void UpdateUiModel(UIModel uiModel)
    {
        if (uiModel is not UIModel_klondikeInnerUI and not UIModel_miniKlondikeInnerUI and not UIModel_subKlondikeInnerUI)
        {
            Ctrl.errorLog("不支持的纸牌接龙UI类型");
        }

        _uiModel = uiModel;
    }
    
    /// <summary>
    /// 桌面牌
    /// </summary>
    public UIObject Table => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.table,
        UIModel_miniKlondikeInnerUI model => model.table,
        UIModel_subKlondikeInnerUI model => model.table,
        _ => null
    };

    /// <summary>
    /// 收牌列表
    /// </summary>
    public UIObject Foundation => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.foundation,
        UIModel_miniKlondikeInnerUI model => model.foundation,
        UIModel_subKlondikeInnerUI model => model.foundation,
        _ => null
    };
    
    /// <summary>
    /// 翻牌堆
    /// </summary>
    public UIObject Stock => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.stock, 
        UIModel_miniKlondikeInnerUI model => model.stock, 
        UIModel_subKlondikeInnerUI model => model.stock,
        _ => null
    };

    /// <summary>
    /// 废牌堆
    /// </summary>
    public UIObject Waste => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.waste, 
        UIModel_miniKlondikeInnerUI model => model.waste,
        UIModel_subKlondikeInnerUI model => model.waste,
        _ => null
    };
    
    /// <summary>
    /// 桌面牌列
    /// </summary>
    public UIObject Tableau => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.tableau, 
        UIModel_miniKlondikeInnerUI model => model.tableau, 
        UIModel_subKlondikeInnerUI model => model.tableau,
        _ => null
    };
    
    /// <summary>
    /// 分数
    /// </summary>
    public UIObject ImageScore => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.Image_score, 
        UIModel_miniKlondikeInnerUI model => model.Image_aimScore, 
        UIModel_subKlondikeInnerUI =>null,
        _ => null
    };
    
    /// <summary>
    /// 底部提示
    /// </summary>
    public UIObject SpineHint => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.Spine_hint, 
        UIModel_miniKlondikeInnerUI model => model.Spine_hint, 
        UIModel_subKlondikeInnerUI model => model.Spine_hint, 
        _ => null
    };
    
    /// <summary>
    /// 中间提示
    /// </summary>
    public UIObject SpineHint2 => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.Spine_hint2, 
        UIModel_miniKlondikeInnerUI model => model.Spine_hint2, 
        UIModel_subKlondikeInnerUI model => model.Spine_hint2,
        _ => null
    };
    
    /// <summary>
    /// 侧边提示，左
    /// </summary>
    public UIObject SpineHint3 => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.Spine_hint3,
        UIModel_miniKlondikeInnerUI model => model.Spine_hint3, 
        UIModel_subKlondikeInnerUI model => model.Spine_hint3, 
        _ => null
    };
    
    /// <summary>
    /// 侧边提示，右（Spine_hint4）
    /// </summary>
    public UIObject SpineHint4 => _uiModel switch
    {
        UIModel_klondikeInnerUI model => model.Spine_hint4, 
        UIModel_miniKlondikeInnerUI model => model.Spine_hint4, 
        UIModel_subKlondikeInnerUI model => model.Spine_hint4, 
        _ => null
    };
}
