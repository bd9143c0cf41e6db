using System;
using System.Collections;
using System.IO;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Loads the game's assets. The config tables are JSON files in the Config folder beside the game
/// assembly; no skeletons ship, so a skeleton load answers with a blank asset.
/// </summary>
public class AssetManager : MonoBehaviour
{
    public static AssetManager instance;

    /// <summary>
    /// The client version shown on the login screen.
    /// </summary>
    public string versionInfo = "1.0.0";

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Reads a config table and hands its text to the callback before returning. A missing table
    /// is logged and the callback is not called.
    /// </summary>
    public void LoadTextAssetSync(string fileName, Action<string> callback)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Config", fileName);
        if (!File.Exists(path))
        {
            Debug.LogError("config not found: " + path);
            return;
        }
        callback(File.ReadAllText(path));
    }

    /// <summary>
    /// Answers on the next frame, as a bundle load would.
    /// </summary>
    public void LoadAssetSkeletonDataAsync(string bundleName, string assetName, Action<SkeletonDataAsset> callback)
    {
        StartCoroutine(LoadSkeleton(callback));
    }

    private IEnumerator LoadSkeleton(Action<SkeletonDataAsset> callback)
    {
        yield return null;
        callback(ScriptableObject.CreateInstance<SkeletonDataAsset>());
    }
}
