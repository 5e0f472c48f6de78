/*
 * Resting tile state. Applying it clears the glow and restores the default material, and select or
 * new-building requests move the tile to the selected or new state.
 */
namespace SollaRix.Client.CityBuilder
{
    public class DefaultState : TileState, ITileState
    {
        #region Initialize
        public DefaultState(ITileContext context) : base(context)
        {
        }
        #endregion

        #region Changing State
        public void OnSelect()
        {
            Context.SetState(Context.GetSelectedState());
        }

        public void OnNewBuilding()
        {
            Context.SetState(Context.GetNewState());
        }

        /// <summary>
        /// Cancelling editing and deselecting leave this state as it is.
        /// </summary>
        public void OnCancelEditing()
        {

        }
        #endregion

        public void ApplyState()
        {
            Context.StopGlow();
            Context.RestoreMaterialToDefault();
        }

        public void OnDeselect()
        {

        }
    }
}
