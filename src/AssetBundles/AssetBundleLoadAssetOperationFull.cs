/*
 * Loads one asset of a given type from a bundle: it waits until AssetBundleManager holds the
 * bundle, then asks the bundle for the asset; it is done when that request is.
 */
using UnityEngine;

namespace AssetBundles {
    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation {
        protected string m_AssetBundleName;
        protected string m_AssetName;
        protected System.Type m_Type;
        protected AssetBundleRequest m_Request = null;

        public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type) {
            m_AssetBundleName = bundleName;
            m_AssetName = assetName;
            m_Type = type;
        }

        public override T GetAsset<T>() {
            if (m_Request != null && m_Request.isDone)
                return m_Request.asset as T;
            return null;
        }

        // True while the bundle is still awaited.
        public override bool Update() {
            if (m_Request != null)
                return false;
            LoadedAssetBundle bundle;
            if (!AssetBundleManager.LoadedAssetBundles.TryGetValue(m_AssetBundleName, out bundle))
                return true;
            m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
            return false;
        }

        public override bool IsDone() {
            return m_Request != null && m_Request.isDone;
        }
    }
}
