/*
 * Draws a rope between card nodes. A separately loaded rope prefab has its own camera, which
 * renders into a RenderTexture shown through a RawImage on the card desktop. Call InitConnectInfo
 * first to compute the screen metrics and match area. InitConnect then loads the prefab, builds
 * the image and texture, and can generate the hook. The SetHandler methods and the tween methods
 * move the two handle transforms by converting desktop or hand-card coordinates into the rope
 * camera's orthographic space with calcHandlePos. Dispose releases the texture, the frame callback
 * and both objects. CardUtility holds static helpers that sample quadratic and cubic Bezier curves
 * into point paths.
 */
using DG.Tweening;
using ShineEngine;
using System;
using System.Collections.Generic;
using Tripeaks.Utils;
using TriPeaks.Global;
using TriPeaks.SoundClip;
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.EnumDeclare;

namespace TriPeaks.Card
{
    /// <summary>
    /// Holds one rope instance: the prefab, its handles, its camera texture and the RawImage that
    /// displays it.
    /// </summary>
    public class CardNodeRopeTool
    {
        protected CardSceneBase _scene;

        private float originX;
		private float rotateZ;
		private float deltaPosX = 150;
		private float deltaRotateZ = 5;
		
		//组件
		private GameObject rawObj;
		private RawImage _rawImage;

        private GameObject ropeObj;
		private Obi.ObiFixedUpdater fixedUpdater;
        private Transform leftHandle;
        private Transform rightHandle;
        private Transform tmpLeftHandle;
        private Transform tmpRightHandle;
		//计算所需参数
		private float deltaWidth;
		private float orthographicSize;
		private RenderTexture renderTexture;
		private float matchWidth;
		private float matchHeight;
		//手机屏幕高度
		private float oneScreenHeight;

		//时间相关
        private int _frameKey = -1;

        /// <summary>
        /// Must run before InitConnect and calcHandlePos, since both read _scene, matchWidth,
        /// matchHeight and oneScreenHeight.
        /// </summary>
        public void InitConnectInfo()
		{
			_scene = HGameC.card.GetCardSceneBase();
			oneScreenHeight = Screen.height / _scene.desktopScale;
			// On screens that are shorter than the base height and wider in aspect than the base,
			// the base height is used instead of the real screen height.
			if (Screen.height < ConstData.BASE_HEIGHT && Screen.width * 1.0f / Screen.height > ConstData.BASE_WIDTH / (float)ConstData.BASE_HEIGHT)
			{
				oneScreenHeight = ConstData.BASE_HEIGHT / _scene.desktopScale;
			}
			matchWidth = ConstData.BASE_WIDTH;
			matchHeight = ConstData.BASE_HEIGHT;
			// On a pad, matchHeight follows the screen aspect at base width; a 1536x2048 screen
			// gives BASE_WIDTH * 4/3.
			if(MatchUtil.IsPad())
            {
				matchHeight = ConstData.BASE_WIDTH * Screen.height / Screen.width;
            }
        }

        /// <summary>
        /// Each resource is nulled after release, so a second call does nothing.
        /// </summary>
        public void Dispose()
		{
			if (null != renderTexture)
			{
				renderTexture.Release();
				UnityEngine.Object.Destroy(renderTexture);
				renderTexture = null;
			}

			if (_frameKey > 0)
			{
				TimeDriver.instance.clearFrame(_frameKey);
				_frameKey = -1;
			}

			if (null != rawObj)
			{
				UnityEngine.Object.Destroy(rawObj);
				rawObj = null;
			}

			if (null != ropeObj)
			{
				UnityEngine.Object.Destroy(ropeObj);
				ropeObj = null;
			}
		}

