// Stand-in for NGUI (NGUIText): not the real library. Only the markup stripping the client calls.
using System.Text;

public static class NGUIText
{
    private static readonly string[] Tags =
    {
        "-", "b", "/b", "i", "/i", "u", "/u", "s", "/s", "sub", "/sub", "sup", "/sup", "c", "/c", "/url",
    };

    /// <summary>
    /// Removes NGUI's markup: [RRGGBB] and [RRGGBBAA] colours, [-], [b] [i] [u] [s] [sub] [sup] [c] with their
    /// closing tags, and [url=...] [/url]. Other brackets stay.
    /// </summary>
    public static string StripSymbols(string text)
    {
        if (text == null)
        {
            return null;
        }

        var result = new StringBuilder(text.Length);
        int i = 0;
        while (i < text.Length)
        {
            int length = text[i] == '[' ? SymbolLength(text, i) : 0;
            if (length > 0)
            {
                i += length;
            }
            else
            {
                result.Append(text[i]);
                i++;
            }
        }

        return result.ToString();
    }

    private static int SymbolLength(string text, int start)
    {
        int end = text.IndexOf(']', start + 1);
        if (end < 0)
        {
            return 0;
        }

        string inside = text.Substring(start + 1, end - start - 1);
        bool isSymbol = System.Array.IndexOf(Tags, inside.ToLowerInvariant()) >= 0
                        || inside.StartsWith("url=", System.StringComparison.OrdinalIgnoreCase)
                        || ((inside.Length == 6 || inside.Length == 8) && IsHex(inside));
        return isSymbol ? end - start + 1 : 0;
    }

    private static bool IsHex(string value)
    {
        foreach (char c in value)
        {
            if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F')))
            {
                return false;
            }
        }
        return true;
    }
}
