/*
 * Polls the player map loader each update and reports Done once its map container exists, and
 * Active otherwise.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;

    public sealed class WaitForMapToLoadCommand : TutorialCommandBase
    {
        private PlayerMapLoader _playerMapLoader;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _playerMapLoader = links.PlayerMapLoader;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // The status is recomputed on every update, so it goes back to Active if the container
            // becomes null again before the command stops.
            Status = _playerMapLoader.MapContainer != null
                         ? TutorialCommandStatus.Done
                         : TutorialCommandStatus.Active;
        }
    }
}
