/*
 * Drives the face and body textures of a wardrobe NPC during the dinner party makeup flow. Once
 * the model has loaded, initSkin finds two named materials on the root renderer. onMakeUp and
 * LoadMakeup0 then turn config ids into texture resources, load them as one set kept in
 * makeupResSet, and assign them to those materials in the load callback. onMakeUp can also play a
 * timed blend on the top material and a sprite that moves along a path, and it fires its callback
 * after keepTime. The body texture is tracked on its own in bodyRes, and Destroy releases both
 * before the base teardown.
 */
using UnityEngine;
using DG.Tweening;
using ShineEngine;
using System;
using TriPeaks.Global;

public class NpcDinnerPartyMakeupEntity : NpcWardRobeEntity
{
    /// <summary>
    /// Set by initSkin and written by every face-texture load callback below.
    /// </summary>
    Material baseMat;
    Material topMat;
	//每个活动要换装，卸妆，化妆中间有个衣服的说
	IntSet makeupResSet;
	/// <summary>
	/// Name of the loaded body texture, reset to empty once unloaded.
	/// </summary>
	string bodyRes = string.Empty;

	public NpcDinnerPartyMakeupEntity(int npcId, Transform parentTran, bool isInit = true) : base(npcId, parentTran,isInit)
	{
		
	}

    /// <summary>
    /// The base class has built the model at this point. The material lookup needs transform, so it
    /// is skipped when loading left none.
    /// </summary>
    protected override void LoadComplete(UnityEngine.Object obj)
    {
        base.LoadComplete(obj);
        if(transform == null)
            return;

        initSkin();
    }

    /// <summary>
    /// Scans the root renderer's shared materials and keeps those whose names contain mat_base or
    /// mat_top. A name containing both goes to baseMat because that test comes first, and the last
    /// match wins. A missing material is logged and its field stays null. These are shared
    /// materials, so texture changes reach every renderer that uses the same material asset.
    /// </summary>
    public void initSkin()
    {
        if(transform == null)
            return;
        var skinnedMeshRenderer = transform.GetComponent<SkinnedMeshRenderer>();
        if(skinnedMeshRenderer == null)
            return;
        // Cleared first so a reloaded model cannot keep materials from the previous one.
        baseMat = null;
        topMat = null;
        foreach(var mat in skinnedMeshRenderer.sharedMaterials)
        {
            if(mat.name.Contains("mat_base"))
            {
                baseMat = mat;
            }
            else if(mat.name.Contains("mat_top"))
            {
                topMat = mat;
            }
        }
        if(baseMat == null)
        {
            Ctrl.localLogError("庆功宴女主化妆材质mat_base不存在");
        }

        if(topMat == null)
        {
            Ctrl.localLogError("庆功宴女主化妆材质mat_top不存在");
        }

    }

	//根据发型+妆容ID来刷新妆容
	public void onMakeUp(object args, Action callback){
        // args must be an int[], and any other type throws at the cast. Null does nothing and
        // never calls back. With three or more values the order is face item, top item, action id.
        // With one or two values only datas[0] is read, as an action id. An empty array leaves
        // actionsConfig null, so the callback runs at once.
        int[] datas = (int[])args;
		// Old makeup resources are released before any branch, including the branches that end
		// without loading anything.
		if(datas!=null){
			//服装存储格式：发型+妆容ID，数组格式
			clearMakeupRes();
			GMakeupItemConfig makeupItemConfig = null;
			GMakeupItemConfig makeupItemConfig1 = null;
			GMakeupActionsConfig actionsConfig = null;
			if(datas.Length > 2){
            	makeupItemConfig = GMakeupItemConfig.getG(datas[0]);
            	makeupItemConfig1 = GMakeupItemConfig.getG(datas[1]);

				//动效数据，还有一些工具，比如粉饼，睫毛膏在脸上的显示数据
            	actionsConfig = GMakeupActionsConfig.getG(datas[2]);

				//如果是单独刷新脸部纹理
				if (datas[0] == datas[1])
				{
					// Example: {5,5,9} puts item 5's texture on both materials and skips action 9.
					// The callback fires now, before that texture finishes loading.
					loadFaceSameTexture(datas[0]);
					callback?.Invoke();
					return;
				}
			}else if(datas.Length != 0){
				//单独刷新脸部纹理数据
				actionsConfig = GMakeupActionsConfig.getG(datas[0]);
			}
        
			if(actionsConfig == null)
			{
				callback?.Invoke();
				return;
			}
			
            // The three face textures are queued only as a group. Without an action texture or
            // either item, only the moving item is loaded, and ShowMakeupTexture returns early on
            // the same test.
            if(!string.IsNullOrEmpty(actionsConfig.texture) && makeupItemConfig != null && makeupItemConfig1 != null){
                addMakeupRes(LoadControl.getResourceIDByName(makeupItemConfig.texture));
                addMakeupRes(LoadControl.getResourceIDByName(makeupItemConfig1.texture));
                addMakeupRes(LoadControl.getResourceIDByName(actionsConfig.texture));
            }
            if(!string.IsNullOrEmpty(actionsConfig.itemPath)){
                addMakeupRes(LoadControl.getResourceIDByName(actionsConfig.itemPath));
            }
            // keepTime is in milliseconds (the tweens divide it by 1000 for seconds), so the
            // callback fires about when both animations end.
            LoadControl.loadSet(makeupResSet,()=>{
                //显示妆容
                ShowMakeupTexture( actionsConfig, makeupItemConfig, makeupItemConfig1 );
                //显示动效
                ShowMakeupItem( actionsConfig );

                TimeDriver.instance.setTimeOut( callback, actionsConfig.keepTime );
            },-1);
        }

    }

