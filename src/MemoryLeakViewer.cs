/*
 * Logs, through Util.DebugLog as the application quits, how many objects FindObjectsOfType returns
 * for each of several Unity types, as a rough check for objects that remain alive.
 */
using UnityEngine;
 
public class MemoryLeakViewer : MonoBehaviour {
	
	void OnApplicationQuit()
	{
		Util.DebugLog("All " + FindObjectsOfType(typeof(UnityEngine.Object)).Length);
		Util.DebugLog("Textures " + FindObjectsOfType(typeof(UnityEngine.Texture)).Length);
		Util.DebugLog("AudioClips " + FindObjectsOfType(typeof(AudioClip)).Length);
		Util.DebugLog("Meshes " + FindObjectsOfType(typeof(Mesh)).Length);
		Util.DebugLog("Materials " + FindObjectsOfType(typeof(Material)).Length);
		Util.DebugLog("GameObjects " + FindObjectsOfType(typeof(GameObject)).Length);
		Util.DebugLog("Components " + FindObjectsOfType(typeof(UnityEngine.Component)).Length);
	}
}
