/*
 * Selected tile state. It paints the tile in the selected color with a glow. On deselect it stops
 * the glow, then moves to the error state if the edit controller reports conflicts or issues for
 * the tile, or to the default state otherwise.
 */
using UnityEngine;
using SollaRix.Client.CityBuilder.Controllers;

namespace SollaRix.Client.CityBuilder
{
    public class SelectedState : TileState, ITileState
    {
        #region Initialize
        public SelectedState(ITileContext context) : base(context)
        {
        }
        #endregion

        #region Changing State
        public void OnSelect()
        {
            Debug.LogError("CANT SELECT, ALREADY SELLECTED STATE");
        }

        public void OnDeselect()
        {
            Context.StopGlow();
            var editController = EditController.Instance;
            if (editController.HaveConflicts(TileComponent) ||
                editController.HaveIssues(TileComponent))
            {
                Context.SetState(Context.GetErrorState());
            }
            else
            {
                Context.SetState(Context.GetDefaultState());
            }
        }

        public void OnNewBuilding()
        {
            Debug.LogError("CANT SET AS NEW, STATE = SELECTED");
        }

        /// <summary>
        /// Unlike OnDeselect, cancelling skips the conflict check and always returns to the default
        /// state.
        /// </summary>
        public void OnCancelEditing()
        {
            Context.SetState(Context.GetDefaultState());
        }
        #endregion

        public void ApplyState()
        {
            Context.SetColor(SingletonResourcesAsset<GameConst>.Instance.TileColorSelected);
            Context.StartGlow();
        }
    }
}
