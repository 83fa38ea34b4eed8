/*
 * Base for maze barrier behaviour: Init stores a completion callback and clears isFinish,
 * subclasses override UpdateView and ExecuteAction, and ActionOver finishes.
 */
using System;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ExcavateMazeBarrierBase
    {
        public HPlayer hme = HGameC.player;
        public System.Action _finishCb;
        //行动是否完成
        public bool isFinish;
        //绑定绘制数据
        public ExcavateMazeItemData Data;

        //初始化
        public virtual void Init(System.Action finishCb = null)
        {
            _finishCb = finishCb;
            isFinish = false;
        }

        //更新View视图
        public virtual void UpdateView(int stpe)
        {

        }
        
        //执行变更动作 用于震动 一同执行动画等
        public virtual void ExecuteAction()
        {
            
        }
        

        /// <summary>
        /// Clears the data's refresh flag, marks the action finished, then invokes and drops the
        /// callback so it fires once.
        /// </summary>
        public virtual void ActionOver()
        {
            if (Data != null)
            {
                Data.isRefresh = false;
            }
            
            isFinish = true;
            _finishCb?.Invoke();
            _finishCb = null;
        }
    }
}
