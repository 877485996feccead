/*
 * Component holding the name of the zone's background music.
 */
using UnityEngine;

public class Zone : MonoBehaviour
{

    public string m_BGMName = string.Empty;
}
