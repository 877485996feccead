// Replacement for iTween's path component (iTweenPath): a named list of points placed on an object;
// iTweenPath.GetPath(name) gives the points of the enabled path with that name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

	void OnEnable()
	{
		paths[pathName] = this;
	}

	void OnDisable()
	{
		iTweenPath known;
		if (paths.TryGetValue(pathName, out known) && known == this)
			paths.Remove(pathName);
	}

	/// <summary>The points of the named path, or null (with an error logged) when there is none.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		if (requestedName != null && paths.TryGetValue(requestedName, out path))
			return path.nodes.ToArray();
		Debug.LogError("iTweenPath: no path named " + requestedName);
		return null;
	}
}
