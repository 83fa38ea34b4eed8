/*
 * Types a letter's text into the first Text under this node, including inactive ones, then calls
 * back once after a pause. Play resets the state and clears the text. Update then shows a growing
 * prefix at charsPerSecond. Once every character is shown and holdTime more seconds have passed,
 * it stops and fires the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新手信件的播放: 把信的文字逐字打在节点下的第一个Text上, 打完后停留一会再回调
/// </summary>
public class NovicePlay:MonoBehaviour
{
	/// <summary>
	/// 每秒打出的字数
	/// </summary>
	public float charsPerSecond=20f;
	
	/// <summary>
	/// 打完后停留的秒数
	/// </summary>
	public float holdTime=1f;
	
	private Text _text;
	
	private string _content;
	
	private Action _callBack;
	
	private float _time;
	
	private bool _playing;
	
	/// <summary>
	/// 播放一封信的文字, 播完回调
	/// </summary>
	public void Play(string content,Action callBack)
	{
		_text=GetComponentInChildren<Text>(true);
		_content=content ?? "";
		_callBack=callBack;
		_time=0f;
		_playing=true;
		
		if(_text!=null)
		{
			_text.text="";
		}
	}
	
	private void Update()
	{
		if(!_playing)
			return;
		
		_time+=Time.deltaTime;
		
		// At 20 chars per second after 0.26 s, (int)5.2 gives 5 characters. A zero or negative
		// rate shows the whole text at once.
		int count=charsPerSecond>0f ? Mathf.Min(_content.Length,(int)(_time*charsPerSecond)) : _content.Length;
		
		if(_text!=null)
		{
			_text.text=_content.Substring(0,count);
		}
		
		float typeTime=charsPerSecond>0f ? _content.Length/charsPerSecond : 0f;
		
		if(count>=_content.Length && _time>=typeTime+holdTime)
		{
			_playing=false;
			// The callback is cleared before it runs, so a Play called from inside the callback
			// keeps its new callback.
			Action callBack=_callBack;
			_callBack=null;
			
			if(callBack!=null)
			{
				callBack();
			}
		}
	}
}
