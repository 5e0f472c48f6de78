using SollaRix.Services;

namespace SollaRix.Client.CityBuilder.Controllers.Edit.Tracing
{
    /// <summary>
    /// A move or a rotation of a piece that existed before the session. One action is kept per
    /// tile: Position and Rotation hold where it stood when first touched, so a piece moved away
    /// and back again is not significant and sends nothing.
    /// </summary>
    public sealed class MoveObject : EditActionBase
    {
        public MoveObject(TileComponent tileComponent, IntVector2 position, byte rotation) : base(tileComponent)
        {
            Position = position;
            Rotation = rotation;
        }

        public override bool IsSignificant
        {
            get
            {
                var tileComponent = TileComponent;
                return tileComponent != null && (tileComponent.Position != Position || tileComponent.Rotation != Rotation);
            }
        }
    }
}
