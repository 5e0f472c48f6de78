// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB, the later SDK's entry point): not the real SDK.
// The client only names it in a using alias; the calls go to the global FB.
namespace Facebook.Unity
{
    public static class FB
    {
    }
}
