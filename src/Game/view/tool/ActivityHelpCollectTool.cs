/*
 * Shows or hides a collect element for an activity or another list entry, with the item icon
 * chosen by function ID. The public initData(int, bool) resolves the function ID, fetches the
 * icon, and calls initData(string) to show or hide the element. It then checks the image-help
 * configs, which can hide the element again.
 */
using System.Linq;
using UnityEngine;

namespace src.game.view.tool
{
     public  class ActivityHelpCollectTool
    {
        /// <summary> ui </summary>
        private UIElement_activityHelpCollect _model;
        /// <summary>
        /// Taken once in the constructor from the icon's sizeDelta height, and passed to the image
        /// setup on every icon load.
        /// </summary>
        private float iconHeight = 0;
       /// <summary> 构造方法 </summary>
        public ActivityHelpCollectTool(UIElement_activityHelpCollect model)
        {
            _model = model;
            iconHeight = _model.icon.transform.sizeDelta.y;
        }
        public void initData(int afId,bool isActivity)
        {
            // Stays 0 when an activity config lookup returns null, so the icon is then requested
            // for function 0.
            int functionId = 0;
            if(isActivity){//根据活动条目传过了功能ID
                GActivityConfig staticInfo =  GActivityConfig.getG(afId);
                if (staticInfo != null)
                {
                    functionId=staticInfo.functionID;
                }
            }else{//其他列表的 功能ID直接传过来就行了
                functionId=afId;
            }
            string icon=HGameC.player.collectExchange.getItemIcon(functionId);

            initData(icon);
            
            // Runs after initData(icon), so a matching config with isHideCollect set hides the
            // element even when an icon was found and shown; configs must match both afId and the
            // isActivity flag.
            if(
                GActivityImageHelpConfig
                .getGDic()
                .Where(c=>c.afId==afId&&c.isActivity==isActivity)
                .OrderBy(c=>c.index)
                .Any(config =>config.isHideCollect)
                ){//判断是否要隐藏收藏按钮
                _model.setActive(false);
            }
        }
        public void initData(string icon)
        {
            // An empty icon string hides the element instead of loading an image.
            if (!ExtendMethodUtils.isEmpty(icon))
            {
                _model.setActive(true);
                _model.Text_collect.setString(GTextEnum.Event_higherlevel);
                ShineEngine.GViewUtils.SetImageItem(_model.icon.imageLoader, iconHeight, true);
                _model.icon.load(icon);
            }
            else
            {
                _model.setActive(false);
            }

        }

    
 
      
    }
}
