/*
 * Separator that joins GameObject names in marker hash paths, also given as a one-element char
 * array.
 */
namespace SollaRix.Client.Tutorial
{
    public static class TutorialMarkerUtils
    {
        #region Public constants

        public const string PathSeparator = "/";

        public static char[] PathSeparatorArray = PathSeparator.ToCharArray();
        #endregion
    }
}
