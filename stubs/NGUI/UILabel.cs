// Stand-in for NGUI (UILabel): not the real library. Keeps its text; draws nothing.

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ResizeHeight,
    }

    public Overflow overflowMethod;

    public bool supportEncoding = true;

    private string _text = string.Empty;

    public string text
    {
        get { return _text; }
        set { _text = value ?? string.Empty; }
    }
}
