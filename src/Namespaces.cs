// The game's own namespaces that a using directive names and that no type of the project fills.
// Each is declared here once, empty, so the files that name them compile unchanged.

namespace _FileLoad.config
{
}

namespace _HGame
{
}

namespace ActSkillBase
{
}

namespace Ad
{
}

namespace Advance
{
}

namespace AKit.TelemetrySystem
{
}

namespace AlriZa.AssetBundleLoader
{
}

namespace Analysis
{
}

namespace App.Common
{
}

namespace App.Common.Config
{
}

namespace App.Game
{
}

namespace App.Game.Game_Event
{
}

namespace App.League.Android
{
}

namespace Assets.GamePlus.control
{
}

namespace Assets.GamePlus.game.tri
{
}

namespace Assets.PeltaLor.utils
{
}

namespace BaseGame
{
}

namespace BaseUI
{
}

namespace battlepass
{
}

namespace Board
{
}

namespace BoardStar
{
}

namespace BoardStarHotFix
{
}

namespace buildnew
{
}

namespace buildnew.BuildingLogic
{
}

namespace buildnew.BuildingPanel
{
}

namespace buildnew.log
{
}

namespace Buried
{
}

namespace Calvodor.HGame.Control.Fooding
{
}

namespace Calvodor.HGame.Data
{
}

namespace Calvodor.HGame.Data.PersonalAdventure
{
}

namespace Calvodor.HGame.Data.Role
{
}

namespace Calvodor.HGame.Entity.Build.One
{
}

namespace Calvodor.HGame.UI.Core
{
}

namespace Calvodor.HGame.UI.Game.Build.One
{
}

namespace Calvodor.HGame.UI.Game.Lte
{
}

namespace Calvodor.HGame.UI.Game.Lte.FbRestLte
{
}

namespace Calvodor.HGame.UI.Game.Lte.Store
{
}

namespace Calvodor.HGame.UI.Game.Lte.Store.ToResidentSys
{
}

namespace Calvodor.HGame.UI.Game.Novice
{
}

namespace Calvodor.HGame.UI.Outer
{
}

namespace Calvodor.HGame.Utils
{
}

namespace Card
{
}

namespace Cfg
{
}

namespace Client
{
}

namespace CodeHotUpdate
{
}

namespace com.britelix.u1u2.engine
{
}

namespace com.zaldevex.view
{
}

namespace com.zalsavio.mergingpuzzle.game
{
}

namespace Common.Base
{
}

namespace Common.Functions.Mission
{
}

namespace CommonGame
{
}

namespace Config.Shine
{
}

namespace ConstDefine
{
}

namespace cpBuff
{
}

namespace cpShrinkAssets.hotfix
{
}

namespace Developer
{
}

namespace DlcExpand
{
}

namespace DlcExpand.DLC
{
}

namespace DlcExpand.UIBluePrints.Base
{
}

namespace DlcExpand.UIBluePrints.Commom
{
}

namespace DlcSpace
{
}

namespace Dlugin
{
}

namespace DP.Resources
{
}

namespace DPData
{
}

namespace DPUITools
{
}

namespace DPUITools.ScrollView
{
}

namespace DR
{
}

namespace EngineCore.Tools
{
}

namespace EvsatixNetwork.Proto.Role
{
}

namespace facebook
{
}

namespace Farm.Logic
{
}

namespace Feature
{
}

namespace Feature.Base
{
}

namespace Feature.Chest
{
}

namespace Feature.Interface
{
}

namespace Feature.LostConnection
{
}

namespace Feature.MiniGame
{
}

namespace Feature.MiniGame.BonusPopup
{
}

namespace Feature.TelescopicSalon
{
}

namespace Feature.Variant.Settings
{
}

namespace FenvoVan
{
}

namespace FenvoVan.Analysis
{
}

namespace FenvoVan.Config.Activity
{
}

namespace FenvoVan.Config.Base
{
}

