/*
 * Component with no state or behavior beyond an empty public constructor.
 */
using UnityEngine;

public class ShadowObject: MonoBehaviour 
{
    public ShadowObject()
    {
    }
}
