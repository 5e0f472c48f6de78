/*
 * Tile state for a tile in conflict. It tints the tile with the conflict color. When the tile is
 * selected, it moves to the new state if the edit controller still counts the tile as new, and to
 * the selected state otherwise. Cancelling editing returns the tile to the default state.
 */
using SollaRix.Client.CityBuilder.Controllers;
using UnityEngine;

namespace SollaRix.Client.CityBuilder
{
    public class ConflictedState : TileState, ITileState
    {
        #region Initialize
        public ConflictedState(ITileContext context) : base(context)
        {
        }
        #endregion

        #region Changing State
        public void OnSelect()
        {
            var state = EditController.Instance.IsNew(Context.GetTileComponent()) ? Context.GetNewState() : Context.GetSelectedState();
            Context.SetState(state);
        }

        /// <summary>
        /// Deselect and new-building requests are not valid here. They only log an error and leave
        /// the state unchanged.
        /// </summary>
        public void OnDeselect()
        {
            Debug.LogError("CANT DESELECT, NOT SELECTED");
        }

        public void OnNewBuilding()
        {
            Debug.LogError("CANT SET NEW FROM CONFLICTED STATE");
        }

        public void OnCancelEditing()
        {
            Context.SetState(Context.GetDefaultState());
        }
        #endregion

        public void ApplyState()
        {
            Context.SetColor(SingletonResourcesAsset<GameConst>.Instance.TileColorHasConflict);
        }
    }
}
