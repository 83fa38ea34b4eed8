/*
 * Fades buildings between day and night by moving a factor between 0 and 1 over time. StartNight
 * points the light camera at a screen-sized render texture, which is created on first use, and
 * hands that texture to the night post effect as its mask. It then ramps the factor up, and
 * EndNight ramps it back down. Each frame the factor goes to the post effect and to every
 * registered IRoomLight. The stored callback fires once when the ramp reaches its end, and Clear
 * switches the camera and effect off and releases the texture.
 */
using System;
using UnityEngine;

public class BuildingDayNightControl : Singleton<BuildingDayNightControl>
{
	/// <summary>
	/// Filled by Register and UnRegister; every entry receives the current factor on each tick of
	/// either ramp.
	/// </summary>
	private ShineEngine.SList<IRoomLight> lightArray = new ShineEngine.SList<IRoomLight>();
	private RenderTexture m_lightRenderTex;

	public RenderTexture lightRenderTex
	{
		get
		{
			if (m_lightRenderTex == null)
			{
				// The size comes from the screen at first access, and the same texture is reused
				// until Clear releases it.
				m_lightRenderTex = RenderTexture.GetTemporary(Screen.width, Screen.height, 1, RenderTextureFormat.ARGB32);
			}
			return m_lightRenderTex;
		}
	}

	public void Register(IRoomLight light)
	{
		lightArray.add(light);
	}

	public void UnRegister(IRoomLight light)
	{
		lightArray.removeObj(light);
	}

	public void Clear()
	{
		// Stops any running ramp without invoking its callback. The texture goes back to the
		// temporary pool and is set to null, so the next StartNight allocates a new one.
		ClearTick();
		Singleton<CameraMoveControl>.Instance.lightCamera.targetTexture = null;
		Singleton<CameraMoveControl>.Instance.lightCamera.enabled = false;
		Singleton<CameraMoveControl>.Instance.dayNightPost.maskTex = null;
		Singleton<CameraMoveControl>.Instance.dayNightPost.enabled = false;
		if ((UnityEngine.Object)m_lightRenderTex != (UnityEngine.Object)null)
		{
			RenderTexture.ReleaseTemporary(m_lightRenderTex);
		}
		m_lightRenderTex = null;
	}

	public void StartNight(Action cb)
	{
		callback = cb;
		Singleton<CameraMoveControl>.Instance.lightCamera.targetTexture = lightRenderTex;
		Singleton<CameraMoveControl>.Instance.lightCamera.enabled = true;
		Singleton<CameraMoveControl>.Instance.dayNightPost.maskTex = lightRenderTex;
		Singleton<CameraMoveControl>.Instance.dayNightPost.enabled = true;
		// Night always starts from 0, and state 1 makes Update call TickStartNight.
		timesection = 0f;
		m_currentState = 1;
		// Drops any earlier ramp's update so only one registration exists. The earlier callback
		// was already overwritten above without being called.
		ClearTick();
		tickIndex = ShineEngine.TimeDriver.instance.setUpdate(Update);
	}

	private void ClearTick()
	{
		// -1 marks that nothing is registered with the TimeDriver.
		if (tickIndex > 0)
		{
			ShineEngine.TimeDriver.instance.clearUpdate(tickIndex);
		}
		tickIndex = -1;
	}

	private int tickIndex = -1;

	private Action callback;

	private float timesection;

	private float speed = 1f;

	private int m_currentState;

	public void EndNight(Action cb)
	{
		callback = cb;
		// Starts at 1 wherever a previous ramp stopped. It leaves the camera and mask from
		// StartNight in place.
		timesection = 1f;
		m_currentState = 2;
		ClearTick();
		tickIndex = ShineEngine.TimeDriver.instance.setUpdate(Update);
	}

	private void Update()
	{
		switch (m_currentState)
		{
		case 1:
			TickStartNight();
			break;
		case 2:
			TickEndNight();
			break;
		}
	}

	private void EndTick()
	{
		m_currentState = 0;
		ClearTick();
		// The callback is copied and cleared before it is invoked, so a callback that starts
		// another ramp keeps its own new callback.
		Action cb = callback;
		callback = null;
		cb?.Invoke();
	}

	private void TickStartNight()
	{
		RoomNightColorPostEffect roomNightColorPostEffect = Singleton<CameraMoveControl>.Instance.dayNightPost;
		if ((UnityEngine.Object)roomNightColorPostEffect == (UnityEngine.Object)null)
		{
			return;
		}
		// At speed 1 a ramp lasts about one second; with deltaTime 0.02 the factor reaches 1 after
		// 50 frames.
		timesection += Time.deltaTime * speed;
		if (timesection >= 1f)
		{
			timesection = 1f;
			// EndTick runs before this frame's final factor is written, so the callback is invoked
			// before the post effect and lights receive 1.
			EndTick();
		}
		roomNightColorPostEffect.factor = timesection;
		for (int i = 0; i < lightArray.Count; i++)
		{
			lightArray[i].TickBrighten(timesection);
		}
	}

	private void TickEndNight()
	{
		RoomNightColorPostEffect roomNightColorPostEffect = Singleton<CameraMoveControl>.Instance.dayNightPost;
		if ((UnityEngine.Object)roomNightColorPostEffect == (UnityEngine.Object)null)
		{
			return;
		}
		timesection -= Time.deltaTime * speed;
		if (timesection <= 0f)
		{
			timesection = 0f;
			m_currentState = 0;
			EndTick();
		}
		roomNightColorPostEffect.factor = timesection;
		for (int i = 0; i < lightArray.Count; i++)
		{
			lightArray[i].TickBrighten(timesection);
		}
	}
}
