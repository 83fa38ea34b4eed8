/*
 * Shows a room-completion panel in one of two modes, chosen by the first show argument. In
 * main-task mode it frames the room with the camera, takes a screenshot, animates it into a frame
 * beside saved snapshots of earlier rooms, then restores the scene, saves the screenshot as a file
 * and records its room id. In DLC mode it loads an icon and scales the panel in, holds it, and
 * scales it out. onEnter checks the arguments and hides the root, and RefreshRoomTexture runs 400
 * ms later to pick the mode's animation. The list of saved room ids is read from player save once
 * in init and written back by SaveAll, so it lasts across shows.
 */
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using Shine;
using ShineEngine;
using UnityEngine;

public class HRoomCompletedUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_roomCompletedUI _model;
    private int _roomId;
    private string _roomIcon;
    /// <summary>
    /// Set in onEnter, then read by RefreshRoomTexture and onExit to choose mode-specific steps.
    /// </summary>
    private RoomCompletedPlayType _roomCompletedPlayType;

    private Vector2 _rawImageNormalSize;
    private Vector2 _rawImageRootNormalSize;
    /// <summary>
    /// Horizontal padding between the root and its image. For example, a root 600 wide around an
    /// image 500 wide gives 100, which is added back after a DLC icon resizes the image.
    /// </summary>
    private float _diffSize;

    public enum RoomCompletedPlayType
    {
        CompletedMainTask,
        CompletedDlcTask
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_roomCompletedUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        // Both sizes are captured here, before RefreshRoomTexture resizes main on each show.
        _rawImageNormalSize = _model.RawImage.transform.sizeDelta;
        _rawImageRootNormalSize = _model.main.transform.sizeDelta;

        _diffSize = _rawImageRootNormalSize.x - _rawImageNormalSize.x;
        // Children are taken last to first, so oldList[0] is the old node's last child. Slot i
        // shows saveIndex[i].
        for (int i = _model.old.transform.childCount - 1; i >= 0; i--)
        {
            oldList.Add(_model.old.transform.GetChild(i));

        }

        InitSaveKey();
    }

    void InitSaveKey()
    {
        // Ids are read back to front, which undoes SaveAll's reversed write, so saveIndex[0] is
        // the newest room. Empty or non-numeric pieces are skipped, so an empty saved string
        // yields no ids.
        var str = HGameC.playerSave.getString(textureSaveIndexKey);
        var indexStrs = str.Split("|");
        for (int i = indexStrs.Length - 1; i >= 0; i--)
        {
            var index = -1;
            if (!string.IsNullOrEmpty(indexStrs[i]) && int.TryParse(indexStrs[i], out index))
                saveIndex.Add(index);
        }
    }

    protected override void dispose()
    {
        base.dispose();
        oldList.Clear();
        saveIndex.Clear();
        effectList.Clear();
    }

    protected override void onEnter()
    {
        _model.title.setString(GTextEnum.CompleteBuilding);
        base.onEnter();

        // Two arguments are needed: the play type, and either a completed-room config id or an
        // icon path.
        if (_showArgs.Length <= 1)
        {
            hide();
            return;
        }

        _roomCompletedPlayType = (RoomCompletedPlayType) _showArgs[0];

        switch (_roomCompletedPlayType)
        {
            case RoomCompletedPlayType.CompletedMainTask:
                int roomCompletedId = (int) _showArgs[1];
                GRoomCompletedConfig roomCompletedConfig = GRoomCompletedConfig.getG(roomCompletedId);
                if (roomCompletedConfig == null)
                {
                    Ctrl.errorLog("房间完成配置错误GRoomCompletedConfig，id:" + roomCompletedId);
                    hide();
                    return;
                }

                _roomId = roomCompletedConfig.roomId;
                break;

            case RoomCompletedPlayType.CompletedDlcTask:
                // The DLC panel starts at zero scale and is grown by the DOScale in
                // RefreshRoomTexture.
                _model.main.transform.localScale = Vector3.zero;

                string roomIcon = (string) _showArgs[1];
                if (string.IsNullOrEmpty(roomIcon))
                {
                    Ctrl.errorLog("房间完成配置错误没有完成的图片Icon");
                    hide();
                    return;
                }

                _roomIcon = roomIcon;
                break;

            default:
                Ctrl.errorLog("房间完成传入参数异常");
                hide();
                return;
        }

        ShowInitPos();

        // Only main mode freezes characters, hides task tips and moves the camera. Close restores
        // the characters and onExit restores the tips.
        if (_roomCompletedPlayType == RoomCompletedPlayType.CompletedMainTask)
        {
            Singleton<CharaterControl>.Instance.ChangeAllCharacterState(false);
            HGameUI.sceneTips.SetComponentActive<TaskTipsComponent>(false);
            InitCameraPosition();
        }

        // The delay means the main-mode screenshot is taken after the camera changes above.
        setTimeOut(() =>
        {
            RefreshRoomTexture();
        }, 400);
    }

    /// <summary>
    /// The root stays hidden until RefreshRoomTexture has a texture to show.
    /// </summary>
    private void ShowInitPos()
    {
        SetRootActive(false);
        _model.old.setActive(false);
        _model.com.setActive(false);
    }

    protected override void onExit()
    {
        base.onExit();
        _roomIcon = null;

        if (_roomCompletedPlayType == RoomCompletedPlayType.CompletedMainTask)
            HGameUI.sceneTips.SetComponentActive<TaskTipsComponent>(true);
    }

    /// <summary>
    /// Reads the camera position and size for _roomId, blocks building input and grays every
    /// building except this room. Close reverses each of these.
    /// </summary>
    void InitCameraPosition()
    {
        var config = GRoomCompletedConfig.getG(_roomId);
        Singleton<CameraMoveControl>.Instance.SetPosition(config.cameraPos[0], config.cameraPos[1]);
        Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSizeNoTween(config.cameraSize, true);
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);

        Singleton<BuildNewControl>.Instance.SetBuildGrayExcludeRoomId(config.roomId);
    }

    private List<Transform> oldList = new List<Transform>(4);
    private List<int> saveIndex = new List<int>();
    private List<Texture2D> oldTextures = new List<Texture2D>();
    private Texture2D _mainTexture;
    /// <summary>
    /// The player-save key holding the "|"-separated list of room ids.
    /// </summary>
    private string textureSaveIndexKey = "textureSaveIndex";
    /// <summary>
    /// File name pattern under persistentDataPath; room 12 gives "comTex12.png".
    /// </summary>
    private string textureSaveName = "comTex{0}.png";

    void RefreshRoomTexture()
    {
        switch (_roomCompletedPlayType)
        {
            case RoomCompletedPlayType.CompletedMainTask:
                // The screenshot from the previous show is destroyed before a new one replaces it.
                if (_mainTexture != null)
                    Object.Destroy(_mainTexture);
                _mainTexture = BuildUtils.GetScreenShotTexture();
                _model.RawImage.image.texture = _mainTexture;
                // main starts at full-screen size so the screenshot first covers the screen, then
                // PlayMainAnimation shrinks it.
                _model.main.transform.sizeDelta = new Vector2(Screen.width, Screen.height);
                SetRootActive(true);
                PlayMainAnimation();
                break;
            case RoomCompletedPlayType.CompletedDlcTask:
                _model.main.transform.DOScale(1f, 0.5f);
                // Once the icon loads, the root is resized to the image's new width plus _diffSize
                // and keeps its original height.
                GViewUtils.SetImageItem(_model.RawImage.imageLoader, _rawImageNormalSize.y, true, () =>
                {
                    _model.main.transform.sizeDelta = new Vector2(_model.RawImage.transform.sizeDelta.x + _diffSize,
                        _rawImageRootNormalSize.y);
                });
            
                _model.RawImage.load(_roomIcon);
                PlayDlcAnimation();
                break;
        }
    }

    void LoadBgImage()
    {
        _model.old.setActive(true);
        // Textures created by the previous show are destroyed before reloading.
        for (int i = 0; i < oldTextures.Count; i++)
            Object.Destroy(oldTextures[i]);
        oldTextures.Clear();
        for (int i = 0; i < oldList.Count; i++)
        {
            // A slot is filled only if a saved id exists for it. With 4 slots and 2 saved ids,
            // slots 0 and 1 are shown and slots 2 and 3 are hidden.
            if (i < saveIndex.Count)
            {
                var tran = oldList[i];
                oldList[i].gameObject.SetActive(true);
                byte[] imageData = File.ReadAllBytes(Application.persistentDataPath + "/" +
                                                     string.Format(textureSaveName, saveIndex[i]));

                // LoadImage resizes the texture to match the file's image, so the screen size is
                // only an initial size.
                Texture2D t2d = new Texture2D(Screen.width, Screen.height);
                oldTextures.Add(t2d);
                t2d.LoadImage(imageData);

                var rawImage = tran.Find("RawImage");
                var loader = rawImage.GetComponent<RawImageLoader>();
                loader.image.texture = t2d;
                tran.Find("com").gameObject.SetActive(true);
            }
            else
            {
                oldList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns a size of width x with the screen's aspect ratio. On a 1920x1080 screen with x =
    /// 480, scale is 4 and y is 270.
    /// </summary>
    Vector2 GetEndSize(float x)
    {
        float scale = (float) Screen.width / x;
        float y = Screen.height / scale;
        return new Vector2(x, y);
    }

    void PlayMainAnimation()
    {
        _model.com.transform.localScale = Vector3.one * 1.5f;
        // The sequence resizes, rotates and moves main to mainEnd together over 0.5 s. It then
        // waits 0.7 s, shows com and scales it from 1.5 to 1 over 0.3 s. After one more second it
        // calls Close.
        var s = DOTween.Sequence();
        var size = GetEndSize(_model.mainEnd.transform.sizeDelta.x);
        // The saved snapshots are loaded before SaveAll runs, so the current room is not yet among
        // them.
        LoadBgImage();
        s.Append(_model.main.transform.DOSizeDelta(size, 0.5f).SetEase(Ease.OutBack));
        s.Join(_model.main.transform.DOLocalRotate(_model.mainEnd.transform.localRotation.eulerAngles, 0.5f));
        s.Join(_model.main.transform.DOLocalMove(_model.mainEnd.transform.localPosition, 0.5f));
        s.AppendInterval(0.7f).AppendCallback(() =>
        {
            _model.com.setActive(true);
        });

        s.Append(_model.com.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack));
        s.AppendInterval(1).AppendCallback(() => { Close(); });
    }

    void PlayDlcAnimation()
    {
        SetRootActive(true);
        GMainC.audio.playSoundByID(238, true);
        // The panel is shown for 1 s, scaled to 1, held for 2 s, then scaled to 0 over 0.5 s and
        // hidden when that finishes. This path never calls Close, so SaveAll does not run for DLC
        // mode.
        setTimeOut(() =>
        {
            _model.main.transform.DOScale(1f, 0.5f);
            int disPlayTime = 2000;
            setTimeOut(() =>
            {
                var s = _model.main.transform.DOScale(0f, 0.5f);
                s.onComplete += hide;
            }, disPlayTime);
        }, 1000);
    }

    /// <summary>
    /// Hides the root, then, once the effect asset loads, attaches one copy to each visible item
    /// that has a building config, matching the anchor's layer on every child and the anchor's
    /// rotation. The copies are kept in effectList so Close can destroy them.
    /// </summary>
    void PlayRoomStarEffect()
    {
        SetRootActive(false);
        effectList = new List<GameObject>();
        LoadControl.loadOne(GGlobal.roomCompletedEffect, () =>
        {
            var roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(_roomId);
            if (roomEntity == null)
            {
                return;
            }

            foreach (var VARIABLE in roomEntity.ItemEntity)
            {
                if (VARIABLE.Value.Visible && VARIABLE.Value.buildingItemConfig != null)
                {
                    var obj = LoadControl.getAsset(GGlobal.roomCompletedEffect);
                    obj.layer = VARIABLE.Value.Anchor.gameObject.layer;
                    obj.transform.SetParent(VARIABLE.Value.gameObject.transform);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localRotation = VARIABLE.Value.Anchor.transform.localRotation;
                    foreach (var objTransform in obj.GetComponentsInChildren<Transform>())
                    {
                        objTransform.gameObject.layer = obj.layer;
                    }

                    effectList.Add(obj);
                }
            }
        }, -1);
    }

    void Close()
    {
        // After a further second, the effects are destroyed and input, gray state, camera follow
        // and characters are restored. SaveAll then runs before hide.
        setTimeOut(() =>
        {
            for (int i = 0; i < effectList.Count; i++)
            {
                if(effectList[i]!=null)
                    Object.Destroy(effectList[i]);
            }
            effectList.Clear();
            
            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
            Singleton<BuildNewControl>.Instance.RevertBuildGray();
            Singleton<CameraMoveControl>.Instance.ClearCameraFollow();
            Singleton<CharaterControl>.Instance.ChangeAllCharacterState(true);

            SaveAll();
            hide();
        }, 1000);
    }
    private List<GameObject> effectList = new List<GameObject>(4);


    /// <summary>
    /// The root here means the background image together with the animator object.
    /// </summary>
    void SetRootActive(bool active)
    {
        _model.Image_Bg.setActive(active);
        _model.animator.setActive(active);
    }

    void SaveAll()
    {
        string str = "";
        // The current room goes at the front, and the list is written back to front, with no
        // limit on length and no removal of duplicates. Only the first oldList.Count entries are
        // ever shown.
        saveIndex.Insert(0, _roomId);
        // For example, saved ids [5, 3] plus room 7 become [7, 5, 3], which is written as "3|5|7".
        for (int i = saveIndex.Count - 1; i >= 0; i--)
        {
            if (i != saveIndex.Count - 1)
                str += "|";

            str += saveIndex[i].ToString();
        }

        var bytes = (_model.RawImage.image.texture as Texture2D).EncodeToJPG();
        // The screenshot is stored as JPG bytes under the room's file name, so finishing the same
        // room again overwrites its earlier file.
        File.WriteAllBytes(Application.persistentDataPath + "/" + string.Format(textureSaveName, _roomId), bytes);
        HGameC.playerSave.setString(textureSaveIndexKey, str);
    }
}
