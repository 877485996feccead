/*
 * Holds one asset bundle's version, name, hash and size together with its download state,
 * including the WWW request, the attempt count and the progress.
 */
using UnityEngine;

[System.Serializable]
public class SAssetBundleVersion
{
    public int Version = 0;
    public string DownLoadType;
    public string AssetBundleName;
    public string SHA1KEYCode = string.Empty;
    public bool IsDownloadFailed = false;
    public WWW Download = null;
    public int DownLoadCount = 0;
    public bool DownloadComplete = false;
    public int FileSize = 0;
    public float fCurProgress = 0;
    public float DownLoadDelayTime = 0;
    /// <summary>
    /// Returns the entry to its starting state for reuse. The current WWW is disposed before its
    /// reference is dropped, and AssetBundleName becomes empty rather than null.
    /// </summary>
    public void Init()
    {
        Version = 0;
        AssetBundleName = string.Empty;
        IsDownloadFailed = false;
        DownLoadCount = 0;
        DownLoadType = string.Empty;
        SHA1KEYCode = string.Empty;
        DownloadComplete = false;
        FileSize = 0;
        fCurProgress = 0;
        DownLoadDelayTime = 0;

        if( Download != null )
        {
            Download.Dispose();
        }

        Download = null;
    }
}