namespace FenvoVan.Config.Bpx
{
}

namespace FenvoVan.Config.Dan
{
}

namespace FenvoVan.Config.Rank
{
}

namespace FenvoVan.Config.Spx
{
}

namespace FenvoVan.Config.Spx.Game
{
}

namespace FenvoVan.Config.Spx.Player
{
}

namespace FenvoVan.ConfigHub.Api
{
}

namespace FenvoVan.ConfigHub.Spx.Game
{
}

namespace Framework.Timeline
{
}

namespace FunctionNode
{
}

namespace Game.Activity
{
}

namespace Game.Core.Manager
{
}

namespace Game.Event
{
}

namespace game.main
{
}

namespace Game.src.core.util
{
}

namespace Game.src.db
{
}

namespace Game.src.hotfix.GameC
{
}

namespace Game.src.tips
{
}

namespace Game.Tripeaks
{
}

namespace GameBase
{
}

namespace GameCfg
{
}

namespace GameChart.Cache
{
}

namespace GameEventKey
{
}

namespace GameFunction
{
}

namespace GameFunction.Scripts.Login
{
}

namespace GameLib
{
}

namespace GameLoader.Utils
{
}

namespace GameMain
{
}

namespace GameNet.proto
{
}

namespace GamePlus.activity_animation
{
}

namespace GamePlus.activity_animation.animation
{
}

namespace GamePlus.activity_unlock
{
}

namespace GamePlus.Analysis.Interface
{
}

namespace GamePlus.ATracking.applovin
{
}

namespace GamePlus.boss
{
}

namespace GamePlus.common
{
}

namespace GamePlus.customerInterface
{
}

namespace GamePlus.Enums.Ads
{
}

namespace GamePlus.framework
{
}

namespace GamePlus.framework.events.analytics.game.param
{
}

namespace GamePlus.GPromotion
{
}

namespace GamePlus.Models
{
}

namespace GamePlus.net
{
}

namespace GamePlus.platform
{
}

namespace GamePlus.Redbox
{
}

namespace GamePlus.Redbox.Execute
{
}

namespace GamePlus.Service
{
}

namespace GamePlus.UI
{
}

namespace GamePlus.Utility
{
}

namespace GamePlus.Utils
{
}

namespace GamePlus.View
{
}

namespace gamepol
{
}

namespace GameScene
{
}

namespace Generic
{
}

namespace GGame
{
}

namespace GGame.Control
{
}

namespace giftPack
{
}

namespace Grow
{
}

namespace GuideData
{
}

namespace HappyPotions
{
}

namespace HCaChing.Base
{
}

namespace HDebug
{
}

namespace hg.SpriteSheet
{
}

namespace hg.UI.Extension.SpriteSheet
{
}

namespace hg.UI.Spine
{
}

namespace hgame
{
}

namespace hot.window
{
}

namespace HotCour
{
}

namespace HotFix
{
}

namespace hotfix.BigSeven
{
}

namespace hotfix.Bingo
{
}

namespace hotfix.BuildSlice
{
}

namespace hotfix.ChilliEatingMatch
{
}

namespace hotfix.ChilliEatingMatchGame
{
}

namespace hotfix.ClockMatch
{
}

namespace hotfix.ClusterMatch
{
}

namespace Hotfix.Codec
{
}

namespace hotfix.config
{
}

namespace hotfix.CookingPass
{
}

namespace Hotfix.DecorateDescendant
{
}

namespace Hotfix.DelayHotfixProfile
{
}

namespace hotfix.DiceTrip
{
}

namespace HotFix.DLC
{
}

namespace hotfix.entity
{
}

namespace hotfix.HDTrip.Level
{
}

namespace Hotfix.JournalistMode
{
}

namespace hotfix.logUtils
{
}

namespace hotfix.ModelBall
{
}

namespace hotfix.MovingFlake
{
}

namespace hotfix.PCCDTrip
{
}

