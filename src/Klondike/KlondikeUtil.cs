/*
 * Shared constants for the Klondike game (asset paths, animation timings, score values, layout
 * sizes) and helpers that turn a pile type and column into a world position or parent Transform
 * through a KlondikeUiAdapter. Pile slots are looked up as children named "Image" followed by the
 * column number, and tableau cards are additionally shifted down by TABLEAU_INDEX_OFFSET for each
 * card index.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace Klondike;

public static class KlondikeUtil
{
    /// <summary>
    /// Paths of the card root, front and back prefabs.
    /// </summary>
    public static readonly string CARD_NODE_ROOT_PREFABS_PATH_S = "prefabs/klondike/CardNodeRoot.prefab";
    
    public static readonly string FRONT_NODE_PREFABS_PATH_S = "prefabs/klondike/Front.prefab";

    public static readonly string BACK_NODE_PREFABS_PATH_S = "prefabs/klondike/Back.prefab";

    // 卡牌正面图片路径
    public static readonly string FRONT_CARD_PATH_2 = "png/card/Card_1/{0}.png"; 
    public static readonly string FRONT_CARD_PATH_3 = "png/card/cardFront/Card_1.png";

    // 卡牌背面图片路径
    public static readonly string BACK_NODE_BUNDLE_PATH_S = "png/cardSkin/Card_Back_1.png";
    
    // 卡组的特殊卡牌，都是S,C结尾的
    public static readonly int BLACK_BIG_CARD_START_INDEX_I = 26;

    /// <summary>
    /// Unity appends "(Clone)" to the names of instantiated objects, so this matches a spawned
    /// CardNodeRoot prefab.
    /// </summary>
    public static readonly string CARD_PREFAB_ROOT_NAME = "CardNodeRoot(Clone)";

    // 翻转到前面的时间
    public static readonly float TURN_BACK_TO_FRONT_TIME_F = 0.1f;
    
    // 翻转到后面的时间
    public static readonly float TURN_FRONT_TO_BACK_TIME_F = 0.1f;

    // 节点底部矩形大小
    public static readonly Vector2 NODE_RECT_SIZE_VECTOR2 = new Vector2(178f, 264f);
    
    // 开始恢复卡牌位置的时间
    public static readonly float RESUME_MOVE_CARD_TIME = 0.1f;

    // 开始自动排序，卡牌移动的时间
    public static readonly float AUTO_MOVE_CARD_TIME = 0.2f;
    
    // 开始自动排序，卡牌移动的间隔
    public static readonly float AUTO_COMPLETE_INTERVAL_TIME = 0.1f;
    
    // 移动卡牌的缓动，动画卡牌和实体卡牌保持一致
    public static readonly Ease MOVE_EASE = Ease.InOutCubic;

    // 洗牌操作左右动画移动时间
    public static readonly float SHUFFLE_MOVE_TIME = 0.3f;
    /// <summary>
    /// Duration of the exchange step of the shuffle animation, alongside SHUFFLE_MOVE_TIME.
    /// </summary>
    public static readonly float SHUFFLE_EXCHANGE_TIME = 0.3f;
    // 洗牌移动距离
    public static readonly float SHUFFLE_EXCHANGE_DISTANCE = 50f;
    
    // 洗牌重新放置卡牌到其他桌面的时间
    public static readonly float RELOCATE_MOVE_TIME = 0.4f;
    
    // 点牌背翻转的时间
    public static readonly float MAGIC_MOVE_CARD_TIME = 0.2f;
    
    // 点牌背的升降时间
    public static readonly float MAGIC_UP_CARD_TIME = 0.3f;
    // 点牌背的升降距离
    public static readonly float MAGIC_UP_CARD_DISTANCE = 50f;
    // 摇晃牌背的时间
    public static readonly float MAGIC_SHAKE_CARD_TIME = 0.3f;
    // 摇晃牌背的角度
    public static readonly float MAGIC_SHAKE_CARD_ANGLE = 15;


    // 桌面卡牌每一张是偏移的
    public static readonly float TABLEAU_INDEX_OFFSET = 0.32f;
    // 抬起卡牌到这个距离才会开始移动
    public static readonly float DRAG_START_DISTANCE = 1000;

    #region 分数

    /// <summary>
    /// Points awarded per move; the two moves score 5 and 10 respectively.
    /// </summary>
    public static readonly int SCORE_WASTE_TO_TABLEAU = 5;    // 从废牌堆到桌面牌堆 5分 

    public static readonly int SCORE_TABLEAU_TO_FOUNDATION = 10; // 从桌面牌堆到收牌区 10分
    #endregion

    // 分数变化的移动距离
    public static readonly Vector3 SCORE_CHANGE_MOVE = new Vector3(0, 100);
    // 分数变化的时间
    public static readonly float SCORE_CHANGE_TIME = 0.5f;

    /// <summary>
    /// Foundation, Stock and Waste ignore index. For Tableau with list 2 and index 3, the result is
    /// child Image2's position shifted down by 0.32 * 3 = 0.96 units. An unlisted type returns the
    /// zero vector, and a missing child makes Find return null, so reading position throws.
    /// </summary>
    public static Vector3 GetUiPosition(KlondikeUiAdapter adapter, KlondikeCardType type,
        int list = 0, int index = 0)
    {
        Vector3 position = new Vector3();
        switch (type)
        {
            case KlondikeCardType.Foundation:
                position = adapter.Foundation.transform.Find("Image" + list).position;
                break;
            case KlondikeCardType.Stock:
                position = adapter.Stock.transform.Find("Image" + list).position;
                break;
            case KlondikeCardType.Waste:
                position =  adapter.Waste.transform.Find("Image" + list).position;
                break;
            case KlondikeCardType.Tableau:
                position = adapter.Tableau.transform.Find("Image" + list).position;
                position += Vector3.down * TABLEAU_INDEX_OFFSET * index;
                break;
        }
        return position;
    }

    /// <summary>
    /// Returns the same "Image{list}" child used by GetUiPosition, or null for an unlisted type or
    /// a missing child.
    /// </summary>
    public static Transform GetParent(KlondikeUiAdapter adapter, KlondikeCardType type, int list = 0)
    {
        switch (type)
        {
            case KlondikeCardType.Foundation:
                return adapter.Foundation.transform.Find($"Image{list}");
            case KlondikeCardType.Stock:
                return adapter.Stock.transform.Find($"Image{list}");
            case KlondikeCardType.Waste:
                return adapter.Waste.transform.Find($"Image{list}");
            case KlondikeCardType.Tableau:
                return adapter.Tableau.transform.Find($"Image{list}");
            default:
                return null;
        }
    }

    /// <summary>
    /// Builds a card and immediately initializes it with the adapter, manager and card number.
    /// </summary>
    public static KlondikeCard CreateCard(KlondikeUiAdapter adapter, KlondikeManager manager, int num)
    {
        KlondikeCard klondikeCard = new KlondikeCard();
        klondikeCard.Init(adapter, manager, num);
        return klondikeCard;
    }

    /// <summary>
    /// A point 2 world units to the right of the first waste slot.
    /// </summary>
    public static Vector3 GetShufflePosition(KlondikeUiAdapter adapter)
    {
        return adapter.Waste.transform.Find("Image0").position + Vector3.right * 2f;
    }

    /// <summary>
    /// Returns an offset within plus or minus deltaX and deltaY, with z at 0, because the Vector2
    /// is converted to a Vector3.
    /// </summary>
    public static Vector3 RandomPosition(float deltaX, float deltaY)
    {
        return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }
    
    // 缩放屏幕大小到设计大小
    public readonly static float WIDTH_RADIO = (float)BaseSetting.Real_Width / Screen.width;
    /// <summary>
    /// Both ratios are computed once, when the static class is initialized, from the screen size at
    /// that moment. For example, a design width of 1080 on a 2160-pixel screen gives 0.5.
    /// </summary>
    public readonly static float HEIGHT_RADIO = (float)BaseSetting.Real_Height / Screen.height;
    // 分数飞行的时间增量
    public static readonly float FLY_SCORE_INTERVAL = 0.03f;
    // 飘分飞行时间
    public static readonly float FLY_SCORE_TIME = 0.8f;
    // 飘分最大数量（防止卡）
    public static readonly int FLY_SCORE_MAX_COUNT = 15;
    // 分数增加缩放动画缩放倍率
    public static readonly float SCORE_UP_SCALE = 1.2f;
    // 分数增加缩放动画缩放时间
    public static readonly float SCORE_UP_SCALE_TIME = 0.2f;
    // 分数增加缩放动画滚动时间
    public static readonly float SCORE_UP_SCROLL_TIME = 0.05f;
    // 额外分数的位置
    public static readonly Vector2 EXTRA_SCORE_POSITION = new Vector2(0, -170);
    // 额外分数的飞行时间
    public static readonly float EXTRA_SCORE_FLY_TIME = 1f;
    // 额外分数的缩放倍率
    public static readonly float EXTRA_SCORE_SCALE = 1.5f;
    // 额外分数的缩放时间
    public static readonly float EXTRA_SCORE_SCALE_TIME = 0.5f;
    // 额外分数的滚动时间
    public static readonly float EXTRA_SCORE_SCROLL_TIME = 0.8f;
    // 额外分数的停驻时间
    public static readonly float EXTRA_SCORE_HOLD_TIME = 1f;
    /// <summary>
    /// Pivot at the left edge, vertically centred; the next pivot is the exact centre.
    /// </summary>
    public static readonly Vector2 LEFT_MIDDLE_PIVOT_VECTOR2 = new Vector2(0, 0.5f);
    public static readonly Vector2 CENTER_PIVOT_VECTOR2 = new Vector2(0.5f,0.5f);
    // 从备用牌堆到手牌中的移动时间
    public readonly static float MOVE_SPARE_TO_HAND_TIME_F = 0.09f;
    // 卡牌点击缩放
    public readonly static float CLICK_SCALE = 1.1f;
    //卡牌点击缩放动画时间
    public readonly static float CLICK_SCALE_TIME = 0.1f;
    // 无操作摇晃卡牌的角度
    public readonly static float NO_OPERATION_SHAKE_CARD_ANGLE = 10;
    // 无操作摇晃卡牌的时间
    public readonly static float NO_OPERATION_SHAKE_CARD_TIME = 0.2f;
}
