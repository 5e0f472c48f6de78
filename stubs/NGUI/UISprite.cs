// Stand-in for NGUI (UISprite): not the real library. Keeps its atlas and sprite name; draws nothing.

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;

    public string spriteName;

    /// <summary>
    /// No sprite art, so no pixel size to snap to: the size stays as it is.
    /// </summary>
    public void MakePixelPerfect()
    {
    }
}
