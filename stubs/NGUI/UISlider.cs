// Stand-in for NGUI (UISlider): not the real library. A progress bar the player may drag; the host sets its value.

public class UISlider : UIProgressBar
{
}
