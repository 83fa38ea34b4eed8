/*
 * Shows a wardrobe offer screen with two outfits side by side, each previewed on a 3D model whose
 * camera renders into a RawImage. init picks the first two recommended shop configs by ascending
 * id, fills their price labels and wires the buttons. onEnter builds both previews and sets the
 * buy buttons, and dispose destroys the models and releases their render textures. Dragging an
 * image rotates its model, and a long press on an arrow button starts steady rotation until the
 * button is clicked or the drag ends. Purchase taps are throttled by passData, and the buy buttons
 * hide once the player owns the item.
 */
using System;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class HWardrobeRecommendUI:HGameUIBase
{
    private UIModel_wardrobeRecommendUI _model;

    private GWardrobeShopConfig shop_config_Left;
    
    private GWardrobeShopConfig shop_config_Right;

    private const string replaceSkinModelPath = "prefabs/replaceSkin/replaceSkin.prefab";

    private GameObject skinModelObj_Left = null;
    
    private GameObject skinModelObj_Right = null;

    private RenderTexture renderTexture_Left;
    
    private RenderTexture renderTexture_Right;

    /// <summary>
    /// Player reference taken once, when the object is constructed, and used to check ownership in
    /// RefreshBuyBtn.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Static flag set in onEnter and cleared in onExit, so other code can ask whether this screen
    /// is showing.
    /// </summary>
    public static bool isActive;

    /// <summary>
    /// Buy goes ahead only while this timer reports over, then restarts it, so repeat taps within
    /// the 1500 period are ignored; onExit forces it over, so the first tap after reopening always
    /// goes through.
    /// </summary>
    public TimePassData passData = TimePassData.createForOver(1500);
    protected override ShineEngine.UIModel createModel()
    {
        return this._model = new UIModel_wardrobeRecommendUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }
    
    private NpcWardRobeEntity m_RobeEntity_Left;
    private NpcWardRobeEntity m_RobeEntity_Right;
    
    private float heroSpace = 0.1f;
    
    protected override void init()
    {
        base.init();
        // Re-evaluates which buy buttons are visible whenever player event 404 fires.
        this.registPlayerEventListener(404,this.RefreshBuyBtn);
        this._model.Button_close.click=this.hide;
        this._model.Button_toggle.click=OnToggle;
        // The lambda reads shop_config_Left when clicked, not now, so it uses the config that
        // InitText picks later in this method.
        _model.LeftBuyBtn.click=()=>Buy(shop_config_Left.productId);
        _model.RightBuyBtn.click=()=>Buy(shop_config_Right.productId);
        // Raycast targets must be on, or the images get no drag events and the models can't be
        // rotated.
        _model.RawImage_Left.rawImage.raycastTarget = true;
        _model.RawImage_Right.rawImage.raycastTarget = true;
        _model.RawImage_Left.getDrag().onDrag = RotateLeft;
        _model.RawImage_Right.getDrag().onDrag = RotateRight;

        // The left arrow passes +1 and the right arrow passes -1, and both a click and a drag end
        // stop rotation, so releasing the press stops the turn either way.
        _model.LeftLeftBtn.longPress = () => LongPressLeft(1);
        _model.LeftLeftBtn.click = LongPressLeftUp;
        _model.LeftLeftBtn.getDrag().onDragEnd = LongPressLeftUp;
        _model.LeftRightBtn.longPress = () => LongPressLeft(-1);
        _model.LeftRightBtn.click = LongPressLeftUp;
        _model.LeftRightBtn.getDrag().onDragEnd = LongPressLeftUp;
        
        _model.RightLeftBtn.longPress = () => LongPressRight(1);
        _model.RightLeftBtn.click = LongPressRightUp;
        _model.RightLeftBtn.getDrag().onDragEnd = LongPressRightUp;
        _model.RightRightBtn.longPress = () => LongPressRight(-1);
        _model.RightRightBtn.click = LongPressRightUp;
        _model.RightRightBtn.getDrag().onDragEnd = LongPressRightUp;
        
        InitText();
    }

    /// <summary>
    /// One flag for both sides, so only one long press, left or right model, can rotate at a time;
    /// either Up handler clears it.
    /// </summary>
    private bool isStart;
    private void LongPressLeft(int speed)
    {
        if(isStart)return;
        isStart = true;
        if (speed>0)
        {
            _model.LeftLeftImage.setActive(true);
        }
        else
        {
            _model.LeftRightImage.setActive(true);
        }
        m_RobeEntity_Left.RotateLerp(speed);
    }

    /// <summary>
    /// Adapts the Vector2 signature of onDragEnd to the parameterless stop handler.
    /// </summary>
    private void LongPressLeftUp(Vector2 obj)
    {
        LongPressLeftUp();
    }

    private void LongPressLeftUp()
    {
        isStart = false;
        m_RobeEntity_Left.StopRotateLerp();
        _model.LeftLeftImage.setActive(false);
        _model.LeftRightImage.setActive(false);
    }
    private void LongPressRight(int speed)
    {
        if(isStart)return;
        isStart = true;
        if (speed>0)
        {
            _model.RightLeftImage.setActive(true);
        }
        else
        {
            _model.RightRightImage.setActive(true);
        }
        m_RobeEntity_Right.RotateLerp(speed);
    }

    private void LongPressRightUp(Vector2 obj)
    {
        LongPressRightUp();
    }

    private void LongPressRightUp()
    {
        isStart = false;
        m_RobeEntity_Right.StopRotateLerp();
        _model.RightLeftImage.setActive(false);
        _model.RightRightImage.setActive(false);
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        HGameC.player.wardrobe.SetRecommentRedPointState();
        
        isActive = true;
        // The toggle image mirrors the saved reminder flag each time the screen opens.
        _model.Image_toggle.setActive(HGameC.playerSave.getBool(ConstData.WARDROBE_TODAY_REMIN));
        
        // InitRawImage returns early once a model exists, so reopening reuses the previews that
        // were already built.
        InitRawImage();
        RefreshBuyBtn();
        
        ((EventLog)EventTracker.Instance()).LogEvent("wardrobe_open");
        ((EventLog)EventTracker.Instance()).LogEventThinkData("wardrobe_open");
    }
    
    protected override void onExit()
    {
        base.onExit();
        isActive = false;
        passData.setOver();
    }

    /// <summary>
    /// Undoes InitRawImage: destroys both model copies, unloads the shared prefab and returns the
    /// temporary textures to Unity's pool.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        m_RobeEntity_Left = null;
        m_RobeEntity_Right = null;
        GameObject.DestroyImmediate(skinModelObj_Left);
        GameObject.DestroyImmediate(skinModelObj_Right);
        LoadControl.unloadOne(replaceSkinModelPath);
        RenderTexture.ReleaseTemporary(renderTexture_Left);
        RenderTexture.ReleaseTemporary(renderTexture_Right);
        renderTexture_Left = null;
        renderTexture_Right = null;
    }

    private void OnToggle()
    {
        // Flips the stored flag and reads it back, so the image always matches what was saved.
        HGameC.playerSave.setBool(ConstData.WARDROBE_TODAY_REMIN,!HGameC.playerSave.getBool(ConstData.WARDROBE_TODAY_REMIN));
        _model.Image_toggle.setActive(HGameC.playerSave.getBool(ConstData.WARDROBE_TODAY_REMIN));
    }

    private void Buy(int productId)
    {
        if(!passData.isOver())return;
        passData.reStart();
        HGameC.purchase.Purchase(productId, null,0,0,"",-1,-1,"91");
    }

    private void RotateLeft(Vector2 arg1, Vector2 arg2)
    {
        // Only the horizontal component of the first drag vector drives rotation, and the second
        // is unused.
        m_RobeEntity_Left.Rotate(arg1.x);
    }

    private void RotateRight(Vector2 arg1, Vector2 arg2)
    {
        m_RobeEntity_Right.Rotate(arg1.x);
    }

    private void InitText()
    {
        _model.tip_text.setString(GTextEnum.WardrobeRemind);
        
        var list = GWardrobeShopConfig.getGDic().getValueList();
        // The comparator never returns 0, and ids are presumably unique, so this gives an
        // ascending id order.
        list.sort((a, b) => a.id > b.id?1:-1);
        foreach (var item in list)
        {
            // The first recommended config goes to the left slot and the second to the right, and
            // any later ones are ignored; at least two are required, or the price code below gets
            // a null config.
            if(item.recommend)
            {
                if (shop_config_Left == null)
                {
                    shop_config_Left = item;
                }
                else if (shop_config_Right == null)
                {
                    shop_config_Right = item;
                }
            }
        }

        float cost = OsUtil.Price(shop_config_Left.productId);
        FbEventLog.Instance.log_view_content(shop_config_Left.productId);
        // If the current price is above the original cost, only the single label shows; otherwise
        // the current and original prices show together. E.g. cost 4.99 with originalCost 9.99
        // shows Real 4.99 and Fake 9.99, while originalCost 0 shows One 4.99; equal values take
        // the two-label branch.
        if (cost > shop_config_Left.originalCost)
        {
            _model.One_Left.setActive(true);
            _model.Two_Left.setActive(false);
            _model.One_Left.setString($"{cost}");
        }
        else
        {
            _model.One_Left.setActive(false);
            _model.Two_Left.setActive(true);
            _model.Real_Left.setString($"{cost}");
            _model.Fake_Left.setString($"{shop_config_Left.originalCost}");
        }
        
        cost = OsUtil.Price(shop_config_Right.productId);
        FbEventLog.Instance.log_view_content(shop_config_Right.productId);
        if (cost > shop_config_Right.originalCost)
        {
            _model.One_Right.setActive(true);
            _model.Two_Right.setActive(false);
            _model.One_Right.setString($"{cost}");
        }
        else
        {
            _model.One_Right.setActive(false);
            _model.Two_Right.setActive(true);
            _model.Real_Right.setString($"{cost}");
            _model.Fake_Right.setString($"{shop_config_Right.originalCost}");
        }
    }

    private void InitRawImage()
    {
        if (null != skinModelObj_Left||null!=skinModelObj_Right)return;
        
        // The same prefab is loaded twice, and each callback builds its own instance, camera and
        // texture for one side.
        LoadControl.loadOne(replaceSkinModelPath,()=>
        {
            object res = LoadControl.getResource(replaceSkinModelPath);
            if (res != null)
            {
                skinModelObj_Left=(GameObject.Instantiate(res as UnityEngine.Object) as GameObject);
                // Left copy moved +5 on x and right copy -5, so the two instances don't overlap in
                // the scene.
                skinModelObj_Left.transform.position += new Vector3(5, 0, 0);
                Camera cam = skinModelObj_Left.transform.Find("Camera").GetComponent<Camera>();
                // 512x800 temporary texture with a 1-bit depth request, released in dispose.
                renderTexture_Left =
                    RenderTexture.GetTemporary(512, 800, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                cam.targetTexture = renderTexture_Left;
                cam.orthographicSize = 1.5f;
                _model.RawImage_Left.rawImage.texture = renderTexture_Left;
                
                // The item config depends on both the shop's wardrobeItemId and whether the player
                // uses the new role, and its npcCharaterID picks the character model.
                GWardrobeItemConfig gWardrobeItemConfig =
                    GWardrobeItemConfig.GetGToB(shop_config_Left.wardrobeItemId, HGameC.player.hrole.IsUseNewRole());
                
                // Order matters: the character asset loads first, then the wardrobe id is set,
                // then the skin loads on it.
                m_RobeEntity_Left = new NpcWardRobeEntity(gWardrobeItemConfig.npcCharaterID, skinModelObj_Left.transform, true);
                m_RobeEntity_Left.LoadAsset();
                
                m_RobeEntity_Left.SetWardrobeId(gWardrobeItemConfig.id, true);
                m_RobeEntity_Left.LoadSkin();
            }
        },-1);
        LoadControl.loadOne(replaceSkinModelPath,()=>
        {
            object res = LoadControl.getResource(replaceSkinModelPath);
            if (res != null)
            {
                skinModelObj_Right=(GameObject.Instantiate(res as UnityEngine.Object) as GameObject);
                skinModelObj_Right.transform.position += new Vector3(-5, 0, 0);
                Camera cam = skinModelObj_Right.transform.Find("Camera").GetComponent<Camera>();
                renderTexture_Right =
                    RenderTexture.GetTemporary(512, 800, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
                cam.targetTexture = renderTexture_Right;
                cam.orthographicSize = 1.5f;
                _model.RawImage_Right.rawImage.texture = renderTexture_Right;
                
                GWardrobeItemConfig gWardrobeItemConfig =
                    GWardrobeItemConfig.GetGToB(shop_config_Right.wardrobeItemId, HGameC.player.hrole.IsUseNewRole());
                
                m_RobeEntity_Right = new NpcWardRobeEntity(gWardrobeItemConfig.npcCharaterID, skinModelObj_Right.transform, true);
                m_RobeEntity_Right.LoadAsset();
                
                m_RobeEntity_Right.SetWardrobeId(gWardrobeItemConfig.id, true);
                m_RobeEntity_Right.LoadSkin();
            }
        },-1);
    }

    private void RefreshBuyBtn()
    {
        // Each buy button stays visible only while the player doesn't yet own that side's item.
        _model.LeftBuyBtn.setActive(!hme.wardrobe.HasGet(shop_config_Left.wardrobeItemId));
        _model.RightBuyBtn.setActive(!hme.wardrobe.HasGet(shop_config_Right.wardrobeItemId));
    }
}
