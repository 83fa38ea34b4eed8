/*
 * Keeps the music and sound switches, saved in MainC.save, and the volumes, and drives one looping
 * music AudioSource on a persistent "Audio" object. init has to run first: it reads the saved
 * switches and creates the root and source, and until then refreshMusic and pauseMusic do nothing
 * because _musicSource is null. Every setter that affects music ends in refreshMusic, which brings
 * the source in line with the switch, the paused flag and the volume. stopSound is empty here and
 * is filled by subclasses.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 声音控制(开关与音量,开关存于本地存储)
/// </summary>
public class AudioControl
{
	/// <summary>
	/// 音乐开关存储键
	/// </summary>
	public const string MusicSwitchKey="audio_musicSwitch";
	/// <summary>
	/// 音效开关存储键
	/// </summary>
	public const string SoundSwitchKey="audio_soundSwitch";

	/// <summary>
	/// 声音根对象
	/// </summary>
	protected GameObject _root;
	/// <summary>
	/// 音乐源
	/// </summary>
	protected AudioSource _musicSource;

	private bool _musicSwitch=true;
	private bool _soundSwitch=true;
	private float _musicVolume=1f;
	private float _soundVolume=1f;

	/// <summary>
	/// 音乐是否暂停
	/// </summary>
	protected bool _musicPaused=false;

	/// <summary>
	/// 初始化(读开关,建声音根)
	/// </summary>
	public virtual void init()
	{
		// A saved value is used only when the key exists; otherwise the default true stays.
		if(MainC.save.hasString(MusicSwitchKey))
			_musicSwitch=MainC.save.getBool(MusicSwitchKey);

		if(MainC.save.hasString(SoundSwitchKey))
			_soundSwitch=MainC.save.getBool(SoundSwitchKey);

		// Repeated init keeps the same root and source instead of creating a second pair.
		if(_root==null)
		{
			_root=new GameObject("Audio");
			UnityEngine.Object.DontDestroyOnLoad(_root);
			_musicSource=_root.AddComponent<AudioSource>();
			_musicSource.loop=true;
		}

		refreshMusic();
	}

	/// <summary>
	/// 音乐开关
	/// </summary>
	public bool musicSwitch
	{
		get {return _musicSwitch;}
		set
		{
			_musicSwitch=value;
			MainC.save.setBool(MusicSwitchKey,value);
			refreshMusic();
		}
	}

	/// <summary>
	/// 音效开关
	/// </summary>
	public bool soundSwitch
	{
		get {return _soundSwitch;}
		set
		{
			_soundSwitch=value;
			MainC.save.setBool(SoundSwitchKey,value);

			if(!value)
				stopSound();
		}
	}

	/// <summary>
	/// 音乐音量(0-1)
	/// </summary>
	public float musicVolume
	{
		get {return _musicVolume;}
		set
		{
			// Clamped, so 1.5 becomes 1 and -0.2 becomes 0.
			_musicVolume=Mathf.Clamp01(value);
			refreshMusic();
		}
	}

	/// <summary>
	/// 音效音量(0-1)
	/// </summary>
	public float soundVolume
	{
		get {return _soundVolume;}
		// No source is updated here.
		set {_soundVolume=Mathf.Clamp01(value);}
	}

	/// <summary>
	/// 暂停/恢复音乐(needSave为false时只暂停/恢复当前音乐源,不记为暂停状态,下次刷新按记下的状态)
	/// </summary>
	public void pauseMusic(bool pause,bool needSave=true)
	{
		if(needSave)
		{
			_musicPaused=pause;
			refreshMusic();
			return;
		}

		// A temporary pause is not stored in _musicPaused, so the next refreshMusic, from any
		// setter, brings back the state given by the switch and _musicPaused.
		if(_musicSource==null)
			return;

		if(pause)
		{
			if(_musicSource.isPlaying)
				_musicSource.Pause();
		}
		else if(_musicSwitch && _musicSource.clip!=null && !_musicSource.isPlaying)
		{
			_musicSource.UnPause();
		}
	}

	/// <summary>
	/// 刷新音乐源的状态
	/// </summary>
	protected void refreshMusic()
	{
		if(_musicSource==null)
			return;

		_musicSource.volume=_musicVolume;

		// Pause keeps the play position, so turning music back on resumes the track.
		if(!_musicSwitch || _musicPaused)
		{
			if(_musicSource.isPlaying)
				_musicSource.Pause();
		}
		else
		{
			// Played only when not already playing, so a running track is not restarted.
			if(_musicSource.clip!=null && !_musicSource.isPlaying)
				_musicSource.Play();
		}
	}

	/// <summary>
	/// 停止全部音效
	/// </summary>
	public virtual void stopSound()
	{

	}

	/// <summary>
	/// 清理(停掉音乐和音效,换场景时)
	/// </summary>
	public virtual void clear()
	{
		stopSound();

		if(_musicSource!=null)
		{
			_musicSource.Stop();
			// Without a clip, refreshMusic will not restart anything until a new clip is set.
			_musicSource.clip=null;
		}
	}
}
