/*
 * Info window shown for a building id, optionally with upgrade info, then hidden.
 */
namespace Assets.Scripts.UIScreens.Info
{
    public interface IInfoWindow
    {
        void Show(int buildingId, bool showUpgradeInfo);

        void Hide();
    }
}
