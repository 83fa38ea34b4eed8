/*
 * Wraps a GameObject hierarchy in a tree of tint nodes, so a whole building item can be recolored,
 * grayed, faded or brightened with one call. The factory picks a node type from the components on
 * an object, and SetGameObject then runs the factory on each direct child, so the node tree
 * mirrors the transform tree. Each subclass reads its starting color from its renderer in
 * InitGameObject and writes later color changes back to that renderer in SetCurrentColor. Because
 * every child keeps its own source color, un-graying can restore each part to its own tint rather
 * than to the parent's.
 */
using System;
using System.Collections.Generic;
using Shine;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using Object = UnityEngine.Object;

public class BuildItemNodeBase
{
	/// <summary>
	/// Color read from the node's renderer during InitGameObject; SetGray(false) returns the node
	/// to it. Stays white if the subclass finds no color to read.
	/// </summary>
	protected Color m_srcColor = Color.white;
	protected Color m_currentColor = Color.white;

	protected GameObject m_nodeObj;
	/// <summary>
	/// Stored for subclasses; in this file only the Spine node invokes it, when its skeleton
	/// finishes loading.
	/// </summary>
	protected Action m_loadComplete;
	
	/// <summary>
	/// Holds nodes for direct children only; deeper descendants are reached through each child's
	/// own list.
	/// </summary>
	protected List<BuildItemNodeBase> m_nodeChildArray;
	
	public GameObject GetNodeObj
	{
		get { return m_nodeObj; }
	}
	public void SetGameObject(GameObject obj)
	{
		m_nodeObj = obj;
		// Runs before the child list is rebuilt below, so subclass setup cannot use
		// m_nodeChildArray, and parents are set up before their children.
		InitGameObject();
		
		m_nodeChildArray = new List<BuildItemNodeBase>();
		int count = m_nodeObj.transform.childCount;
		Transform parent = m_nodeObj.transform;
		for (int i = 0; i < count; i++)
		{
			// The factory calls SetGameObject on the child, so this loop recurses until the leaves
			// of the hierarchy are wrapped.
			BuildItemNodeBase nodeBase = BuildItemNodeFactory.CreateBuildItemNode(parent.GetChild(i).gameObject);
			if (nodeBase != null)
			{
				m_nodeChildArray.Add(nodeBase);
			}
		}

	}

	protected virtual void InitGameObject()
	{
		// Subclasses set m_srcColor first and then call this, so the current color starts equal to
		// the renderer's original color.
		m_currentColor = m_srcColor;
	}

	/// <summary>
	/// With isDeep the same color overwrites the whole subtree; without it, only this node changes
	/// and the children keep their colors.
	/// </summary>
	public virtual void SetCurrentColor(Color color, bool isDeep = false)
	{
		m_currentColor = color;
		if (isDeep && m_nodeChildArray != null)
		{
			foreach (BuildItemNodeBase buildItem in m_nodeChildArray)
			{
				buildItem.SetCurrentColor(m_currentColor, isDeep);
			}
		}
	}

	public virtual Color GetCurrentColor()
	{
		return m_currentColor;
	}

	public Color GetSrcColor()
	{
		return m_srcColor;
	}
	
	public void SetGray(bool isGray)
	{
		if (isGray)
		{
			// Graying pushes one shared gray color down the entire subtree in a single deep call.
			SetCurrentColor(BuildNewConst.grayColor, true);

		}
		else
		{
			// Un-graying restores only this node's own source color, then recurses through SetGray
			// so each child restores its own m_srcColor instead of inheriting the parent's.
			SetCurrentColor(m_srcColor, false);
			if (m_nodeChildArray != null)
			{
				foreach (BuildItemNodeBase buildItem in m_nodeChildArray)
				{
					buildItem.SetGray(isGray);
				}
			}
		}
	}

