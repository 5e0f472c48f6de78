// Stand-in for the Facebook SDK for Unity (Facebook.HttpMethod): not the real SDK.
namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        DELETE,
    }
}