namespace hotfix.proto.hf
{
}

namespace Hotfix.PushNext
{
}

namespace hotfix.Puzzle
{
}

namespace hotfix.PuzzleBreak
{
}

namespace hotfix.RouteBoardGame
{
}

namespace Hotfix.Script.Client_Mobile.Hotfix.Logic.Part.HumanRace
{
}

namespace Hotfix.src.game.view.tool
{
}

namespace Hotfix.SwitchScene
{
}

namespace hotfix.triplepeek
{
}

// HActivityPart names these. Code inside namespace hotfix that means the global Tripeaks.Utils writes global:: for it.
namespace hotfix.Tripeaks.BoardGame
{
}

namespace hotfix.Tripeaks.Level
{
}

namespace hotfix.Tripeaks.Utils
{
}

namespace Hotfix.Turn
{
}

namespace Hotfix.Utils
{
}

namespace Hotfix.Work9.Lttle
{
}

namespace Hotfix.Work9.Lttle.Car
{
}

namespace HotFix_Project
{
}

namespace Hotfix_UI.AdWidow.LunckBoxWindow
{
}

namespace HotfixAndMainCommonCode
{
}

namespace HotfixCommon
{
}

namespace HotfixCommonTools
{
}

namespace HotfixCore
{
}

namespace HotfixData
{
}

namespace HotUI
{
}

namespace Impl
{
}

namespace Impl.Rollover
{
}

namespace InGame.scripts.manager
{
}

namespace Logic.Bean
{
}

namespace Logic.Data
{
}

namespace Logic.SceneControl.Control.BuildNew
{
}

namespace Logic.UI.CheckPoint
{
}

namespace Logic.UI.Compass
{
}

namespace Logic.UI.UIMainPanel
{
}

namespace MainGame
{
}

namespace MapCat
{
}

namespace MessageCenter
{
}

namespace MimeLin
{
}

namespace Msg.ClientMessage
{
}

namespace Msg.CommonMessage
{
}

namespace NativeStart
{
}

namespace NCommon
{
}

namespace OBBProject
{
}

namespace OfflineRes
{
}

namespace Ota.Common
{
}

namespace PeltaLor.Browser
{
}

namespace PeltaLor.MGAdsPlugin
{
}

namespace PeltaLorUiLogic
{
}

namespace PFunction
{
}

namespace PritaVik
{
}

namespace ProjectDV
{
}

namespace proto.hf
{
}

namespace Purchasing
{
}

namespace Purchasing.Common
{
}

namespace Rennolia.Game
{
}

namespace ScratchCard
{
}

namespace Sdk
{
}

namespace SGuideLine
{
}

namespace shine.net.attri
{
}

namespace ShineUI
{
}

namespace ShineUnityDrawTools
{
}

namespace SimpleTipUI
{
}

namespace SLG
{
}

namespace SLGMessage
{
}

namespace SMGame
{
}

namespace spine.core.impl
{
}

namespace Sprite1
{
}

namespace src.common
{
}

namespace src.common.util
{
}

namespace src.common.view
{
}

namespace src.core.time
{
}

namespace src.core.time.data
{
}

namespace src.core.ui
{
}

namespace src.game.Card
{
}

namespace src.game.card
{
}

namespace src.game.common.helper
{
}

namespace src.game.config
{
}

namespace src.game.config.cardCollect
{
}

namespace src.game.config.common
{
}

namespace src.game.config.jewelMerge
{
}

namespace src.game.flowType
{
}

namespace src.game.manager
{
}

namespace src.game.model.env
{
}

namespace src.game.model.sprite.player
{
}

namespace src.game.model.table.config
{
}

namespace src.game.op.activityBox
{
}

namespace src.game.repository
{
}

namespace src.game.scene
{
}

namespace src.game.ui
{
}

namespace src.game.view.anim
{
}

namespace src.game.view.tool.center
{
}

namespace src.game.view.uielement
{
}

