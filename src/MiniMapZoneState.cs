/*
 * Plain data holder pairing a zone template ID with a ZoneState.
 */
using UnityEngine;



public class MiniMapZoneState
{
    public int int_ZoneTID;
    public ZoneState m_State;
}
