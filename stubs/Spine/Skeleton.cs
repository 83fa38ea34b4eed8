// Stand-in for the Spine runtime (namespace Spine): skeleton data, skeletons, bones, animations and their lists. A blank asset's data is an open placeholder: it has every animation (zero-length) and bone (at the origin) asked for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
	/// <summary>Spine's list type: a growable array whose items are exposed.</summary>
	public class ExposedList<T> : IEnumerable<T>
	{
		public T[] Items = new T[4];
		public int Count;

		public void Add(T item)
		{
			if (Count == Items.Length)
			{
				Array.Resize(ref Items, Items.Length * 2);
			}
			Items[Count++] = item;
		}

		public T[] ToArray()
		{
			T[] array = new T[Count];
			Array.Copy(Items, array, Count);
			return array;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
			{
				yield return Items[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>An animation: its name and length in seconds.</summary>
	public class Animation
	{
		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; }
		public float Duration { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>Setup data of a bone.</summary>
	public class BoneData
	{
		public BoneData(int index, string name, BoneData parent)
		{
			Index = index;
			Name = name;
			Parent = parent;
		}

		public int Index { get; }
		public string Name { get; }
		public BoneData Parent { get; }
		public float X { get; set; }
		public float Y { get; set; }
		public float Rotation { get; set; }
		public float ScaleX { get; set; } = 1;
		public float ScaleY { get; set; } = 1;
	}

	/// <summary>
	/// The setup data of a skeleton: bones and animations. Data with no skeleton file behind it (a blank asset) is an
	/// open placeholder: asking it for an animation or bone it lacks adds one (an animation of no length, a bone at the
	/// root's origin), as the engine stand-in hands out the children a blank prefab is asked for.
	/// </summary>
	public class SkeletonData
	{
		private readonly bool isPlaceholder;

		internal SkeletonData(string name, bool isPlaceholder)
		{
			Name = name;
			this.isPlaceholder = isPlaceholder;
		}

		public string Name { get; }
		public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();
		public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();

		/// <summary>The animation of that name; on placeholder data a missing one is added, with no length.</summary>
		public Animation FindAnimation(string animationName)
		{
			if (animationName == null)
			{
				throw new ArgumentNullException("animationName", "animationName cannot be null.");
			}
			foreach (Animation animation in Animations)
			{
				if (animation.Name == animationName)
				{
					return animation;
				}
			}
			if (!isPlaceholder)
			{
				return null;
			}
			Animation added = new Animation(animationName, 0);
			Animations.Add(added);
			return added;
		}

		/// <summary>The bone of that name; on placeholder data a missing one is added under the root.</summary>
		public BoneData FindBone(string boneName)
		{
			if (boneName == null)
			{
				throw new ArgumentNullException("boneName", "boneName cannot be null.");
			}
			foreach (BoneData bone in Bones)
			{
				if (bone.Name == boneName)
				{
					return bone;
				}
			}
			if (!isPlaceholder)
			{
				return null;
			}
			BoneData root = Bones.Count > 0 ? Bones.Items[0] : null;
			if (root == null && boneName != "root")
			{
				root = FindBone("root");
			}
			BoneData added = new BoneData(Bones.Count, boneName, root);
			Bones.Add(added);
			return added;
		}
	}

	/// <summary>A bone of a skeleton: local pose and the world transform worked out from its parents.</summary>
	public class Bone
	{
		public Bone(BoneData data, Skeleton skeleton, Bone parent)
		{
			Data = data;
			Skeleton = skeleton;
			Parent = parent;
			SetToSetupPose();
		}

		public BoneData Data { get; }
		public Skeleton Skeleton { get; }
		public Bone Parent { get; }
		public float X { get; set; }
		public float Y { get; set; }
		public float Rotation { get; set; }
		public float ScaleX { get; set; }
		public float ScaleY { get; set; }
		public float A { get; private set; }
		public float B { get; private set; }
		public float C { get; private set; }
		public float D { get; private set; }
		public float WorldX { get; private set; }
		public float WorldY { get; private set; }

		public void SetToSetupPose()
		{
			X = Data.X;
			Y = Data.Y;
			Rotation = Data.Rotation;
			ScaleX = Data.ScaleX;
			ScaleY = Data.ScaleY;
		}

		/// <summary>Works out the world transform from the local pose and the parent's world transform.</summary>
		public void UpdateWorldTransform()
		{
			double rad = Rotation * Math.PI / 180;
			double radY = (Rotation + 90) * Math.PI / 180;
			float la = (float)Math.Cos(rad) * ScaleX;
			float lb = (float)Math.Cos(radY) * ScaleY;
			float lc = (float)Math.Sin(rad) * ScaleX;
			float ld = (float)Math.Sin(radY) * ScaleY;
			if (Parent == null)
			{
				float sx = Skeleton.ScaleX;
				float sy = Skeleton.ScaleY;
				A = la * sx;
				B = lb * sx;
				C = lc * sy;
				D = ld * sy;
				WorldX = X * sx + Skeleton.X;
				WorldY = Y * sy + Skeleton.Y;
				return;
			}
			float pa = Parent.A;
			float pb = Parent.B;
			float pc = Parent.C;
			float pd = Parent.D;
			WorldX = pa * X + pb * Y + Parent.WorldX;
			WorldY = pc * X + pd * Y + Parent.WorldY;
			A = pa * la + pb * lc;
			B = pa * lb + pb * ld;
			C = pc * la + pd * lc;
			D = pc * lb + pd * ld;
		}

		public override string ToString()
		{
			return Data.Name;
		}
	}

	/// <summary>A skin: a named set of attachments.</summary>
	public class Skin
	{
		public Skin(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>A posed instance of skeleton data: bones, skin, color, position and scale.</summary>
	public class Skeleton
	{
		public Skeleton(SkeletonData data)
		{
			Data = data ?? throw new ArgumentNullException("data", "data cannot be null.");
			foreach (BoneData boneData in data.Bones)
			{
				AddBone(boneData);
			}
			UpdateWorldTransform();
		}

		public SkeletonData Data { get; }
		public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();
		public Skin Skin { get; private set; }
		public float R { get; set; } = 1;
		public float G { get; set; } = 1;
		public float B { get; set; } = 1;
		public float A { get; set; } = 1;
		public float X { get; set; }
		public float Y { get; set; }
		public float ScaleX { get; set; } = 1;
		public float ScaleY { get; set; } = 1;

		private Bone AddBone(BoneData boneData)
		{
			Bone parent = boneData.Parent == null ? null : FindOwnBone(boneData.Parent.Name) ?? AddBone(boneData.Parent);
			Bone bone = new Bone(boneData, this, parent);
			Bones.Add(bone);
			return bone;
		}

		private Bone FindOwnBone(string boneName)
		{
			foreach (Bone bone in Bones)
			{
				if (bone.Data.Name == boneName)
				{
					return bone;
				}
			}
			return null;
		}

		/// <summary>The bone of that name, or null (placeholder data adds it).</summary>
		public Bone FindBone(string boneName)
		{
			Bone bone = FindOwnBone(boneName);
			if (bone != null)
			{
				return bone;
			}
			BoneData boneData = Data.FindBone(boneName);
			if (boneData == null)
			{
				return null;
			}
			bone = AddBone(boneData);
			UpdateWorldTransform();
			return bone;
		}

		/// <summary>Works out every bone's world transform, parents first.</summary>
		public void UpdateWorldTransform()
		{
			foreach (Bone bone in Bones)
			{
				bone.UpdateWorldTransform();
			}
		}

		public void SetBonesToSetupPose()
		{
			foreach (Bone bone in Bones)
			{
				bone.SetToSetupPose();
			}
		}

		public void SetToSetupPose()
		{
			SetBonesToSetupPose();
		}

		/// <summary>Sets the skin by name; null or empty takes the skin off.</summary>
		public void SetSkin(string skinName)
		{
			Skin = string.IsNullOrEmpty(skinName) ? null : new Skin(skinName);
		}
	}

	/// <summary>Mixing setup of an animation state: the skeleton data whose animations it plays.</summary>
	public class AnimationStateData
	{
		public AnimationStateData(SkeletonData skeletonData)
		{
			SkeletonData = skeletonData ?? throw new ArgumentNullException("skeletonData", "skeletonData cannot be null.");
		}

		public SkeletonData SkeletonData { get; }
	}
}

namespace Spine.Core.Runtime
{
	/// <summary>Keeps this namespace, named in usings but none of its types used, in the assembly's metadata.</summary>
	internal static class NamespaceMarker
	{
	}
}
