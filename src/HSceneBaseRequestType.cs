/*
 * Declares an empty id range: off and count are both 16512, so no id falls between them.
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

public class HSceneBaseRequestType
{
    public const int off = 16512;
    public const int count = 16512;
}
