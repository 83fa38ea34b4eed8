/*
 * Base for desk traps. doInit takes the trap prefab asset and places and sizes its RectTransform
 * from TrapNodeData, whose trapWidth and trapHeight give the size. It names the transform after
 * instanceID and binds the anim and effect children. setNodeData rebinds only the data and keeps
 * the existing prefab.
 */
using UnityEngine;
using Spine.Unity;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.EnumDeclare;

namespace hotfix
{
	/// <summary>
	/// 牌桌中机关基类
	/// </summary>
	public class TrapNode : BaseNode
	{
		public TrapNodeData _nodeData;
		protected SkeletonGraphic anim;
		public override void doInit(NodeData nodeData)
		{
			base.doInit(nodeData);
			// The cast requires the data passed in to be a TrapNodeData.
			_nodeData = (TrapNodeData)nodeData;

			GameObject trapGO = LoadControl.getAsset(CardResource.TRAP_PREFABS_PATH_S);

			_rooTransform = trapGO.GetComponent<RectTransform>();
			_rooTransform.name = instanceID.ToString();
			_rooTransform.localPosition = _nodeData.localPosition;
			_rooTransform.localScale = _nodeData.localScale;
			_rooTransform.localRotation = _nodeData.localRotation;
			_rooTransform.sizeDelta = new Vector2(_nodeData.trapWidth, _nodeData.trapHeight);

			anim = _rooTransform.Find("anim").GetComponent<SkeletonGraphic>();
			_buffTransform = _rooTransform.Find("effect");
			_buffTransform.transform.localScale = Vector3.one;
		}

		public void setNodeData(NodeData nodeData)
		{
			base.doInit(nodeData);
			_nodeData = (TrapNodeData)nodeData;
		}
	}
}
