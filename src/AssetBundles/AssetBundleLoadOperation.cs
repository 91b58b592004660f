/*
 * Wraps asset-bundle loads as IEnumerators so that a coroutine can yield on them. MoveNext stays
 * true until IsDone, so Unity resumes the waiting coroutine frame by frame until the operation
 * ends. Update returns true while more work remains. The simulation returns an object it was given
 * and is finished at once, and the manifest operation publishes its result to AssetBundleManager
 * once the request completes.
 */
using System.Collections;
using UnityEngine;

namespace AssetBundles {
    // Abstract class for AssetBundle loading operations.
    public abstract class AssetBundleLoadOperation : IEnumerator {
        public abstract bool Update();

        public abstract bool IsDone();

        #region IEnumerator interface

        public object Current {
            get {
                // A null Current makes each yielded step wait one frame.
                return null;
            }
        }

        public bool MoveNext() {
            return !IsDone();
        }

        public void Reset() {
        }

        #endregion
    }

    // Abstract class for operations that load a single asset from a bundle.
    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }

    // Simulates a scenario that loads asset asynchronously. (albeit in this case it's actually a synchronous operation)
    public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation {
        Object m_SimulatedObject;

        public AssetBundleLoadAssetOperationSimulation(Object simulatedObject) {
            m_SimulatedObject = simulatedObject;
        }

        public override T GetAsset<T>() {
            // Returns null instead of throwing when the object is not a T.
            return m_SimulatedObject as T;
        }
        public override bool Update() {
            return false;
        }

        public override bool IsDone() {
            return true;
        }
    }

    // Loads an AssetBundleManifest object from bundle path
    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type)
            : base(bundleName, assetName, type) {
        }

        public override bool Update() {
            // The base step runs first; the manifest is stored only once m_Request reports isDone,
            // and false then signals that no more updates are needed.
            base.Update();
            if (m_Request != null && m_Request.isDone) {
                AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
                return false;
            } else
                return true;
        }
    }
}
