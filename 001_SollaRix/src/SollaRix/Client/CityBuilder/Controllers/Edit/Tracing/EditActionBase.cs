using SollaRix.Services;

namespace SollaRix.Client.CityBuilder.Controllers.Edit.Tracing
{
    /// <summary>
    /// One change recorded by EditController during an edit session. Revert puts the tile back the
    /// way it was before the change; significant actions are the ones the server has to be told
    /// about when the session is applied.
    /// </summary>
    public abstract class EditActionBase
    {
        protected EditActionBase(TileComponent tileComponent)
        {
            TileComponent = tileComponent;
            Position = tileComponent.Position;
            Rotation = tileComponent.Rotation;
        }

        public TileComponent TileComponent { get; private set; }

        /// <summary>
        /// Cell and rotation of the tile before this action changed it.
        /// </summary>
        public IntVector2 Position { get; protected set; }
        public byte Rotation { get; protected set; }

        public abstract bool IsSignificant { get; }
    }
}