	public virtual void SetUnLock(bool isUnLock)
	{
	}
	public virtual void SetBrightness(float brightness)
	{
	}
	public void SetAlhpa(float alpha, bool isDeep = false)
	{
		// Only alpha changes, so each node keeps its own RGB while the whole subtree fades to the
		// same alpha.
		m_currentColor.a = alpha;
		SetCurrentColor(m_currentColor, false);
		if (isDeep && m_nodeChildArray != null)
		{
			foreach (BuildItemNodeBase buildItem in m_nodeChildArray)
			{
				buildItem.SetAlhpa(alpha, isDeep);
			}
		}
	}

	public virtual void SetLoadComplete(Action loadComplete)
	{
		m_loadComplete = loadComplete;
	}
}
public class BuildItemNodeFactory
{
	public static BuildItemNodeBase CreateBuildItemNode(GameObject obj)
	{
		BuildItemNodeBase itemNode = null;
		bool createSuccess = false;
		// Checks run in a fixed order: SpriteRenderer, then SkeletonAnimation, then MeshRenderer.
		// An object carrying both a SkeletonAnimation and a MeshRenderer therefore becomes a Spine
		// node, not a Model node.
		if (obj.GetComponent<SpriteRenderer>() != null)
		{
			itemNode = new BuildItemNode_SpriteRender();
			createSuccess = true;
		}

		if (!createSuccess)
		{
			if (obj.GetComponent<SkeletonAnimation>() != null)
			{
				itemNode = new BuildItemNode_Spine();
				createSuccess = true;
			}
		}

		if (!createSuccess)
		{
			if (obj.GetComponent<MeshRenderer>() != null)
			{
				itemNode = new BuildItemNode_Model();
				createSuccess = true;
			}
		}

		if (!createSuccess)
		{
			// Objects with none of these renderers still get a plain node, so their children are
			// wrapped and tinted through them.
			itemNode = new BuildItemNodeBase();
		}
		
		if (itemNode != null)
		{
			itemNode.SetGameObject(obj);
		}
		
		return itemNode;
	}
}

public class BuildItemNode_Model : BuildItemNodeBase
{
	private MeshRenderer m_render;
	
	private Material m_srcMat;

	protected override void InitGameObject()
	{
		m_render = m_nodeObj.GetComponent<MeshRenderer>();
		// Renderer.material gives this renderer its own material instance, so later SetColor calls
		// tint only this object.
		m_srcMat = m_render.material;
		if (m_srcMat != null)
		{
			// If the shader lacks the color property, the source color stays white.
			if (m_srcMat.HasProperty(Singleton<BuildCacheControl>.Instance.ColorPropertyID))
			{
				m_srcColor = m_srcMat.GetColor(Singleton<BuildCacheControl>.Instance.ColorPropertyID);
			}
		}
		base.InitGameObject();
	}

	public override void SetCurrentColor(Color color, bool isDeep = false)
	{
		base.SetCurrentColor(color, isDeep);

		if (m_srcMat != null)
		{
			m_srcMat.SetColor(Singleton<BuildCacheControl>.Instance.ColorPropertyID, m_currentColor);
		}
	}

	public override void SetBrightness(float brightness)
	{
		base.SetBrightness(brightness);
		
		if (m_srcMat != null)
		{
			// Unity's Color times float scales all four channels, alpha included; for example,
			// (1,1,1,1) at brightness 0.5 becomes (0.5,0.5,0.5,0.5). m_currentColor itself is not
			// changed.
			m_srcMat.SetColor(Singleton<BuildCacheControl>.Instance.ColorPropertyID, m_currentColor * brightness);
		}
	}
}

public class BuildItemNode_Spine : BuildItemNodeBase
{
	private SkeletonAnimation m_skeletonAnimation;
	private MeshRenderer m_render;

	protected override void InitGameObject()
	{
		SkeletonAnimationLoader skeletonAnimationLoader = m_nodeObj.GetComponent<SkeletonAnimationLoader>();
		if (skeletonAnimationLoader != null)
		{
			// Registers for the load-finished notice before reading the skeleton. The skeleton may
			// not exist yet, in which case the source color stays white until onSkeletonLoadOver
			// reapplies the colors.
			skeletonAnimationLoader.setLoadOver(onSkeletonLoadOver);
		}
		m_skeletonAnimation = m_nodeObj.GetComponent<SkeletonAnimation>();
		
		if (m_skeletonAnimation.skeleton != null)
		{
			m_srcColor = m_skeletonAnimation.skeleton.GetColor();
		}
		
		m_render = m_nodeObj.GetComponent<MeshRenderer>();
		
		base.InitGameObject();
		
	}

