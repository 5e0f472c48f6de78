/*
 * State for a tile placed as a new building. It shows the default color in grayscale. On deselect
 * or cancel, it asks the edit controller whether the tile has conflicts or issues, which decides
 * whether the tile goes to the error state.
 */
using UnityEngine;
using SollaRix.Client.CityBuilder.Controllers;

namespace SollaRix.Client.CityBuilder
{
    public class NewState : TileState, ITileState
    {
        #region Initialize
        public NewState(ITileContext context) : base(context)
        {
            
        }
        #endregion

        #region Changing State
        public void OnSelect()
        {
        }

        /// <summary>
        /// Without conflicts or issues, the tile stays in the new state after deselection.
        /// </summary>
        public void OnDeselect()
        {
            var editController = EditController.Instance;
            if (editController.HaveConflicts(TileComponent) ||
                editController.HaveIssues(TileComponent))
            {
                Context.SetState(Context.GetErrorState());
            }
        }

        public void OnNewBuilding()
        {
            Debug.LogError("CANT SET NEW, ALREADY NEW STATE");
        }

        public void OnCancelEditing()
        {
            // The grayscale that ApplyState turned on is reset before the state is switched.
            Context.SetDefaultGrayScale();
            var editController = EditController.Instance;
            // Unlike OnDeselect, cancelling always leaves the new state: to the error state on
            // conflicts or issues, otherwise to default.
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
        #endregion

        public void ApplyState()
        {
            Context.SetDefaultColor();
            Context.SetGrayScale();
        }
    }
}
