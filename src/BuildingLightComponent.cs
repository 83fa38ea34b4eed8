/*
 * Registers each instance with the day/night control when it wakes and removes it on destroy, so
 * it is ticked only while the object exists.
 */
using UnityEngine;

public class BuildingLightComponent : MonoBehaviour, IRoomLight
{
	private void Awake()
	{
		Register();
	}

	private void OnDestroy()
	{
		UnRegister();
	}

	public void TickBrighten(float factor)
	{
	}

	public void CloseLight()
	{
	}

	public void OpenLight()
	{
	}

	public void Register()
	{
		Singleton<BuildingDayNightControl>.Instance.Register(this);
	}

	public void UnRegister()
	{
		Singleton<BuildingDayNightControl>.Instance.UnRegister(this);
	}
}
