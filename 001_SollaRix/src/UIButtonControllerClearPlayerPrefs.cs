/*
 * Clears all PlayerPrefs after a rapid series of clicks. With the defaults, ten clicks each within
 * 0.4 s of the previous one arm it, and the eleventh click clears. Unscaled time keeps the window
 * running when the time scale is zero.
 */
using UnityEngine;

public class UIButtonControllerClearPlayerPrefs : MonoBehaviour
{
    [SerializeField]
    private int _count = 10;

    [SerializeField]
    private float _period = 0.4f;

    private int _clicks = 0;
    private float _time = 0;

    public void OnClick()
    {
        if (_clicks >= _count)
        {
            PlayerPrefs.DeleteAll();
        }
        else
        {
            _clicks++;
            _time = _period;
        }
    }

    private void Update()
    {
        _time -= Time.unscaledDeltaTime;

        if (_time <= 0f)
        {
            _clicks = 0;
            _time = 0f;
        }
    }
}
