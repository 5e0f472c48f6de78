// Stand-in for NGUI (UITexture): not the real library. Keeps the texture it is given; draws nothing.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}
