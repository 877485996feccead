/*
 * Holds one public name string with a fixed default and no behaviour.
 */
using UnityEngine;


public class GUIAtlasDataManager {
    public string name = "Test GUIAtlasDataManager";
}