        public void InitConnect(bool needGenHook = true)
		{
			// Loads the prefab whose path comes from the format string with index 1.
			string ropeResourceStr = string.Format(CardResource.CARD_ROPE_PREFABS_PATH_S, 1);
			HGameC.card.getRopeCommonObj(matchWidth, matchHeight);
			ropeObj = LoadControl.getAsset(ropeResourceStr);

			int ropeCount = HGameC.card.RopeCount;
			// Offsets each rope by -200 per existing rope on x; with a count of 2 the prefab sits
			// at x = -400, z = 300.
			ropeObj.transform.localPosition = new Vector3(ropeCount * -200, 0, 300);

			leftHandle = ropeObj.transform.Find("leftHandle");
			rightHandle = ropeObj.transform.Find("rightHandle");

			Transform cameraTransform = ropeObj.transform.Find("Camera");
			Camera camera = cameraTransform.GetComponent<Camera>();

			//记录相关参数
			orthographicSize = camera.orthographicSize;
			deltaWidth = matchWidth / matchHeight * orthographicSize;
			//记录相关参数结束

			rawObj = new GameObject();
			_rawImage = rawObj.AddComponent<RawImage>();
			RectTransform rawRect = rawObj.transform.GetComponent<RectTransform>();
			// Sizes the image to the full match area.
			rawRect.sizeDelta = new Vector2(matchWidth, matchHeight);

			GGameUtils.setCusParent(rawObj.transform, _scene.desktopTrans);
			// Dividing by desktopScale cancels the desktop's scaling, so the image keeps
			// match-area size on screen.
			rawObj.transform.localScale = Vector3.one / _scene.desktopScale;
			// Kept hidden until a caller shows it through SetRawObjActive or resumeHandles.
			SetRawObjActive(false);

			// The texture is a third of the match resolution in each axis, for example 360x640 for
			// 1080x1920.
			renderTexture = new RenderTexture((int)matchWidth / 3, (int)matchHeight / 3, 0);
			camera.targetTexture = renderTexture;
			_rawImage.texture = camera.targetTexture;
			_rawImage.raycastTarget = false;

			// fixedUpdater is only assigned here or in HandToDesktopMove, so enableUpdater has no
			// effect until the hook has been generated.
			if (needGenHook)
			{
				CardRope cardRopeCS = ropeObj.transform.Find("ObiSolver/Hook").GetComponent<CardRope>();
				cardRopeCS.genHook();
				fixedUpdater = ropeObj.transform.Find("ObiSolver").GetComponent<Obi.ObiFixedUpdater>();
			}
		}

		/// <summary>
		/// A negative index moves the image under the upper desktop layer as its last child. Any
		/// other index reorders it within its current parent.
		/// </summary>
		public void SetRawSiblingIndex(int index = -1)
        {
			if(index < 0)
            {
				GGameUtils.setCusParent(rawObj.transform, _scene.desktopUpperTrans);
				rawObj.transform.SetAsLastSibling();
				return;
            }
			rawObj.transform.SetSiblingIndex(index);
        }

		//设定绳子两端的节点
		public void SetHandlerPosition(int leftId, int rightId)
		{
			// Renames both objects with the two ids.
			_rawImage.name = "ropeImage" + leftId + "_" + rightId;
			ropeObj.name = "CardRope" + leftId + "_" + rightId;

			CardBaseNode leftNodeCS = _scene.getCardNode(leftId);
			CardBaseNode rightNodeCS = _scene.getCardNode(rightId);

			Vector3 leftBottom = leftNodeCS.getNodeBottom();
			// Handles take the converted bottom position of each node and copy the node's
			// rotation.
			leftHandle.localPosition = calcHandlePos(leftBottom);
			leftHandle.localRotation = leftNodeCS._rotateTransform.localRotation;

			Vector3 rightBottom = rightNodeCS.getNodeBottom();
			rightHandle.localPosition = calcHandlePos(rightBottom);
			rightHandle.localRotation = rightNodeCS._rotateTransform.localRotation;
		}

