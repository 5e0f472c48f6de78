/*
 * Places one pointer widget, cloned from a template, over each object in a set, destroying the
 * previous set first. New pointers are parented under this object. Tile targets anchor to the top
 * anchor that UIAnchorsController gives their TileComponent, and other targets anchor directly
 * with a vertical offset. The created GameObjects are kept in a list, so the next call or
 * DisablePointers can destroy them.
 */
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.UIScreens.Builder.Buildings.StatusIcons;
using UnityEngine;

namespace Assets.Scripts.Client.Tutorial.UI
{
    public class MultiplePointersController : MonoBehaviour
    {
        [SerializeField] private UIWidget _pointerTemplate;
        /// <summary>
        /// Passed as the second SetAnchor argument, and only for targets without a TileComponent.
        /// </summary>
        [SerializeField] private int _tileComponentOffset;

        #region UI elements

        private readonly List<GameObject> _pointers = new List<GameObject>();
        #endregion
        #region Public methods
        public void PointOnObjects(IEnumerable<GameObject> objects)
        {
            ClearPointers();

            // set top marker            
            foreach (var uiObject in objects)
            {
                // A null target ends the whole call: pointers already made for earlier targets
                // stay, and later targets get none.
                if (uiObject == null)
                {
                    Debug.Log("Pointer target object is Null");
                    return;
                }

                var newPointer = Instantiate(_pointerTemplate);
                // With false, SetParent keeps the clone's local position, rotation and scale
                // instead of preserving its world position.
                newPointer.transform.SetParent(transform, false);
                newPointer.gameObject.SetActive(true);

                var tileComponent = uiObject.GetComponent<TileComponent>();
                if (tileComponent == null)
                {
                    // If target is not tile    
                    newPointer.SetAnchor(uiObject, 0, _tileComponentOffset, 0, 0);
                }
                else
                {
                    // If target is tile
                    newPointer.SetAnchor(UIAnchorsController.GetOrAttach(tileComponent).TopAnchor);
                }    
                _pointers.Add(newPointer.gameObject);
            }
        }

        public void DisablePointers()
        {
            ClearPointers();
        }

        #endregion

        private void ClearPointers()
        {
            if (_pointers.Count > 0)
            {
                foreach (var pointer in _pointers)
                {
                    Destroy(pointer);
                }
                _pointers.Clear();
            }
        }
    }
}
