using UnityEngine;

/// <summary>
/// 角色组件
/// </summary>
public class Com_IsHero : ComponentBase
{

}
