/*
 * Defines a one-id range: off is 13311, count is 13312, and HPlayer is the single id inside it.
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

public class HPlayerListDataType
{
    public const int off = 13311;
    public const int count = 13312;
    public const int HPlayer = 13311;
}
