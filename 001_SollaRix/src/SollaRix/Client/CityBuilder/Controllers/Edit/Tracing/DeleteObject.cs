namespace SollaRix.Client.CityBuilder.Controllers.Edit.Tracing
{
    /// <summary>
    /// Removal of a piece that existed before the session. The tile leaves the map container at
    /// once and is only hidden, so a revert can bring it back; it is destroyed when the session is
    /// applied. The server learns about removals through its own requests (cancelled builds), so
    /// this action is not sent.
    /// </summary>
    public sealed class DeleteObject : EditActionBase
    {
        public DeleteObject(TileComponent tileComponent) : base(tileComponent)
        {
        }

        public override bool IsSignificant
        {
            get { return false; }
        }
    }
}
