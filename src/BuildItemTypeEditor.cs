/*
 * Component that stores an integer type value on its GameObject.
 */
using UnityEngine;

public class BuildItemTypeEditor:MonoBehaviour
{
    public int type;
}