namespace src.hotfix.cfg
{
}

namespace src.hotfix.component.Building
{
}

namespace src.hotfix.component.interactive.InteractiveUtils
{
}

namespace src.hotfix.component.outcomeGenes
{
}

namespace src.hotfix.component.Tripeaks.Achievement
{
}

namespace src.hotfix.component.Tripeaks.Activity.Dd
{
}

namespace src.hotfix.component.Tripeaks.Activity.Notification
{
}

namespace src.hotfix.component.Tripeaks.Part
{
}

namespace src.hotfix.component.Tripeaks.Ui.nightmare
{
}

namespace src.hotfix.component.Tripeaks.Utils.events
{
}

namespace src.hotfix.confSection
{
}

namespace src.hotfix.data.b2c.hall
{
}

namespace src.hotfix.data.logInfo
{
}

namespace src.hotfix.firebase
{
}

namespace src.hotfix.manager.logManager
{
}

namespace src.hotfix.spine
{
}

namespace src.hotfix.tree.config.utils
{
}

namespace src.hotfix.ui2.PrerogativeGift
{
}

namespace src.hotfix.util
{
}

namespace src.hotfix.view.game
{
}

namespace src.hotfixDriver
{
}

namespace src.logic.equip
{
}

namespace src.logUtils
{
}

namespace src.tools
{
}

namespace src.utils.analysts
{
}

namespace SScene.Handle
{
}

namespace StarTrek
{
}

namespace StormUnity.View
{
}

namespace StormUnity.View.widget
{
}

namespace SydaRen
{
}

namespace Sylalio.Effect.impl
{
}

namespace Sylalio.Event
{
}

namespace Sylalio.Network
{
}

namespace Table
{
}

namespace Todo
{
}

namespace trip.game.GamePlus.GBoost
{
}

namespace trip.gameplay
{
}

namespace trip.weekend
{
}

namespace TriPeaks.Activity.Event
{
}

namespace TriPeaks.Activity.NightmareSheep
{
}

namespace TriPeaks.Activity.OperationsActivity1
{
}

namespace TriPeaks.ActivityPool
{
}

namespace TriPeaks.Ball
{
}

namespace TriPeaks.Bean
{
}

namespace TriPeaks.Bubble
{
}

namespace TriPeaks.Bus
{
}

namespace TriPeaks.Cache
{
}

namespace Tripeaks.Card
{
}

namespace TriPeaks.Card.CardSBNode
{
}

namespace TriPeaks.Card.Config.Tripeaks
{
}

namespace TriPeaks.Card.CSBehaviour
{
}

namespace TriPeaks.Card.InGameUI
{
}

namespace TriPeaks.Card.Scene
{
}

namespace TriPeaks.Card.Snack
{
}

namespace TriPeaks.Card.SpareAlgrithm
{
}

namespace TriPeaks.Card.TwentyOne
{
}

namespace TriPeaks.CardUI
{
}

namespace TriPeaks.Chain
{
}

namespace TriPeaks.Channel.HuaWei
{
}

namespace TriPeaks.Chapter
{
}

namespace TriPeaks.Chest
{
}

namespace TriPeaks.Cloud
{
}

namespace TriPeaks.Coin.adapt
{
}

namespace TriPeaks.Common
{
}

namespace TriPeaks.Common.Experiment
{
}

namespace Tripeaks.Common.Functions.HotReload
{
}

namespace TriPeaks.Common.Utils.Activity
{
}

namespace TriPeaks.Common.Utils.Activity.ActivityCalendar
{
}

namespace Tripeaks.CommonGame.UtilBox
{
}

namespace Tripeaks.CommonInterface.ScriptableObject
{
}

namespace Tripeaks.Component
{
}

namespace TriPeaks.Component.Utils
{
}

namespace TriPeaks.Config
{
}

namespace TriPeaks.config
{
}

namespace Tripeaks.Config
{
}