		/// <summary>
		/// Single-node variant: the right handle is placed 1 unit further from the centre than the
		/// left on the same y, with no rotation. A left x of -3 gives a right x of -4, and x = 0
		/// counts as non-positive, giving -1.
		/// </summary>
		public void SetHandlerPosition(int leftId)
		{
			_rawImage.name = "ropeImage" + leftId + "_";
			ropeObj.name = "CardRope" + leftId + "_";

			CardBaseNode leftNodeCS = _scene.getCardNode(leftId);

			Vector3 leftBottom = leftNodeCS.getNodeBottom();
			Vector3 leftHandlePos = leftHandle.localPosition;
			// The value read on the previous line is replaced here; only the converted node
			// position is used.
			leftHandlePos = calcHandlePos(leftBottom);
			leftHandle.localPosition = leftHandlePos;
			leftHandle.localRotation = leftNodeCS._rotateTransform.localRotation;

			float sidePosX = leftHandlePos.x > 0 ? 1 : -1;
			rightHandle.localPosition = new Vector3(leftHandlePos.x + sidePosX, leftHandlePos.y);
			rightHandle.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// 设置绳子左手柄的位置，右边手柄位置设置为手牌的中点位置
		/// </summary>
		/// <param name="leftId">桌面牌的实例ID</param>
		public void SetLeftHandlerPosition(int leftId)
		{
			_rawImage.name = "ropeImage" + leftId + "_";
			ropeObj.name = "CardRope" + leftId + "_";

			CardBaseNode leftNodeCS = _scene.getCardNode(leftId);

			Vector3 leftBottom = leftNodeCS.getNodeBottom();
			Vector3 leftHandlePos = leftHandle.localPosition;
			leftHandlePos = calcHandlePos(leftBottom);
			leftHandle.localPosition = leftHandlePos;
			leftHandle.localRotation = leftNodeCS._rotateTransform.localRotation;

			// Uses the first hand card, so HandList must not be empty. Its position is converted
			// with the non-desktop branch of calcHandlePos.
			int handRightId = _scene.HandList.get(0);
			Vector3 vector = _scene.getCardNode(handRightId).transform.localPosition;
			Vector3 rightHandlePos = calcHandlePos(vector, false);

			rightHandle.localPosition = rightHandlePos;
			rightHandle.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// Finds which stacked screen section an instance ID belongs to from the cumulative desk
		/// counts, then lifts the image by that many screen heights. With counts [10, 8], id 12
		/// passes 10, stops at 18, and gives index 1. An id beyond every total yields the array
		/// length; a null array yields 0.
		/// </summary>
		public void calcRopeLayer(int instanceID)
		{
			int[] deskCountArray = _scene.GetCardSceneData().getDeskCountArray();
			int rectIndex = 0;
			int totalCardCount = 0;
			if (deskCountArray != null)
			{
				for (int i = 0; i < deskCountArray.Length; i++)
				{
					totalCardCount += deskCountArray[i];
					if (instanceID <= totalCardCount)
					{
						break;
					}
					rectIndex++;
				}
			}

			rawObj.transform.localPosition = new Vector3(0, oneScreenHeight * rectIndex);
		}

		//设置节点颜色
		public void handleColor(bool isGreen)
		{
			leftHandle.Find("red").gameObject.SetActive(!isGreen);
			leftHandle.Find("green").gameObject.SetActive(isGreen);
			rightHandle.Find("red").gameObject.SetActive(!isGreen);
			rightHandle.Find("green").gameObject.SetActive(isGreen);
		}

		/// <summary>
		/// 点击挪动手柄位置
		/// </summary>
		public void moveHandlePos(Vector3 bottom, bool isLeftSide, CardNodePosition cardPosition)
		{
			// Handles are null after clearHandles or removeHandles; the move is then ignored.
			if (leftHandle == null || rightHandle == null)
			{
				return;
			}

			if (isLeftSide)
			{
				// Only nodes at the desktop position use the desktop conversion; all others use
				// the hand conversion.
				leftHandle.localPosition = calcHandlePos(bottom, cardPosition == CardNodePosition.Destop);
			}
			else
			{
				rightHandle.localPosition = calcHandlePos(bottom, cardPosition == CardNodePosition.Destop);
			}
		}

		/// <summary>
		/// Changes the updater only when its active state differs from the request.
		/// isActiveAndEnabled is also false on an inactive object, in which case enabling still
		/// sets enabled to true.
		/// </summary>
		public void enableUpdater(bool enable)
		{
			if (null != fixedUpdater)
			{
				if (fixedUpdater.isActiveAndEnabled && !enable)
				{
					fixedUpdater.enabled = false;
				}
				else if (!fixedUpdater.isActiveAndEnabled && enable)
				{
					fixedUpdater.enabled = true;
				}
			}
		}

		/// <summary>
		/// Unlike clearHandles, the references are not stashed. resumeHandles can restore them only
		/// from an earlier clearHandles call.
		/// </summary>
		public void removeHandles()
        {
			leftHandle = null;
			rightHandle = null;
			SetRawObjActive(false);
		}
		
		public void SetRawObjActive(bool active)
        {
			if(rawObj != null)
            {
				rawObj.SetActive(active); 
            }
        }

		//根据节点坐标计算绳子手柄的坐标
		//bottomPos:节点的坐标
		//isDesktop:是否是桌面牌
		private Vector3 calcHandlePos(Vector3 bottomPos, bool isDesktop = true)
		{
			if (isDesktop)
			{
				// Folds stacked screens onto one: with oneScreenHeight 1000, y = 1700 becomes 700
				// and then -300.
				while (bottomPos.y > oneScreenHeight / 2)
				{
					bottomPos.y = bottomPos.y - oneScreenHeight;
				}
			}
			float tWidth;
			float tHeight;
			if (isDesktop)
			{
				// Desktop values are multiplied by desktopScale. Hand values instead subtract
				// desktopYOffset and are not scaled.
				tWidth = bottomPos.x / (float)matchWidth * 2 * deltaWidth * _scene.desktopScale;
				tHeight = ((float)bottomPos.y + 26) / (float)matchHeight * 2 * orthographicSize * _scene.desktopScale;
			}
			else
			{
				tWidth = bottomPos.x / (float)matchWidth * 2 * deltaWidth;
				tHeight = ((float)bottomPos.y + 26 - _scene.desktopYOffset) / (float)matchHeight * 2 * orthographicSize;
			}
			return new Vector3(tWidth, tHeight);
		}

		/// <summary>
		/// Stashes the handles so that resumeHandles can restore them. Meanwhile the move methods
		/// ignore input.
		/// </summary>
		public void clearHandles()
        {
			tmpLeftHandle = leftHandle;
			tmpRightHandle = rightHandle;
			leftHandle = null;
			rightHandle = null;
        }

		public void resumeHandles()
        {
			// Restores only the handles that were stashed, and shows the image again whether or
			// not any were restored.
			if(tmpLeftHandle != null)
            {
				leftHandle = tmpLeftHandle;
            }
			if(tmpRightHandle != null)
            {
				rightHandle = tmpRightHandle;
            }
			if (null != rawObj)
			{
				rawObj.SetActive(true);
			}
		}

		public void moveVertical(float delta)
        {
			// Tweens the image down by one screen height over one second, starting from its y at
			// call time.
			rawObj.transform
				.DOLocalMoveY(rawObj.transform.localPosition.y - oneScreenHeight, 1f);
        }

		private Sequence _handLaunchSequence;
		private void ClearHandLaunchSequence()
		{
			// Kills only a playing sequence. Killing fires its OnKill, which nulls the field.
			if (_handLaunchSequence != null && _handLaunchSequence.IsPlaying())
			{
				_handLaunchSequence.Kill();
			}
		}

		/// <summary>
		/// 飞入手牌的移动
		/// </summary>
		public void HandToDesktopMove(bool needGenHook = false, Action callback = null)
		{
			ClearHandLaunchSequence();
			Vector3 dLeft = leftHandle.localPosition;
			Vector3 dRight = rightHandle.localPosition;

			int id = _scene.HandList.get(0);
			CardBaseNode node = _scene.getCardNode(id);
			Vector3 pos = node.transform.localPosition;
			Vector3 realPos = calcHandlePos(pos, false);

			leftHandle.localPosition = realPos;
			rightHandle.localPosition = realPos;

			_handLaunchSequence = DOTween.Sequence();

			_handLaunchSequence.Insert(0f, leftHandle.DOLocalMove(dLeft, 0.3f));
			// Once the right handle lands, the hook is generated and the updater captured if
			// requested.
			_handLaunchSequence.Insert(0.1f, rightHandle.DOLocalMove(dRight, 0.3f).OnComplete(() =>
			{
				if (needGenHook)
				{
					CardRope cardRopeCS = ropeObj.transform.Find("ObiSolver/Hook").GetComponent<CardRope>();
					cardRopeCS.genHook();
					fixedUpdater = ropeObj.transform.Find("ObiSolver").GetComponent<Obi.ObiFixedUpdater>();
				}

			}));
			// The callback runs only on normal completion, not when the sequence is killed early.
			_handLaunchSequence.OnComplete(() =>
			{
				callback?.Invoke();
			});

			_handLaunchSequence.OnKill(() =>
			{
				_handLaunchSequence = null;
			});
		}

		/// <summary>
		/// 桌面飞出手牌的移动
		/// </summary>
		public void DesktopToHandMove(Action callback = null)
		{
			ClearHandLaunchSequence();
			Vector3 dLeft = leftHandle.localPosition;

			int id = _scene.HandList.get(0);
			CardBaseNode node = _scene.getCardNode(id);
			Vector3 pos = node.transform.localPosition;
			Vector3 realPos = calcHandlePos(pos, false);

			leftHandle.localPosition = realPos;
			rightHandle.localPosition = realPos;

			Vector3 direction = (dLeft - realPos).normalized;
			Vector3 endPos = dLeft + direction * 2f;
			Vector2 middlePos = new Vector2();
			// The curve's apex lies 8 units from the left position towards the hand side and 4
			// units above it; the Vector2 converts to a Vector3 with z = 0.
			if(dLeft.x < realPos.x)
            {
				middlePos.x = dLeft.x + 8f;
            }
			else
            {
				middlePos.x = dLeft.x - 8f;
            }
			middlePos.y = dLeft.y + 4f;
			Vector3[] pathVector3 = CardUtility.CalculateQuadraticParameter(endPos, realPos, middlePos);

			_handLaunchSequence = DOTween.Sequence();
			_handLaunchSequence.Insert(0f, leftHandle.DOLocalMove(dLeft, 0.4f));
			_handLaunchSequence.Insert(0f, rightHandle.DOLocalMove(endPos, 0.5f));
			// The path runs from 0.5 s to 1.0 s, over the 16 quadratic samples from the overshoot
			// point to the hand position.
			_handLaunchSequence.Insert(0.5f, rightHandle.DOLocalPath(pathVector3, 0.5f, PathType.CatmullRom, PathMode.TopDown2D, 10));

			_handLaunchSequence.OnComplete(() =>
			{
				callback?.Invoke();
			});

			_handLaunchSequence.OnKill(() =>
			{
				_handLaunchSequence = null;
			});
		}

		/// <summary>
		/// Evaluates a cubic Bezier by repeated linear interpolation; t = 0 gives p0 and t = 1
		/// gives p3.
		/// </summary>
		private Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			Vector3 A = (1 - t) * p0 + t * p1;
			Vector3 B = (1 - t) * p1 + t * p2;
			Vector3 C = (1 - t) * p2 + t * p3;

			Vector3 D = (1 - t) * A + t * B;
			Vector3 E = (1 - t) * B + t * C;

			return (1 - t) * D + t * E;
		}

		public CardNodeRopeTool()
        {

        }

        /// <summary>
        /// Clears any previous registration first, so only one callback key is held, which Dispose
        /// later clears.
        /// </summary>
        public void HandPosFollowFrame()
		{
			if (_frameKey > 0)
			{
				TimeDriver.instance.clearFrame(_frameKey);
				_frameKey = -1;
			}
			_frameKey = TimeDriver.instance.setFrame(frame =>
			{
			});
		}
	}

