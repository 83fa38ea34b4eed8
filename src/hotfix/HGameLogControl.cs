/*
 * Extends the inherited init so that, once base setup finishes, the log, ads, event-tracking and
 * Firebase push singletons receive hotfix-side utility objects. Each assignment comes before any
 * init call that follows it.
 */
using App;
using App.App;
using App.Common;
using App.Common.Config;
using App.Game;
using App.Game.Game_Event;
using App.League.Android;
using Game;
using Game.Event;
using GamePlus;
using GamePlus.activity_animation;
using GamePlus.activity_animation.animation;
using GamePlus.activity_unlock;
using GamePlus.ATracking.applovin;
using GamePlus.boss;
using GamePlus.common;
using GamePlus.customerInterface;
using GamePlus.manager;
using GamePlus.Models;
using GamePlus.utils;
using Hotfix_UI.AdWidow.LunckBoxWindow;
using OBBProject;
using src.hotfix.logUtils;
using src.hotfix.spine;
using UnityEngine;


namespace hotfix
{
    public class HGameLogControl : App.App.GameLogControl
    {

        public override void init()
        {
            // Base setup runs before any Utils is replaced.
            base.init();
            
            GamePlus.utils.GamePlusLog.Instance.Utils = new HGamePlusLogUtils();
            // Called after the assignment, so init runs on the new instance.
            GamePlus.utils.GamePlusLog.Instance.Utils.init();
            GamePlus.manager.SdkMnager.AdsSup.Utils = new HAdsSupUtils();
            GamePlus.Analysis.EventTracker.Instance().Utils = new HEventTrackerUtils();
            GamePlus.manager.SdkMnager.FirebasePush.Utils = new HFirebasePushSupUtils();
            // Push init follows its Utils assignment.
            GamePlus.manager.SdkMnager.FirebasePush.init();

        }
    }
}
