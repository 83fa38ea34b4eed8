using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

/// <summary>
/// Plays a character model's clips by name through the Animation component of its object (added when
/// missing). Clips are registered by name first; a name may be registered before its clip has loaded.
/// </summary>
public class ModelAnimator : MonoBehaviour
{
	/// <summary>
	/// How a clip plays: the run, walk and idle kinds loop, Play runs once
	/// </summary>
	public enum AnimType
	{
		Play,
		ACT_RUN,
		ACT_IDLE,
		Walk,
		Idle,
	}

	private Animation _animation;

	/// <summary>
	/// Registered clip names (a name stays registered while its clip is still loading)
	/// </summary>
	private HashSet<string> _names=new HashSet<string>();

	private float _speed=1f;

	private string _current;

	/// <summary>
	/// The Animation component that plays the clips
	/// </summary>
	private Animation getAnimation()
	{
		if(_animation==null)
		{
			_animation=gameObject.GetComponent<Animation>();

			if(_animation==null)
			{
				_animation=gameObject.AddComponent<Animation>();
			}
		}

		return _animation;
	}

	/// <summary>
	/// Registers a clip under a name; a null clip registers the name only
	/// </summary>
	public void AddAnimClip(string clipName,AnimationClip clip)
	{
		if(string.IsNullOrEmpty(clipName))
			return;

		_names.Add(clipName);

		if(clip!=null)
		{
			getAnimation().AddClip(clip,clipName);
		}
	}

	/// <summary>
	/// Whether a clip of this name is registered
	/// </summary>
	public bool IsContainAnim(string clipName)
	{
		return !string.IsNullOrEmpty(clipName) && _names.Contains(clipName);
	}

	/// <summary>
	/// Plays the named clip from its start at the current speed; looping for every kind but Play
	/// </summary>
	public void PlayAnim(AnimType type,string clipName)
	{
		if(!IsContainAnim(clipName))
		{
			Ctrl.warnLog("ModelAnimator: no clip "+clipName+" on "+gameObject.name);
			return;
		}

		Animation anim=getAnimation();
		AnimationState state=anim[clipName];

		if(state==null)
			return;

		state.wrapMode=type==AnimType.Play ? WrapMode.Once : WrapMode.Loop;
		state.speed=_speed;
		anim.Play(clipName);
		_current=clipName;
	}

	/// <summary>
	/// Sets the playing speed (0 pauses) of the current clip and of the clips played later
	/// </summary>
	public void SetSpeed(float speed)
	{
		_speed=speed;

		if(_current!=null && _animation!=null)
		{
			AnimationState state=_animation[_current];

			if(state!=null)
			{
				state.speed=speed;
			}
		}
	}
}