	public override void SetUnLock(bool isUnLock)
	{
		base.SetUnLock(isUnLock);
		if (isUnLock)
		{
			// Uses the red channel of the current color as the brightness level, the same split
			// SetCurrentColor makes.
			SetBrightness(m_currentColor.r);
		}
	}

	public override void SetCurrentColor(Color color, bool isDeep = false)
	{
		
		base.SetCurrentColor(color, isDeep);

		if (m_skeletonAnimation == null || m_skeletonAnimation.skeleton == null)
		{
			return;
		}
			
		float brightness = color.r;
		// Splits the color into a brightness, taken from red, and a hue normalized by it. For
		// example, (0.5, 0.4, 0.3, 1) becomes skeleton color (1, 0.8, 0.6, 1), and the 0.5 is
		// meant to reach the shader through SetBrightness. A red of 0 skips the division.
		Color tempCurColor = brightness != 0f ? new Color(color.r / brightness,color.g / brightness,color.b / brightness, color.a) : color;
		
			
		m_skeletonAnimation.skeleton.SetColor(tempCurColor);
		
	}
	private void onSkeletonLoadOver()
	{
		if (m_loadComplete != null)
		{
			m_loadComplete();
		}
		
		// The renderer is fetched again because it may only be usable once loading has finished.
		m_render = m_nodeObj.GetComponent<MeshRenderer>();

		if (m_render == null || m_render.sharedMaterial == null)
		{
			return;
		}
		
		// Replays brightness and color now that the skeleton and material exist, so tints set
		// during loading take effect.
		SetBrightness(m_currentColor.r);
		SetCurrentColor(m_currentColor,false);
		
	}

	public override void SetBrightness(float brightness)
	{
		base.SetBrightness(brightness);
		if (m_skeletonAnimation == null || m_skeletonAnimation.skeleton == null || m_render == null || m_render.sharedMaterial == null)
		{
			return;
		}
		
		// Writes to sharedMaterial, so every renderer using that same material receives this
		// brightness value.
		m_render.sharedMaterial.SetFloat(Singleton<BuildCacheControl>.Instance.BrightnessPropertyID, brightness);
	}

	public override void SetLoadComplete(Action loadComplete)
	{
		base.SetLoadComplete(loadComplete);
		if (m_nodeObj == null)
		{
			return;
		}
		SkeletonAnimationLoader skeletonAnimationLoader = m_nodeObj.GetComponent<SkeletonAnimationLoader>();
		// If the loader component is already active and enabled, the callback fires right away and
		// is then cleared, so onSkeletonLoadOver will not call it a second time.
		if (skeletonAnimationLoader != null && skeletonAnimationLoader.isActiveAndEnabled)
		{
			if (loadComplete != null)
			{
				loadComplete();
			}

			base.SetLoadComplete(null);
		}
	}
}

public class BuildItemNode_SpriteRender : BuildItemNodeBase
{
	private SpriteRenderer m_spriteRenderer;

	protected override void InitGameObject()
	{
		m_spriteRenderer = m_nodeObj.GetComponent<SpriteRenderer>();
		m_srcColor = m_spriteRenderer.color;
		
		base.InitGameObject();
	}

	public override void SetCurrentColor(Color color, bool isDeep = false)
	{
		base.SetCurrentColor(color, isDeep);
		if (m_spriteRenderer != null)
		{
			m_spriteRenderer.color = m_currentColor;
		}
	}
	
	public override void SetBrightness(float brightness)
	{
		if (m_spriteRenderer != null)
		{
			
			// Brightness goes to the material color property, not the renderer color. Color.white
			// * 0.6 gives (0.6, 0.6, 0.6, 0.6), alpha included.
			m_spriteRenderer.material.SetColor(Singleton<BuildCacheControl>.Instance.ColorPropertyID, Color.white * brightness);
			
		}
	}
	
}
