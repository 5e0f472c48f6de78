// Stand-in for NGUI (UIPlayAnimation): not the real library. There are no animation clips to play: Play does
// nothing.

public class UIPlayAnimation : UnityEngine.MonoBehaviour
{
    public void Play(bool forward, bool onlyIfDifferent)
    {
    }
}
