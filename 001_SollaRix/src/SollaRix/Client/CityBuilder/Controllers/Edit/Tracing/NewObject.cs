namespace SollaRix.Client.CityBuilder.Controllers.Edit.Tracing
{
    /// <summary>
    /// A piece placed from the shop or the editor during the session. It is always sent, at the
    /// tile's position and rotation when the session is applied; later moves of the same tile are
    /// folded into it.
    /// </summary>
    public sealed class NewObject : EditActionBase
    {
        public NewObject(TileComponent tileComponent) : base(tileComponent)
        {
        }

        public override bool IsSignificant
        {
            get { return true; }
        }
    }
}
