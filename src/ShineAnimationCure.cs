/*
 * Holds one AnimationCurve editable in the inspector.
 */
using UnityEngine;
using DG.Tweening;

public class ShineAnimationCure : MonoBehaviour
{
    public AnimationCurve curve; 
}