	//显示妆容
    private void ShowMakeupTexture( GMakeupActionsConfig actionsConfig, GMakeupItemConfig makeupItemConfig, GMakeupItemConfig makeupItemConfig1 ){
        // Sets the base and top textures, puts the action texture into _MainTex2, and tweens
        // _Percent from 0 to 1 over keepTime. For example, 2000 gives a 2-second tween. Exceptions
        // are logged and not rethrown, so the caller still schedules its callback.
        if(string.IsNullOrEmpty(actionsConfig.texture) || makeupItemConfig == null || makeupItemConfig1 == null)
            return;
        try
        {
            var baseMap = LoadControl.getUnityObjectByType<Texture>(makeupItemConfig.texture);
            baseMat.mainTexture = baseMap;

            var topMap = LoadControl.getUnityObjectByType<Texture>(makeupItemConfig1.texture);
            topMat.mainTexture = topMap;

            var actionMap = LoadControl.getUnityObjectByType<Texture>(actionsConfig.texture);
            topMat.SetTexture("_MainTex2",actionMap);
            topMat.SetFloat("_Percent",0);
            topMat.SetFloat("_LeftRight",actionsConfig.isLeftRight);
            topMat.SetFloat("_Reverse",actionsConfig.isReverse);
            // The getter always returns 0, so every run starts from 0 even if an earlier load left
            // _Percent at 1.
            DOTween.To( ()=>{
                return 0f;
            }, (x)=>{
                topMat.SetFloat("_Percent",x);
            } ,1 , actionsConfig.keepTime / 1000f );
        }
        catch(Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

	//显示动效
    private void ShowMakeupItem( GMakeupActionsConfig actionsConfig ){
        // Builds a temporary sprite object under the NPC on the Hero layer. It loads the sprite
        // directly, and if that lookup throws, it wraps the Texture2D with a centred pivot
        // instead.
        if(string.IsNullOrEmpty(actionsConfig.itemPath))
            return;
        try
        {
            var gameObject = new GameObject();
            GGameUtils.SetLayer( gameObject, LayerMask.NameToLayer("Hero") );
            var tmpTran = gameObject.transform;
            tmpTran.SetParent( transform );
            var spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
            try {
                spriteRenderer.sprite = LoadControl.getUnityObjectByType<Sprite>(actionsConfig.itemPath);
            } catch {
                var tmpTexture2D = LoadControl.getUnityObjectByType<Texture2D>(actionsConfig.itemPath);
                spriteRenderer.sprite = Sprite.Create(tmpTexture2D, new Rect(0, 0, tmpTexture2D.width, tmpTexture2D.height), new Vector2(0.5f,0.5f));
            }
            tmpTran.localRotation = Quaternion.Euler(actionsConfig.itemRotation[0],actionsConfig.itemRotation[1],actionsConfig.itemRotation[2]);
            tmpTran.localScale = Vector3.one * actionsConfig.itemScale;
            // Each node gives x and y plus an optional z that defaults to 0.5. For example, {1,2}
            // becomes (1,2,0.5). The object starts at the first node, moves linearly through all
            // of them over keepTime, and then destroys itself.
            var itemPath = new SList<Vector3>();
            foreach(var node in actionsConfig.itemMovePath){
                float value = 0.5f;
                if(node.Length > 2){
                    value = node[2];
                }
                itemPath.add( new Vector3( node[0], node[1], value ) );
            }
            tmpTran.localPosition = itemPath[0];
            tmpTran.DOLocalPath( itemPath.toArray(), actionsConfig.keepTime / 1000f, PathType.Linear, PathMode.Full3D ).OnComplete(()=>{
                UnityEngine.Object.Destroy( gameObject );
            } );

        }
        catch(Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// Unloads every held id and empties the set but keeps the instance for reuse. It does nothing
    /// before the first addMakeupRes.
    /// </summary>
    private void clearMakeupRes()
    {
        if(makeupResSet != null){
            LoadControl.unloadSet( makeupResSet );
            makeupResSet.clear();
        }
    }

    /// <summary>
    /// Creates the set lazily and skips duplicates, so a texture used in two slots is loaded once.
    /// </summary>
    private void addMakeupRes( int resId ){
        if(makeupResSet == null)
		{
			makeupResSet = new IntSet();
		}
		if(!makeupResSet.contains(resId))
		{
			makeupResSet.add(resId);
		}
	}
	
	private void clearBodyRes(){
		if(!bodyRes.isEmpty()){
			LoadControl.unloadOne( bodyRes );
			bodyRes = string.Empty;
		}
	}

	//根据配置表刷新身体纹理
	public void LoadMakeup0(IntIntMap makeupGroupMap){
		// Restores the saved look with no animation: the body first, then the face from the
		// player's stored string.
		refreshBodyTexture( makeupGroupMap );
		// Ids are stored joined by '_'. For example, "3_7_12" gives {3,7,12}, and a part that
		// fails to parse stays 0. An empty string falls back to the dirty face item.
		string keepString = HGameC.player.hsystem.getKeepString( ConstData.MAKEUP_PARAM );
        if( string.IsNullOrEmpty( keepString ) ){
            loadFaceSameTexture( GGlobal.dinnerPartyDirtyId );
        }else{
            var tmpDatas = keepString.Split('_');
            int[] ids = new int[tmpDatas.Length];
            for(int i = 0; i < tmpDatas.Length; i++){
                int num;
                if(int.TryParse(tmpDatas[i],out num)){
                    ids[i] = num;
                }
            }
            //如果是单独刷新脸部贴图
            if(ids[0] == ids[1])
            {
                loadFaceSameTexture(ids[0]);
                return;
            }
            var makeupPart1Config = GMakeupItemConfig.getG( ids[0] );
            var makeupPart2Config = GMakeupItemConfig.getG( ids[1] );
            var makeupActionConfig = GMakeupActionsConfig.getG( ids[2] );
            clearMakeupRes();
            addMakeupRes(LoadControl.getResourceIDByName(makeupPart1Config.texture));
            addMakeupRes(LoadControl.getResourceIDByName(makeupPart2Config.texture));
            addMakeupRes(LoadControl.getResourceIDByName(makeupActionConfig.texture));
            // Same assignments as ShowMakeupTexture, but _Percent jumps straight to 1 (the tween's
            // end value) with no tween.
            LoadControl.loadSet(makeupResSet,()=>{
                //脸部贴图
                var baseMap = LoadControl.getUnityObjectByType<Texture>(makeupPart1Config.texture);
                baseMat.mainTexture = baseMap;
                //眼睛嘴巴贴图
                var topMap = LoadControl.getUnityObjectByType<Texture>(makeupPart2Config.texture);
                topMat.mainTexture = topMap;
                //覆盖贴图
                var actionMap = LoadControl.getUnityObjectByType<Texture>(makeupActionConfig.texture);
                topMat.SetTexture("_MainTex2",actionMap);
                topMat.SetFloat("_Percent",1);
            },-1);
        }
	}

    /// <summary>
    /// Loads one item texture and puts it on both base and top materials, replacing any held makeup
    /// set.
    /// </summary>
    private void loadFaceSameTexture(int makeupItemId)
    {
		var makeupPart1Config = GMakeupItemConfig.getG( makeupItemId );
        clearMakeupRes();
        addMakeupRes(LoadControl.getResourceIDByName(makeupPart1Config.texture));
        LoadControl.loadSet(makeupResSet,()=>{
            //脸部贴图
            var baseMap = LoadControl.getUnityObjectByType<Texture>(makeupPart1Config.texture);
            baseMat.mainTexture = baseMap;
            topMat.mainTexture = baseMap;
        },-1);
    }

	/// <summary>
	/// Acts only when the map contains the body item id. It takes the first child whose subtree has
	/// a skinned renderer with a material, releases the old body texture, and loads the new one
	/// into that material. The callback checks the renderer again because it may be destroyed
	/// before the load ends.
	/// </summary>
	public void refreshBodyTexture(IntIntMap makeupGroupMap){
		if(makeupGroupMap!=null && makeupGroupMap.contains( GGlobal.dinnerPartyBodyId ) ){
            if(transform == null)
                return;
            for(int i = 0; i < transform.childCount; i++){
                var body = transform.GetChild(i).GetComponentInChildren<SkinnedMeshRenderer>();
                if(body != null && body.sharedMaterial != null){
                    clearBodyRes();
                    //身体贴图
                    var makeupPart3Config = GMakeupItemConfig.getG( GGlobal.dinnerPartyBodyId );
                    bodyRes = makeupPart3Config.texture;
                    LoadControl.loadOne(bodyRes,()=>{
                        var bodyMap = LoadControl.getUnityObjectByType<Texture>(bodyRes);
                        if(body != null && body.sharedMaterial != null)
                        {
                            body.sharedMaterial.mainTexture = bodyMap;
                        }
                    },-1);
                    break;
                }
            }
        }
	}
	
    /// <summary>
    /// Releases makeup and body resources before the base teardown.
    /// </summary>
    public override void Destroy()
    {
        clearMakeupRes();
        clearBodyRes();
        base.Destroy();
    }
}
