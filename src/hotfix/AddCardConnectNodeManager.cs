/*
 * Picks which add-card connect-node config applies to the current player and decides when its rope
 * display should appear. GetFunctionId walks every config and keeps the id of one whose mapped
 * activity the player can join. CheckNeedShowRope compares the next purchase count of the add-card
 * prop with that config's threshold. CheckIsFunction only tests whether a config exists for an id.
 */
using ShineEngine;
using TriPeaks.Global;

namespace hotfix
{
    /// <summary>
    /// 刷卡加化节点机制管理类
    /// </summary>
    public class AddCardConnectNodeManager : Singleton<AddCardConnectNodeManager>
    {
        /// <summary>
        /// Set from HGameC.player when the singleton is constructed, so it keeps that player
        /// reference afterwards.
        /// </summary>
        public HPlayer hme = HGameC.player;
        public int GetFunctionId()
        {
            // Stays 0 when no config's activity can be joined; the loop never stops early, so if
            // several can be joined the last one visited wins.
            var functionId = 0;
            //获取节点机制的相关配置
            GActivityAddCardConnectNodeConfig.getGDic().forEachValue(config =>
            {
                var activeOpenId = GActivityConfig.getIDByFunctionID(config.id);
                if (hme.hactivity.checkCanJoinActivityForG(activeOpenId))
                {
                    functionId = config.id;
                }
            });
            return functionId;
        }

        /// <summary>
        /// 检测是否需要开启缠绕技能展示
        /// </summary>
        /// <param name="functionId">当前机制的id</param>
        /// <returns></returns>
        public bool CheckNeedShowRope(int functionId)
        {
            GActivityAddCardConnectNodeConfig config = GActivityAddCardConnectNodeConfig.getG(functionId);
            //刷卡+1 如果是大于大刷新的频率 就显示
            int hasBuyTimes = HGameC.card.GetCardSceneBase().GetGamePropPart().getBuyPropTimes(ConstData.item_add_card) + 1;
            if (hasBuyTimes >= config.addCardTimesShow)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 判断是否是本玩法需要展示的功能id
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public static bool CheckIsFunction(int functionId)
        {
            
            return GActivityAddCardConnectNodeConfig.getG(functionId) != null;
        }
    }
}
