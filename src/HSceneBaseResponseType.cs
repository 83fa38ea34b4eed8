/*
 * Declares an empty id range at 16312, with off equal to count, 200 below the base request range
 * at 16512.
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

public class HSceneBaseResponseType
{
    public const int off = 16312;
    public const int count = 16312;
}
