/*
 * Component holding two plain integer fields, m_SpwnerTID and m_ZoneTID, with no logic.
 */
using UnityEngine;

public class SpawnerTempData : MonoBehaviour 
{
    public int  m_SpwnerTID ;
    public int  m_ZoneTID ;
}
