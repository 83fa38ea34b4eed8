/*
 * Switches the current scene by config ID: applyEnterScene removes the old scene, collects the new
 * scene's resource IDs through makeSceneResources, loads them if needed, then installs the scene
 * and calls doAddSwitch, which must end in addSceneOver. _nextSceneID marks the target while a
 * switch is pending, and _switchIndex numbers the switches so that a late load callback can tell
 * it was superseded.
 */
using ShineEngine;

/// <summary>
/// 场景控制:按ID切换场景(移除当前场景,加载新场景资源,加入新场景),切换前后有覆写点
/// </summary>
public class SceneControl
{
	/// <summary>
	/// 当前场景(无为null)
	/// </summary>
	protected SceneObject _scene;

	/// <summary>
	/// 切换中的目标场景ID(无为-1)
	/// </summary>
	private int _nextSceneID=-1;

	/// <summary>
	/// 切换序号(旧的加载回调作废)
	/// </summary>
	private int _switchIndex=0;

	/// <summary>
	/// 初始化
	/// </summary>
	public virtual void init()
	{
		_scene=null;
		_nextSceneID=-1;
	}

	/// <summary>
	/// 当前场景ID(无为-1)
	/// </summary>
	public int getSceneID()
	{
		return _scene!=null ? _scene.getConfig().id : -1;
	}

	/// <summary>
	/// 是否当前场景(containsNext:切换中的目标场景也算)
	/// </summary>
	public bool isSceneID(int id,bool containsNext=true)
	{
		if(containsNext && _nextSceneID!=-1)
			return _nextSceneID==id;

		return getSceneID()==id;
	}

	/// <summary>
	/// 进入场景
	/// </summary>
	public void applyEnterScene(int id)
	{
		SceneConfig config=SceneConfig.get(id);

		if(config==null)
		{
			Ctrl.errorLog("找不到场景配置:",id);
			return;
		}

		// Bumping the index before loading lets a later applyEnterScene or onEnterNoneScene
		// invalidate this load; switching to A and then to B before A loads leaves A's callback
		// holding 1 while the index is 2.
		int index=++_switchIndex;
		_nextSceneID=id;

		removeNowScene();

		SceneObject scene=new SceneObject(config);

		makeSceneResources(scene.resourceList);

		if(isSkipLoadSource(config) || scene.resourceList.isEmpty())
		{
			addScene(scene);
			return;
		}

		LoadControl.loadList(scene.resourceList,()=>
		{
			// A superseded load releases the resources it just loaded instead of installing the
			// scene.
			if(index!=_switchIndex)
			{
				LoadControl.unloadList(scene.resourceList);
				return;
			}

			scene.resourceLoaded=true;
			addScene(scene);
		});
	}

	/// <summary>
	/// 场景资源(子类填入)
	/// </summary>
	protected virtual void makeSceneResources(IntList list)
	{

	}

	/// <summary>
	/// 是否跳过场景资源加载
	/// </summary>
	protected virtual bool isSkipLoadSource(SceneConfig nextConfig)
	{
		return false;
	}

	private void addScene(SceneObject scene)
	{
		_scene=scene;

		doAddSwitch();
	}

	/// <summary>
	/// 加入新场景时(子类处理完调用addSceneOver)
	/// </summary>
	protected virtual void doAddSwitch()
	{
		addSceneOver();
	}

	/// <summary>
	/// 加入场景完毕
	/// </summary>
	protected void addSceneOver()
	{
		_nextSceneID=-1;

		if(GameC.ui!=null)
		{
			GameC.ui.showUIByEnterScene();
		}
	}

	/// <summary>
	/// 移除当前场景
	/// </summary>
	private void removeNowScene()
	{
		if(_scene==null)
			return;

		onRemoveNowScene();
	}

	/// <summary>
	/// 移除当前场景时
	/// </summary>
	protected virtual void onRemoveNowScene()
	{
		doRemoveSwitch();

		SceneObject scene=_scene;
		_scene=null;

		// Resources are released only if their load finished; a scene added without loading has
		// resourceLoaded false.
		if(scene!=null && scene.resourceLoaded)
		{
			LoadControl.unloadList(scene.resourceList);
			scene.resourceLoaded=false;
		}
	}

	/// <summary>
	/// 离开场景时(场景仍可取到)
	/// </summary>
	protected virtual void doRemoveSwitch()
	{

	}

	/// <summary>
	/// 进入空场景(移除当前场景)
	/// </summary>
	public void onEnterNoneScene()
	{
		++_switchIndex;
		_nextSceneID=-1;

		removeNowScene();
	}

	/// <summary>
	/// 回到根场景(默认为空场景)
	/// </summary>
	public virtual void returnToRootScene()
	{
		onEnterNoneScene();
	}
}
