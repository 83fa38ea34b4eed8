/*
 * Hero variant of AISystemItem that AISystem.CreateAI builds for AIType.Hero; it adds no behavior.
 */
using UnityEngine;

public class AIHeroItem :  AISystemItem
{

    
}
