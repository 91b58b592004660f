/*
 * Keeps the bundles loaded so far, by name, and the manifest that AssetBundleLoadManifestOperation
 * publishes when it has loaded it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles {
    public class AssetBundleManager {
        public static AssetBundleManifest AssetBundleManifestObject;

        public static Dictionary<string, LoadedAssetBundle> LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
    }
}
