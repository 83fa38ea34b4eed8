/*
 * Declares an empty id range at 16912, with off equal to count, 200 above the response range at
 * 16712.
 */
using Game;
using Shine;
using Newtonsoft.Json;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using System.Numerics;
using B83.Unity.Attributes;
using ActSkillBase;
using Spine.Unity;
using UnityEngine.UI;

using UnityEngine.Networking;
using Coffee.UIEffects;

public class HSceneRequestType
{
    public const int off = 16912;
    public const int count = 16912;
}