namespace TriPeaks.ConfigData
{
}

namespace TriPeaks.Configs
{
}

namespace TriPeaks.Configuration
{
}

namespace Tripeaks.ConstData
{
}

namespace TriPeaks.Container
{
}

namespace TriPeaks.Core
{
}

namespace Tripeaks.Core
{
}

namespace Tripeaks.Core.Extension
{
}

namespace Tripeaks.Core.Json
{
}

namespace TriPeaks.Currency
{
}

namespace TriPeaks.Data.Card
{
}

namespace TriPeaks.Data.Main.Activity
{
}

namespace TriPeaks.DataControllers
{
}

namespace Tripeaks.DataModule.Functions.LevelRoadMap
{
}

namespace Tripeaks.DataModule.Functions.Puzzle
{
}

namespace TriPeaks.Debugger
{
}

namespace TriPeaks.DebugToolUI.DebugLog
{
}

namespace TriPeaks.Defines
{
}

namespace TriPeaks.Dialog
{
}

namespace TriPeaks.DLC.MainLogic.Function
{
}

namespace TriPeaks.DoTweenPlus
{
}

namespace TriPeaks.Enum
{
}

namespace TriPeaks.EnumDeclare.Activity
{
}

namespace Tripeaks.Error.PlayerSave
{
}

namespace TriPeaks.Euqip.AdventureTicket
{
}

namespace Tripeaks.ExcavateMaze
{
}

namespace TriPeaks.Extention
{
}

namespace TriPeaks.Factory.impl.Tripeaks
{
}

namespace TriPeaks.Feature.TriPeaks.InstantReward
{
}

namespace TriPeaks.Fish
{
}

namespace Tripeaks.Framework.Animation
{
}

namespace Tripeaks.Framework.Audio
{
}

namespace Tripeaks.Framework.Chat
{
}

namespace Tripeaks.Framework.CoroutineHelper
{
}

namespace Tripeaks.Framework.Event
{
}

namespace Tripeaks.Framework.Event.game
{
}

namespace Tripeaks.Framework.Event.net
{
}

namespace Tripeaks.Framework.Language
{
}

namespace Tripeaks.Framework.Platform
{
}

namespace Tripeaks.Framework.ResourceLoader
{
}

namespace Tripeaks.Framework.Tool
{
}

namespace Tripeaks.Framework.UI.TipBox
{
}

namespace Tripeaks.Framework.UI.UGUI
{
}

namespace Tripeaks.Function
{
}

namespace TriPeaks.Game
{
}

namespace Tripeaks.Game
{
}

namespace TriPeaks.Game.Group
{
}

namespace Tripeaks.Game.subGame
{
}

namespace TriPeaks.Game.Tripeaks
{
}

namespace TriPeaks.Gameplay
{
}

namespace Tripeaks.GameSys
{
}

namespace TriPeaks.GDataModel
{
}

namespace TriPeaks.GollKeeper
{
}

namespace TriPeaks.Handle
{
}

namespace TriPeaks.Helper
{
}

namespace Tripeaks.HGameData
{
}

namespace TriPeaks.HintSystem
{
}

namespace Tripeaks.History
{
}

namespace Tripeaks.Hongkong
{
}

namespace TriPeaks.HotFix
{
}

namespace TriPeaks.Hotfix
{
}

namespace Tripeaks.Hotfix.Utility
{
}

namespace TriPeaks.Instrument
{
}

namespace TriPeaks.Level
{
}

namespace Tripeaks.Level
{
}

namespace TriPeaks.Ligthup
{
}

namespace Tripeaks.LvUp
{
}

namespace TriPeaks.MagicFrame
{
}

namespace TriPeaks.Main.Card
{
}

namespace TriPeaks.Main.Data
{
}

namespace TriPeaks.Main.UIExtern
{
}

namespace TriPeaks.Manager
{
}

namespace Tripeaks.Manager
{
}

namespace TriPeaks.MatchTimes
{
}

