using System.Collections;
using UnityEngine;

/// <summary>
/// Called by PrefabMgrBase with each new instance and the request's addData.
/// </summary>
public delegate void CreateCallback(GameObject obj, ArrayList addData);