	/// <summary>
	/// Static helpers that turn Bezier curves into sampled point paths.
	/// </summary>
	public class CardUtility
    {
		/// <summary>
		/// 计算抛物线参数
		/// </summary>
		/// <param name="InStartPoint">起点</param>
		/// <param name="InEndPoint">终点</param>
		/// <param name="InMidPoint">顶部点</param>
		public static Vector3[] CalculateQuadraticParameter(Vector3 InStartPoint, Vector3 InEndPoint, Vector3 InMidPoint)
		{
			// Takes 16 samples with a step of 1/15, so t runs from 0 to about 1. Float
			// accumulation can leave the last point slightly off the end point.
			Vector3[] resultPath = new Vector3[16];
			float t = 0f;
			float tAccount = 0.066666666666666666666666666666667f;
			for (int i = 0; i < 16; i++)
			{
				resultPath[i] = (1 - t) * (1 - t) * InStartPoint + 2 * t * (1 - t) * InMidPoint + t * t * InEndPoint;
				t += tAccount;
			}
			return resultPath;
		}

		/// <summary>
		/// Starts at (0, -1100) and curves to the end, with both control points at (end.x - 100,
		/// -1100). The result holds the fixed start, InPartCount samples for t from 0 to (n-1)/n,
		/// and the end: n + 2 points in all.
		/// </summary>
		public static List<Vector3> CalculateBezierPathSpareCard(Vector3 InEndPos, int InPartCount = 20)
		{
			Vector3 InStartPoint = InEndPos;
			InStartPoint.y = -1100;
			InStartPoint.x = 0;
			Vector3 InMidPoint = new Vector3(InEndPos.x - 100, -1100, 0);
			List<Vector3> InOutPositionList = new List<Vector3>(InPartCount);
			InOutPositionList.Add(new Vector3(0, -1100, 0));
			for (int i = 0; i < InPartCount; i++)
			{
				var point = CalculateThirdOrderBezierPoint(i / (InPartCount * 1.0f), InStartPoint, InMidPoint, InMidPoint, InEndPos);
				InOutPositionList.Add(point);
			}
			InOutPositionList.Add(InEndPos);
			return InOutPositionList;
		}

