/*
 * Holds build identification constants: the bundle version string and the commit id.
 */
namespace Assets.Scripts.DebugTools
{
   public class ApplicationVersionInfo
   {
      public const string BundleVersion = "0.50"; 
   }

   public class CommitIdInfo
   {
      public const string CommitId = "7864561caa29785613c038c5696188ef64ef8623";
   }
}
