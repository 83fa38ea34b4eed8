// Stand-in for spine-unity (namespace Spine.Unity): SkeletonDataAsset, SkeletonRenderer, SkeletonAnimation, SkeletonGraphic and BoneFollowerGraphic. Renders nothing; the frame loop's Update advances each skeleton's AnimationState and fires its track events.
using Spine;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
	/// <summary>
	/// A skeleton asset. This stand-in reads no skeleton file, so its data is an open placeholder (see
	/// <see cref="SkeletonData"/>), named after the asset and made on first use.
	/// </summary>
	public class SkeletonDataAsset : ScriptableObject
	{
		private SkeletonData skeletonData;
		private AnimationStateData stateData;

		public SkeletonData GetSkeletonData(bool quiet)
		{
			if (skeletonData == null)
			{
				skeletonData = new SkeletonData(name, true);
			}
			return skeletonData;
		}

		public AnimationStateData GetAnimationStateData()
		{
			if (stateData == null)
			{
				stateData = new AnimationStateData(GetSkeletonData(false));
			}
			return stateData;
		}
	}

	/// <summary>A skeleton in the scene, built from its asset by Initialize (run on Awake).</summary>
	public class SkeletonRenderer : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName;
		[System.NonSerialized] public bool valid;
		[System.NonSerialized] public Skeleton skeleton;

		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
		}

		protected virtual void Awake()
		{
			Initialize(false);
		}

		/// <summary>Puts the skeleton back in its setup pose.</summary>
		public virtual void ClearState()
		{
			if (skeleton != null)
			{
				skeleton.SetToSetupPose();
			}
		}

		/// <summary>Builds the skeleton from the asset; does nothing if already built unless overwrite.</summary>
		public virtual void Initialize(bool overwrite, bool quiet = false)
		{
			if (valid && !overwrite)
			{
				return;
			}
			valid = false;
			skeleton = null;
			if (skeletonDataAsset == null && gameObject.m_Placeholder)
			{
				//a blank placeholder stands for a prefab whose art the host lacks: its skeleton asset is a blank one named after it
				skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
				skeletonDataAsset.name = name;
			}
			if (skeletonDataAsset == null)
			{
				return;
			}
			SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
			if (data == null)
			{
				return;
			}
			valid = true;
			skeleton = new Skeleton(data);
			if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default")
			{
				skeleton.SetSkin(initialSkinName);
			}
		}
	}

	/// <summary>A skeleton with an AnimationState, advanced each frame by Update.</summary>
	public class SkeletonAnimation : SkeletonRenderer
	{
		[System.NonSerialized] public Spine.AnimationState state;
		[SerializeField] protected string _animationName;
		public bool loop;
		public float timeScale = 1;

		public Spine.AnimationState AnimationState
		{
			get
			{
				Initialize(false);
				return state;
			}
		}

		/// <summary>The animation on track 0; setting it plays that animation (with <see cref="loop"/>), or clears the track for an empty name.</summary>
		public string AnimationName
		{
			get
			{
				if (!valid)
				{
					return _animationName;
				}
				TrackEntry entry = state.GetCurrent(0);
				return entry == null ? null : entry.Animation.Name;
			}
			set
			{
				_animationName = value;
				if (!valid)
				{
					return;
				}
				if (string.IsNullOrEmpty(value))
				{
					state.ClearTrack(0);
				}
				else
				{
					TrackEntry entry = state.GetCurrent(0);
					if (entry == null || entry.Animation.Name != value || entry.Loop != loop)
					{
						state.SetAnimation(0, value, loop);
					}
				}
			}
		}

		/// <summary>Puts the skeleton in its setup pose and takes every animation off the tracks.</summary>
		public override void ClearState()
		{
			base.ClearState();
			if (state != null)
			{
				state.ClearTracks();
			}
		}

		public override void Initialize(bool overwrite, bool quiet = false)
		{
			if (valid && !overwrite)
			{
				return;
			}
			base.Initialize(overwrite, quiet);
			state = null;
			if (!valid)
			{
				return;
			}
			state = new Spine.AnimationState(skeletonDataAsset.GetAnimationStateData());
			if (!string.IsNullOrEmpty(_animationName))
			{
				state.SetAnimation(0, _animationName, loop);
				Update(0);
			}
		}

		private void Update()
		{
			Update(Time.deltaTime);
		}

		/// <summary>Advances the animations by deltaTime (times <see cref="timeScale"/>) and poses the skeleton.</summary>
		public void Update(float deltaTime)
		{
			if (!valid || state == null)
			{
				return;
			}
			deltaTime *= timeScale;
			state.Update(deltaTime);
			state.Apply(skeleton);
			skeleton.UpdateWorldTransform();
		}
	}

	/// <summary>A skeleton drawn as a UI graphic, with an AnimationState advanced each frame unless frozen.</summary>
	public class SkeletonGraphic : MaskableGraphic
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName = "default";
		public string startingAnimation;
		public bool startingLoop;
		public float timeScale = 1f;
		public bool freeze;
		public bool unscaledTime;
		private Skeleton skeleton;
		private Spine.AnimationState state;

		public bool IsValid
		{
			get { return skeleton != null; }
		}

		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
		}

		public SkeletonData SkeletonData
		{
			get
			{
				Initialize(false);
				return skeleton == null ? null : skeleton.Data;
			}
		}

		public Spine.AnimationState AnimationState
		{
			get
			{
				Initialize(false);
				return state;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			if (!IsValid)
			{
				Initialize(false);
			}
		}

		/// <summary>Drops the skeleton and its state.</summary>
		public void Clear()
		{
			skeleton = null;
			state = null;
		}

		/// <summary>Builds skeleton and state from the asset and plays the starting animation; does nothing if built unless overwrite.</summary>
		public void Initialize(bool overwrite)
		{
			if (IsValid && !overwrite)
			{
				return;
			}
			if (skeletonDataAsset == null && gameObject.m_Placeholder)
			{
				//a blank placeholder stands for a prefab whose art the host lacks: its skeleton asset is a blank one named after it
				skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
				skeletonDataAsset.name = name;
			}
			if (skeletonDataAsset == null)
			{
				return;
			}
			SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
			if (data == null)
			{
				return;
			}
			skeleton = new Skeleton(data);
			state = new Spine.AnimationState(skeletonDataAsset.GetAnimationStateData());
			if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default")
			{
				skeleton.SetSkin(initialSkinName);
			}
			if (!string.IsNullOrEmpty(startingAnimation))
			{
				state.SetAnimation(0, startingAnimation, startingLoop);
				Update(0);
			}
		}

		private void Update()
		{
			if (freeze)
			{
				return;
			}
			Update(unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
		}

		/// <summary>Advances the animations by deltaTime (times <see cref="timeScale"/>) and poses the skeleton.</summary>
		public void Update(float deltaTime)
		{
			if (!IsValid)
			{
				return;
			}
			deltaTime *= timeScale;
			state.Update(deltaTime);
			state.Apply(skeleton);
			skeleton.UpdateWorldTransform();
		}

		/// <summary>How many UI units one skeleton unit is: the reference pixels per unit of the canvas it is under (100 without a canvas).</summary>
		public float MeshScale
		{
			get
			{
				Canvas c = canvas;
				return c == null ? 100f : c.referencePixelsPerUnit;
			}
		}
	}

	/// <summary>Keeps its transform on a bone of a SkeletonGraphic, each LateUpdate.</summary>
	public class BoneFollowerGraphic : MonoBehaviour
	{
		public SkeletonGraphic skeletonGraphic;
		public string boneName;
		public bool followBoneRotation = true;
		[System.NonSerialized] public Bone bone;

		/// <summary>Follows the bone of that name; false if the skeleton has none.</summary>
		public bool SetBone(string name)
		{
			bone = null;
			boneName = name;
			if (skeletonGraphic == null || skeletonGraphic.Skeleton == null)
			{
				return false;
			}
			bone = skeletonGraphic.Skeleton.FindBone(name);
			return bone != null;
		}

		/// <summary>Finds the bone by <see cref="boneName"/> again.</summary>
		public void Initialize()
		{
			bone = null;
			if (!string.IsNullOrEmpty(boneName))
			{
				SetBone(boneName);
			}
		}

		private void LateUpdate()
		{
			if (skeletonGraphic == null || bone == null)
			{
				return;
			}
			float scale = skeletonGraphic.MeshScale;
			Transform skeletonTransform = skeletonGraphic.transform;
			transform.position = skeletonTransform.TransformPoint(new Vector3(bone.WorldX * scale, bone.WorldY * scale, 0f));
			if (followBoneRotation)
			{
				transform.rotation = skeletonTransform.rotation * bone.GetQuaternion();
			}
		}
	}

	/// <summary>spine-unity's extension methods on skeletons, bones and slots.</summary>
	public static class SkeletonExtensions
	{
		public static Color GetColor(this Skeleton s)
		{
			return new Color(s.R, s.G, s.B, s.A);
		}

		public static void SetColor(this Skeleton skeleton, Color color)
		{
			skeleton.R = color.r;
			skeleton.G = color.g;
			skeleton.B = color.b;
			skeleton.A = color.a;
		}

		/// <summary>The bone's local position (in its parent's space).</summary>
		public static Vector2 GetLocalPosition(this Bone bone)
		{
			return new Vector2(bone.X, bone.Y);
		}

		/// <summary>The bone's world position, placed by the skeleton's transform.</summary>
		public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform)
		{
			return spineGameObjectTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY));
		}

		/// <summary>The bone's world position with skeleton units scaled (a SkeletonGraphic's mesh scale).</summary>
		public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform, float positionScale)
		{
			return spineGameObjectTransform.TransformPoint(new Vector3(bone.WorldX * positionScale, bone.WorldY * positionScale));
		}

		/// <summary>The bone's world rotation as a rotation about Z.</summary>
		public static Quaternion GetQuaternion(this Bone bone)
		{
			float halfRotation = Mathf.Atan2(bone.C, bone.A) * 0.5f;
			return new Quaternion(0, 0, Mathf.Sin(halfRotation), Mathf.Cos(halfRotation));
		}
	}
}

namespace Spine.Unity.AttachmentTools
{
	/// <summary>Keeps the namespace (named in a using, none of its types used) in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
