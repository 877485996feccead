/*
 * Delegate shapes for asset lookups: a path to a GUID, loading by path and type, and an asset to
 * its path.
 */
using System;
using UnityEngine;

public delegate string GUIDFromPathDelegate(string guid);
public delegate UnityEngine.Object LoadAssetDelegate(string path, System.Type type);
public delegate string GetAssetPathDelegate(UnityEngine.Object asset);