namespace TriPeaks.Media
{
}

namespace TriPeaks.MiniGame
{
}

namespace Tripeaks.MiniGame.CarPuzzle
{
}

namespace TriPeaks.MiniGame.HCardSolitaire
{
}

namespace TriPeaks.MiniGame.Task
{
}

namespace TriPeaks.MiniGame.Task.Config
{
}

namespace TriPeaks.MiniGame.Task.GUI
{
}

namespace TriPeaks.MiniGame.Task.GUI.Dlg
{
}

namespace TriPeaks.MiniGame.ThreeClear.Task.GUI
{
}

namespace TriPeaks.Module
{
}

namespace Tripeaks.ModuleSystem.Match
{
}

namespace TriPeaks.Monster
{
}

namespace Tripeaks.Net
{
}

namespace Tripeaks.NetCommon
{
}

namespace TriPeaks.NodeBubble
{
}

namespace TriPeaks.ObjectPool
{
}

namespace TriPeaks.PathFinding
{
}

namespace Tripeaks.Photon
{
}

namespace TriPeaks.PixelCat
{
}

namespace TriPeaks.Platform
{
}

namespace Tripeaks.Platform.Unity.manager
{
}

namespace Tripeaks.Platform.Unity.view
{
}

namespace Tripeaks.Platform.Unity.view.mainview
{
}

namespace Tripeaks.RemoteConfig
{
}

namespace TriPeaks.Request
{
}

namespace Tripeaks.Response
{
}

namespace TriPeaks.Runtime
{
}

namespace TriPeaks.Settings
{
}

namespace TriPeaks.Sheep
{
}

namespace TriPeaks.Skeleton.Role
{
}

namespace TriPeaks.Skin
{
}

namespace Tripeaks.Slots
{
}

namespace Tripeaks.Slots.view
{
}

namespace TriPeaks.SoundClip
{
}

namespace TriPeaks.StarLightning
{
}

namespace TriPeaks.Store.fsm.Tripeaks
{
}

namespace TriPeaks.Store.fsm.Tripeaks.State
{
}

namespace TriPeaks.Table
{
}

namespace TriPeaks.Task
{
}

namespace TriPeaks.Test
{
}

namespace TriPeaks.Tool
{
}

namespace TriPeaks.Topic
{
}

namespace TriPeaks.Trap
{
}

namespace TriPeaks.Tree
{
}

namespace TriPeaks.UGUI
{
}

namespace Tripeaks.UI
{
}

namespace TriPeaks.UI.CardHandle
{
}

namespace TriPeaks.UI.Hotfix
{
}

namespace TriPeaks.UIView
{
}

namespace TriPeaks.UIView.GameUI
{
}

namespace TriPeaks.UIView.GameUI.NoviceGuideSystem
{
}

namespace TriPeaks.Util
{
}

namespace TriPeaks.Utils
{
}

namespace Tripeaks.Utils.config
{
}

namespace Tripeaks.Utils.Data
{
}

namespace Tripeaks.Utils.events
{
}

namespace Tripeaks.Utils.window
{
}

namespace TriPeaks.VisualHelpers
{
}

namespace TriPeaks.World
{
}

namespace TripeaksStar
{
}

namespace Tutorial
{
}

namespace tutorial
{
}

namespace Tutorial.Utility
{
}

namespace UI
{
}

namespace UI.Banquet
{
}

namespace UI.Coffee.UIExtensions
{
}

namespace UI.Common
{
}

namespace UI.Core
{
}

namespace UI_communityGiftInfoItem
{
}

namespace UI_communityGiftUI
{
}

namespace UICommon.card
{
}

namespace UltimateFrame
{
}

namespace UnityExtends
{
}

namespace UnityProject.Hotfix
{
}

namespace UnityUtilsSpace
{
}

namespace UXExtension
{
}

namespace VirtualNet
{
}

namespace ZFLog
{
}
