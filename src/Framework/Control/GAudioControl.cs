/*
 * Adds playback by sound ID to AudioControl, loading clips from paths built with soundPath. Music
 * uses the inherited looping source and is tracked by _musicID; each effect ID gets its own
 * AudioSource on the root, reused on replay, and one UI source and one voice source each play a
 * single clip at a time, replacing the last. _soundPaused and the switch gate new effects;
 * stopSound also stops the UI source, and clear also resets the music ID and stops the voice.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 声音控制(游戏层):按声音ID播放,资源路径由soundPath格式化声音ID得到;
/// 第二个参数为true的是背景音乐(同一时间只有一首)
/// </summary>
public class GAudioControl:AudioControl
{
	/// <summary>
	/// 声音资源路径格式({0}为声音ID)
	/// </summary>
	public static string soundPath="audio/{0}";

	/// <summary>
	/// 当前音乐ID(无为-1)
	/// </summary>
	private int _musicID=-1;

	/// <summary>
	/// 播放中的音效(ID:源)
	/// </summary>
	private Dictionary<int,AudioSource> _sounds=new Dictionary<int,AudioSource>();

	/// <summary>
	/// UI音效源
	/// </summary>
	private AudioSource _uiSource;

	/// <summary>
	/// 角色语音源
	/// </summary>
	private AudioSource _voiceSource;

	/// <summary>
	/// 音效是否暂停
	/// </summary>
	private bool _soundPaused=false;

	/// <summary>
	/// 声音资源路径
	/// </summary>
	public static string getSoundPath(int id)
	{
		// ID 12 gives "audio/12" with the default format.
		return string.Format(soundPath,id);
	}

	/// <summary>
	/// 取声音资源(未加载的先加载)
	/// </summary>
	private AudioClip getClip(int id)
	{
		string path=getSoundPath(id);

		AudioClip clip=LoadControl.getUnityObjectByType<AudioClip>(path);

		if(clip==null)
		{
			// After loadOne the lookup is repeated and its result returned as is, null included.
			LoadControl.loadOne(path);
			clip=LoadControl.getUnityObjectByType<AudioClip>(path);
		}

		return clip;
	}

	private AudioSource makeSource()
	{
		// Lazy init, so sources can be made before init was called elsewhere.
		if(_root==null)
			init();

		return _root.AddComponent<AudioSource>();
	}

	/// <summary>
	/// 播放声音(isMusic:作为背景音乐循环播放,替换当前音乐)
	/// </summary>
	public void playSoundByID(int id,bool isMusic=false)
	{
		if(isMusic)
		{
			playMusic(id);
			return;
		}

		// While off or paused, a request is dropped, not kept for later.
		if(!soundSwitch || _soundPaused)
			return;

		AudioSource source;

		// One source per ID: replaying an ID restarts it on the same source while different IDs
		// overlap; the null check also catches a destroyed source.
		if(!_sounds.TryGetValue(id,out source) || source==null)
		{
			source=makeSource();
			_sounds[id]=source;
		}

		source.clip=getClip(id);
		source.volume=soundVolume;
		source.loop=false;
		source.Play();
	}

	private void playMusic(int id)
	{
		if(_musicSource==null)
			init();

		// The same ID with a clip loaded only refreshes, so the running track is not restarted.
		if(_musicID==id && _musicSource.clip!=null)
		{
			refreshMusic();
			return;
		}

		_musicID=id;
		_musicSource.Stop();
		_musicSource.clip=getClip(id);
		_musicSource.loop=true;
		refreshMusic();
	}

	/// <summary>
	/// 停止某个声音(音乐或音效)
	/// </summary>
	public void stopSoundByID(int id)
	{
		// The music ID is checked first, so an ID that is the current music stops the music, not
		// an effect with the same ID.
		if(id==_musicID && _musicSource!=null)
		{
			_musicSource.Stop();
			_musicSource.clip=null;
			// Reset so a later playMusic with this ID loads the clip again.
			_musicID=-1;
			return;
		}

		AudioSource source;

		if(_sounds.TryGetValue(id,out source) && source!=null)
		{
			source.Stop();
		}
	}

	/// <summary>
	/// 暂停/恢复音效
	/// </summary>
	public void pauseSound(bool pause)
	{
		// Only the effect sources and the flag change; the UI and voice sources keep playing.
		_soundPaused=pause;

		foreach(AudioSource source in _sounds.Values)
		{
			if(source==null)
				continue;

			if(pause)
				source.Pause();
			else
				source.UnPause();
		}
	}

	/// <summary>
	/// 停止全部音效
	/// </summary>
	public override void stopSound()
	{
		foreach(AudioSource source in _sounds.Values)
		{
			if(source!=null)
				source.Stop();
		}

		// The UI source is stopped too, but not the voice source.
		stopUISound();
	}

	/// <summary>
	/// 播放UI音效(同一时间一个)
	/// </summary>
	public void playUISoundByID(int id)
	{
		// Only the switch is checked, not _soundPaused, so UI sounds still play while effects are
		// paused.
		if(!soundSwitch)
			return;

		if(_uiSource==null)
			_uiSource=makeSource();

		_uiSource.Stop();
		_uiSource.clip=getClip(id);
		_uiSource.volume=soundVolume;
		_uiSource.Play();
	}

	/// <summary>
	/// 停止UI音效
	/// </summary>
	public void stopUISound()
	{
		if(_uiSource!=null)
			_uiSource.Stop();
	}

	/// <summary>
	/// 播放角色语音(替换正在播的)
	/// </summary>
	public void PlayCharacterVoice(int id)
	{
		if(!soundSwitch)
			return;

		if(_voiceSource==null)
			_voiceSource=makeSource();

		_voiceSource.Stop();
		_voiceSource.clip=getClip(id);
		_voiceSource.volume=soundVolume;
		_voiceSource.Play();
	}

	/// <summary>
	/// 停止角色语音
	/// </summary>
	public void StopCharacterVoice()
	{
		if(_voiceSource!=null)
			_voiceSource.Stop();
	}

	/// <summary>
	/// 清理(音乐ID一并清掉)
	/// </summary>
	public override void clear()
	{
		base.clear();

		// The base clear already stopped the music and dropped its clip; resetting the ID keeps
		// playMusic from treating that ID as still loaded.
		_musicID=-1;
		StopCharacterVoice();
	}
}
