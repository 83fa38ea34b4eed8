/*
 * Plays a short celebration when a personal-adventure room is completed. On enter it hides its
 * content and waits 310 ms. It then takes a snapshot of the room into a texture owned by
 * _roomTexture, and scales that image up, holds it, and shrinks it away. After that, the room's
 * tracked furniture is hidden and shown again one piece every 250 ms, followed by a star effect
 * and a timed hide. Each step checks again that the player is still in the personal adventure,
 * because timers separate them. The texture is destroyed whenever it is replaced and in dispose,
 * and onExit lifts the building input block.
 */
using DG.Tweening;
using Game;
using ShineEngine;
using Spine.Unity;
using TriPeaks.Global;
using UnityEngine;

/// <summary>
/// 小样式的房间完成界面
/// </summary>
public class HRoomCompletedLteUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_roomCompletedLteUI _model;

    /// <summary>
    /// The background's designed alpha, saved in init so SetRootActive can restore it after setting
    /// it to 0.
    /// </summary>
    private float _maskAlpha;

    private Texture2D _roomTexture;

    /// <summary>
    /// Milliseconds between revealing each furniture piece; it also sets when the star effect
    /// starts.
    /// </summary>
    private const int ItemBuildInterval = 250;

    protected override UIModel createModel()
    {
        return _model = new UIModel_roomCompletedLteUI();
    }

    protected override void init()
    {
        base.init();
        _maskAlpha = _model.Image_Bg.image.color.a;
    }

    protected override void dispose()
    {
        if (_roomTexture != null)
        {
            Object.Destroy(_roomTexture);
            _roomTexture = null;
        }
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        if (!Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
        {
            hide();
            return;
        }

        SetRootActive(false);
        // The room image starts at zero scale so PlayAnimation can grow it from nothing.
        _model.rawImageRoot.transform.localScale = Vector3.zero;
        _model.effect.setActive(false); //隐藏房间动效
        setTimeOut(() =>
                   {
                       RefreshRoomTexture();
                       PlayAnimation();
                   }, 310
        );
    }

    protected override void onExit()
    {
        base.onExit();
        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
    }

    /// <summary>
    /// Keeps the snapshot at the base aspect ratio. When the screen is at least as wide as the base
    /// aspect, it grabs a rect of full screen width from the origin. Otherwise it renders the main
    /// camera into a larger render texture and reads a centered region.
    /// </summary>
    private void RefreshRoomTexture()
    {
        //保持原始画面比例截图
        float aspect = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
        int realWidth = BaseSetting.Real_Width;
        int realHeight = BaseSetting.Real_Height;
        float screenAspect = (float)realWidth / realHeight;

        if (screenAspect >= aspect) //截图上下截断
        {
            var bounds = new Rect(0, 0, realWidth, realWidth / aspect);
            Texture2D roomTexture = BuildUtils.GetScreenShotTexture(false, bounds);
            if (_roomTexture != null)
            {
                Object.Destroy(_roomTexture);
            }
            _roomTexture = roomTexture;
            _model.RawImage.rawImage.texture = roomTexture;
        }
        else //截图左右截断
        {
            var bounds = new Rect(0, 0, realHeight * aspect, realHeight);
            Camera camera = Singleton<CameraMoveControl>.Instance.mainCamera;
            // Bit depth of the depth buffer for the temporary render texture.
            int depth = 16;
            // Example: base aspect 0.5 on a 400x1000 screen (0.4) gives bounds 500x1000 and scale
            // 1.25. The render texture is then 625x1250, and the read starts at (62.5, 125), so a
            // centered 500x1000 is copied.
            float scale = aspect / screenAspect;
            float texSizeW = bounds.width * scale;
            float texSizeH = bounds.height * scale;
            RenderTexture renderTexture = new RenderTexture((int)texSizeW, (int)texSizeH, depth);
            camera.targetTexture = renderTexture;
            camera.Render();
            RenderTexture.active = renderTexture;
            Texture2D texture = new Texture2D((int)bounds.width, (int)bounds.height, TextureFormat.RGB24, false);
            bounds.x = (texSizeW - bounds.width) / 2;
            bounds.y = (texSizeH - bounds.height) / 2;
            texture.ReadPixels(bounds, 0, 0);
            texture.Apply();
            // The camera target and active render texture are cleared before the temporary texture
            // is destroyed, so the camera renders to the screen again.
            camera.targetTexture = null;
            RenderTexture.active = null;
            Object.DestroyImmediate(renderTexture);
            if (_roomTexture != null)
            {
                Object.Destroy(_roomTexture);
            }
            _roomTexture = texture;
            _model.RawImage.rawImage.texture = texture;
        }
    }

    /// <summary>
    /// 播放背景的放大缩小动画
    /// </summary>
    private void PlayAnimation()
    {
        SetRootActive(true);
        GMainC.audio.playSoundByID(238, true);
        _model.spine_title.gameObject.transform.localScale = Vector3.one;
        _model.spine_title.skeleton.AnimationState.SetAnimation(0, "idle", false);
        // Timeline: the image grows for 0.5 s after 1 s, then 2 s later the title and image shrink
        // for 0.5 s. The star step starts only when the image shrink completes.
        setTimeOut(() =>
                   {
                       _model.rawImageRoot.transform.DOScale(1f, 0.5f);
                       int time = 2000;
                       setTimeOut(() =>
                                  {
                                      _model.spine_title.transform.DOScale(0f, 0.5f);
                                      _model.rawImageRoot
                                            .transform
                                            .DOScale(0f, 0.5f)
                                            .onComplete += PlayRoomStarEffect;
                                  }, time);
                   }, 1000);
    }

    /// <summary>
    /// 播放完成獎勵后出現的星星動效
    /// </summary>
    private void PlayRoomStarEffect()
    {
        // Checked again because seconds have passed since onEnter and the adventure may have
        // ended.
        if (!Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
        {
            hide();
            return;
        }
        SetRootActive(false);
        var config = Singleton<PersonalAdventureControl>.Instance.personalAdventureRoomConfig;
        var furnitureIds = config.furnitureIds;
        var room = Singleton<BuildNewControl>.Instance.GetRoomEntityById(config.roomId);
        if (room == null)
        {
            hide();
            return;
        }
        //先隐藏房间所有家具
        var list = new IntList();
        foreach (int furnitureId in furnitureIds)
        {
            var furnitureConfig = GPersonalAdventureFurnitureConfig.getG(furnitureId);
            // Furniture configs with no preUnlockLevelID are left visible. For the others, every
            // levelUpId already in the room is hidden and queued for reveal in config order.
            if (furnitureConfig?.preUnlockLevelID == null || furnitureConfig.preUnlockLevelID.Length == 0)
            {
                continue;
            }
            foreach (int id in furnitureConfig.levelUpId)
            {
                if (!room.ItemEntity.ContainsKey(id))
                {
                    continue;
                }
                room.GetBuildItemEntityById(id).Visible = false;
                list.add(id);
            }
        }
        //加载传送门动效
        if (!string.IsNullOrEmpty(GGlobal.lteRoomCompletedEffect))
        {
            LoadControl.loadOne(GGlobal.lteRoomCompletedEffect, () =>
            {
                BuildItemByOrder(room, list);
            });
        }
        else
        {
            BuildItemByOrder(room, list);
        }
        //动画播放完成后开始播放星星效果
        setTimeOut(() =>
                   {
                       if (!string.IsNullOrEmpty(GGlobal.lteRoomCompletedEffect))
                       {
                           LoadControl.unloadOne(GGlobal.lteRoomCompletedEffect);
                       }
                       _model.effect.setActive(true);//播放房间最上层星星特效
                       setTimeOut(hide, 1000);
                   }, ItemBuildInterval * list.Count);
    }

    /// <summary>
    /// Item i is revealed at 250*i+1 ms: item 0 at 1, item 1 at 251, item 2 at 501. The id is
    /// copied into a local declared inside the loop, so each callback keeps its own id.
    /// </summary>
    private void BuildItemByOrder(RoomEntity room, IntList list)
    {
        for (int index = 0; index < list.Count; index++)
        {
            int buildId = list[index];
            setTimeOut(() =>
            {
                var buildItemEntity = room.GetBuildItemEntityById(buildId);
                buildItemEntity.Visible = true;
                // A configured build animation takes precedence; the scale-up plays only when
                // there is none and an effect path is set.
                if (buildItemEntity.buildingItemConfig.createAnimId > 0) //播放我的家园的建造动效
                {
                    Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject, buildItemEntity.buildingItemConfig.createAnimId);
                }
                else if(!string.IsNullOrEmpty(GGlobal.lteRoomCompletedEffect))
                {
                    //按比例播放放大动效
                    buildItemEntity.PlayScaleAni(() => { });
                }
            },  ItemBuildInterval * index + 1); //需要延时播放显示,为了可以播动效
        }
    }

    /// <summary>
    /// 家具解锁的时候需要播放背後闪光的动效
    /// </summary>
    /// <param name="buildItemEntity"></param>
    private void ShowBuildEffect(BuildItemEntity buildItemEntity)
    {
        if (string.IsNullOrEmpty(GGlobal.lteRoomCompletedEffect))
        {
            return;
        }

        if (buildItemEntity == null)
        {
            return;
        }
        var effList = new SList<GameObject>();
        try
        {
            foreach (var spriteRenderer in buildItemEntity.transform.GetComponentsInChildren<SpriteRenderer>())
            {
                var spiteSize = spriteRenderer.size;
                if (spriteRenderer.sprite == null || spiteSize.x < 0.1f || spiteSize.y < 0.1f)
                {
                    continue;
                }

                var effInstance
                    = UnityEngine.Object
                                 .Instantiate(LoadControl.getResource(GGlobal.lteRoomCompletedEffect) as GameObject);
                effList.add(effInstance);
                var effTransform = effInstance.transform;
                effTransform.SetParent(spriteRenderer.transform);
                effTransform.localPosition = Vector3.zero;
                effTransform.localScale = Vector3.one;
                effTransform.rotation = Quaternion.identity;
                foreach (ParticleSystem partiSys in effInstance.GetComponentsInChildren<ParticleSystem>())
                {
                    if (partiSys.shape.enabled)
                    {
                        var shape = partiSys.shape;
                        shape.scale = new Vector3(spiteSize.x / GGlobal.lteRoomCompletedScale,
                                                  spiteSize.y / GGlobal.lteRoomCompletedScale);
                    }
                }
            }
        }
        catch
        {
        }

        TimeDriver.instance.setTimeOut(() =>
                                       {
                                           foreach (GameObject instance in effList)
                                           {
                                               if (instance != null)
                                               {
                                                   UnityEngine.Object.Destroy(instance);
                                               }
                                           }
                                       },2000);
    }

    /// <summary>
    /// Hides content by zeroing the background alpha instead of disabling it, and toggles the
    /// animator object with it.
    /// </summary>
    private void SetRootActive(bool active)
    {
        _model.Image_Bg.setAlpha(active ? _maskAlpha : 0);
        _model.animator.setActive(active);
    }
}
