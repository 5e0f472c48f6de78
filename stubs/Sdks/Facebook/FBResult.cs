// Stand-in for the Facebook SDK for Unity (FBResult): not the real SDK.

/// <summary>
/// A Graph or login answer: Text holds the JSON body, Error is null on success.
/// </summary>
public class FBResult
{
    public FBResult(string text, string error)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }

    public string Error { get; private set; }
}
