/*
 * Changes the face and body textures of a wardrobe NPC during the nightmare makeup flow. After the
 * model loads, initSkin picks the mat_base and mat_top materials from the root renderer. onMakeUp
 * loads a face, top and action set and animates it. LoadMakeup restores saved items without
 * animation, sending each id to the face or the body by its config type. The face resources are
 * held in makeupResSet and the body texture name in bodyRes, and Destroy releases both.
 */
using UnityEngine;
using DG.Tweening;
using ShineEngine;
using System;
using TriPeaks.Global;

public class NpcNightmareMakeupEntity : NpcWardRobeEntity
{
    Material baseMat;
    Material topMat;
	//每个活动要换装，卸妆，化妆中间有个衣服的说
	IntSet makeupResSet;
	/// <summary>
	/// Name of the loaded body texture, set back to empty once it is unloaded.
	/// </summary>
	string bodyRes = string.Empty;

	public NpcNightmareMakeupEntity(int npcId, Transform parentTran, bool isInit = true) : base(npcId, parentTran,isInit)
	{
		
	}

    protected override void LoadComplete(UnityEngine.Object obj)
    {
        // initSkin needs the transform the base load creates, so it is skipped if there is none.
        base.LoadComplete(obj);
        if(transform == null)
            return;

        initSkin();
    }

    /// <summary>
    /// If a material name contains both markers, baseMat gets it. If several materials match, the
    /// last one is kept. A missing material is logged and its field stays null.
    /// </summary>
    public void initSkin()
    {
        if(transform == null)
            return;
        var skinnedMeshRenderer = transform.GetComponent<SkinnedMeshRenderer>();
        if(skinnedMeshRenderer == null)
            return;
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
        // Null args does nothing and never calls back. Three or more values are face item, top
        // item, action id, while one or two values give only an action id.
        int[] datas = (int[])args;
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
					// Goes through refreshFaceTexture, which loads nothing unless the item's type
					// is 0. The callback fires immediately either way.
					refreshFaceTexture(datas[0]);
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
			
            if(!string.IsNullOrEmpty(actionsConfig.texture) && makeupItemConfig != null && makeupItemConfig1 != null){
                addMakeupRes(LoadControl.getResourceIDByName(makeupItemConfig.texture));
                addMakeupRes(LoadControl.getResourceIDByName(makeupItemConfig1.texture));
                addMakeupRes(LoadControl.getResourceIDByName(actionsConfig.texture));
            }
            if(!string.IsNullOrEmpty(actionsConfig.itemPath)){
                addMakeupRes(LoadControl.getResourceIDByName(actionsConfig.itemPath));
            }
            // The callback waits keepTime milliseconds, which matches the tweens' keepTime / 1000
            // seconds.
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
        // The mask tween always starts at 0 and reaches 1 after keepTime. Errors are only logged,
        // so the scheduled callback is not lost.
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
        // The sprite is loaded directly or, if that throws, built from the Texture2D. Path nodes
        // without a z get 0.5, and the object destroys itself at the end of its path.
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

    private void clearMakeupRes()
    {
        if(makeupResSet != null){
            LoadControl.unloadSet( makeupResSet );
            makeupResSet.clear();
        }
    }

    /// <summary>
    /// Duplicate ids are ignored, so a texture shared by two slots is loaded once.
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

	//根据配置表刷新妆容
	public void LoadMakeup(int[] ids){
		// Each id is offered to both refresh methods, and its type decides which one acts. Because
		// each call first releases what it held, the last face id and the last body id in the
		// array decide what stays loaded.
		foreach (var ID in ids)
		{
			refreshFaceTexture(ID);
			refreshBodyTexture(ID);
		}
	}
	
	public void refreshFaceTexture(int makeupItemId){
		// Negative ids are skipped.
		if(makeupItemId < 0)
			return;
		if(transform == null)
			return;
		var makeupItemConfig = GMakeupItemConfig.getG( makeupItemId );
		// Only type 0 items are faces. Their one texture goes on both base and top materials.
		if(makeupItemConfig.type !=0 )
			return;
		//脸部
		clearMakeupRes();
		addMakeupRes(LoadControl.getResourceIDByName(makeupItemConfig.texture));
		LoadControl.loadSet(makeupResSet,()=>{
			var baseMap = LoadControl.getUnityObjectByType<Texture>(makeupItemConfig.texture);
			baseMat.mainTexture = baseMap;
			topMat.mainTexture = baseMap;
		},-1);
    }
	
	public void refreshBodyTexture(int makeupItemId){
		if(makeupItemId < 0)
			return;
		if(transform == null)
			return;
		var makeupItemConfig = GMakeupItemConfig.getG( makeupItemId );
		// Only type 1 items are bodies. The first child subtree with a skinned renderer and a
		// material receives the texture.
		if(makeupItemConfig.type!=1)
			return;
		for(int i = 0; i < transform.childCount; i++){
			var body = transform.GetChild(i).GetComponentInChildren<SkinnedMeshRenderer>();
			if(body != null && body.sharedMaterial != null){
				clearBodyRes();
				bodyRes = makeupItemConfig.texture;
				LoadControl.loadOne(bodyRes,()=>{
					var bodyMap = LoadControl.getUnityObjectByType<Texture>(bodyRes);
					// Checked again because the renderer may be destroyed before the asynchronous
					// load ends.
					if(body != null && body.sharedMaterial != null)
					{
						body.sharedMaterial.mainTexture = bodyMap;
					}
				},-1);
				break;
			}
		}
    }
	
    /// <summary>
    /// Unloads the makeup set and body texture before the base teardown.
    /// </summary>
    public override void Destroy()
    {
        clearMakeupRes();
        clearBodyRes();
        base.Destroy();
    }
}