		public static List<Vector3> CalculateBezierPathDeskCard(Vector3 InEndPos, int InPartCount = 20)
		{
			Vector3 InStartPoint = InEndPos;
			InStartPoint.y = 900;
			InStartPoint.x = 0;
			// The control point sits at x = ±200 on the same side as the end, at the top y of 900.
			Vector3 InMidPoint = new Vector3((InEndPos.x < 0 ? -200 : 200), 900, 0);
			List<Vector3> InOutPositionList = new List<Vector3>(InPartCount);
			InOutPositionList.Add(new Vector3(0, 900, 0));
			for (int i = 0; i < InPartCount; i++)
			{
				var point = CalculateThirdOrderBezierPoint(i / (InPartCount * 1.0f), InStartPoint, InMidPoint, InMidPoint, InEndPos);
				InOutPositionList.Add(point);
			}
			InOutPositionList.Add(InEndPos);
			return InOutPositionList;
		}

		public static List<Vector3> CalculateThirdOrderBezierPathCard(Vector3 InEndPos, int InPartCount = 20)
		{
			Vector3 InStartPoint = InEndPos;
			// Both branches reduce to 1080 - end.y, mirroring the end about y = 540; for example,
			// 200 gives 880 and -100 gives 1180.
			InStartPoint.y += InEndPos.y > 0 ? 2 * (540 - InEndPos.y) : 1080 - 2 * InEndPos.y;
			InStartPoint.x = -1100;
			Vector3 InMidPoint = new Vector3(-1100, 540, 0);
			Vector3 InMidPoint1 = InEndPos;
			InMidPoint1.x = -1100;
			List<Vector3> InOutPositionList = new List<Vector3>(InPartCount);
			InOutPositionList.Add(new Vector3(-1200, 480, 0));
			for (int i = 0; i < InPartCount; i++)
			{
				var point = CalculateThirdOrderBezierPoint(i / (InPartCount * 1.0f), InStartPoint, InMidPoint, InMidPoint1, InEndPos);
				// Keeps only samples right of x = -1100 and below y = 480. The t = 0 sample has x
				// = -1100, so it is always dropped in favour of the fixed (-1200, 480) start.
				if (point.x > -1100 && point.y < 480)
				{
					InOutPositionList.Add(point);
				}
			}
			InOutPositionList.Add(InEndPos);
			return InOutPositionList;
		}

