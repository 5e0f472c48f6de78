/*
 * Gives a GameObject a string hash that tutorial code can use to find it through a marker library.
 * When registerOnAwake is set, Awake takes the shared MarkerStaticLibrary instance, fills in a
 * hash if none was serialized and adds this marker; OnDestroy removes it and drops the library
 * reference. A generated hash joins the slash-separated path of names from the scene root, the
 * full type name of T and an index among this object's markers of the same type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    [ExecuteInEditMode]
    public abstract class TutorialMarkerComponentGeneric<T> : MonoBehaviour, IMarker where T : TutorialMarkerComponentGeneric<T>
    {
        #region Serialized data
        [SerializeField] private string _hash;

        [SerializeField]
        private bool registerOnAwake;
        #endregion

		#region Private data
        /// <summary>
        /// Not serialized, so it starts at 0 on each load; only the generated hash string persists.
        /// </summary>
        private int index;
		IMarkerStaticLibrary _library;
        #endregion

        string IMarker.Hash
        {
            get { return _hash; }
        }

        public virtual GameObject Target
        {
            get { return gameObject; }
        }

        private void Awake()
        {
            if(registerOnAwake){
				_library = MarkerStaticLibrary.Instance;
				RegisterHash(_library);
			}
        }

        private void OnDestroy()
        {
            // Only erases when Awake registered, so the library reference is the one used to add.
            if(registerOnAwake)
                EraseHash(_library);
            _library = null;
        }
        #region Init

        void InitGuidHash()
        {
            if (string.IsNullOrEmpty(_hash))
            {
                _hash = GetRecursiveName(gameObject);
                _hash += typeof(T);
                // An index already set is reused as is; otherwise it is derived from the sibling
                // markers of the same type.
                if (index != 0)
                {
                    _hash += index;
                }
                else
                {
                    // Example: if a sibling marker on Root/Panel already has index 1, ind becomes
                    // 1, index becomes 2 and the hash is "Root/Panel" plus
                    // "SollaRix.Client.Tutorial.TutorialMarkerComponent" plus "2".
                    var ar = GetComponents<T>();

                    if (ar.Any())
                    {
                        int ind = 0;
                        foreach (var it in ar)
                        {
                            // Skipping this component keeps its own index out of the maximum.
                            if (it == this) continue;
                            ind = it.index > ind ? it.index : ind;
                        }

                        index = ind + 1;
                        _hash += index;
                    }
                    else
                    {
                        index = 1;
                        _hash += index;
                    }
                }
            }
        }

        private string GetRecursiveName(GameObject go)
        {
            var parent = go.transform.parent;
            if (parent != null)
            {
                // Recursion reaches the root first, so the names read root to leaf, for example
                // "Root/Panel/Button".
                var res = GetRecursiveName(parent.gameObject) + TutorialMarkerUtils.PathSeparator + go.name;
                return res;
            }

            return go.name;
        }

        #endregion Init

        #region Library manipulation
        private void RegisterHash(IMarkerStaticLibrary lib)
		{
			InitGuidHash();
			if (lib != null)
                lib.Add(this);
            else
                Debug.LogError(string.Format("Library not found for marker '{0}'!", _hash), gameObject);
        }

        private void EraseHash(IMarkerStaticLibrary lib)
		{
			if (lib != null)
                lib.Remove(this);
            else
				Debug.LogError(string.Format("Library not found for marker '{0}'!", _hash), gameObject);
        }
        #endregion Library manipulation
    }
}
