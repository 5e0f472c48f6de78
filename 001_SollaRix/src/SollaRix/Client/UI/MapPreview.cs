/*
 * Holds a reference to the map preview screen's serialized control set.
 */
namespace SollaRix.Client.UI
{
    public sealed class MapPreview
    {
        public global::Assets.Scripts.UIScreens.MapPreview.MapPreviewScreen.MapPreviewControls Controls;
    }
}