		/// <summary>
		/// 1:起始 2：控制点 3:控制点 4：目标点
		/// </summary>
		public static Vector3[] CalculateThirdOrderBezierRewardPath(int InPartCount = 20, params Vector3[] InPos)
		{
			List<Vector3> InOutPositionList = new List<Vector3>(InPartCount);
			InOutPositionList.Add(InPos[0]);
			for (int i = 0; i < InPartCount; i++)
			{
				var point = CalculateThirdOrderBezierPoint(i / (InPartCount * 1.0f), InPos[0], InPos[1], InPos[2], InPos[3]);
				InOutPositionList.Add(point);
			}
			InOutPositionList.Add(InPos[3]);
			return InOutPositionList.ToArray();
		}

		/// <summary>
		/// Bernstein form of a cubic: at InT = 0.5 the four weights are 1/8, 3/8, 3/8 and 1/8.
		/// </summary>
		private static Vector3 CalculateThirdOrderBezierPoint(float InT, Vector3 InPos1, Vector3 InPos2, Vector3 InPos3, Vector3 InPos4)
		{
			float t = InT * InT;
			float f = InT * t;
			float inv = (1 - InT);
			float inv2 = inv * inv;

			Vector3 _pos = inv2 * inv * InPos1 + (3 * InT) * inv2 * InPos2 + 3 * t * inv * InPos3 + f * InPos4;
			return _pos;
		}

		/// <summary>
		/// Every branch yields |InX - InY|: opposite signs give 3 and -2 → 5, and zero counts as
		/// non-positive.
		/// </summary>
		public static float GetDistance(float InX, float InY)
		{
			float value;
			if (InX > 0)
			{
				if (InY > 0)
				{
					value = Mathf.Abs(InX - InY);
				}
				else
				{
					value = InX - InY;
				}
			}
			else
			{
				if (InY > 0)
				{
					value = InY - InX;
				}
				else
				{
					value = Mathf.Abs(InX - InY);
				}
			}
			return value;
		}

		/// <summary>
		/// Joins the directory from GGameUtils with the name using "/".
		/// </summary>
		public static string GetCardNewPath(string infoName)
		{
			return GGameUtils.GetCardNewDir(infoName) + "/" + infoName;
		}
	}
}
