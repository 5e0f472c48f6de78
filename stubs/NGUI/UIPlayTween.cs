// Stand-in for NGUI (UIPlayTween): not the real library. Plays the tweens on its target (its own object unless a
// scene set another), and when all have finished applies its disable condition and runs onFinished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;

    public bool includeChildren;

    public Direction playDirection = Direction.Forward;

    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;

    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private GameObject _playingTarget;
    private UITweener[] _playing;
    private Direction _playedDirection;

    /// <summary>
    /// forward plays the set direction, !forward the opposite one.
    /// </summary>
    public void Play(bool forward)
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        if (!go.activeInHierarchy)
        {
            if (ifDisabledOnPlay != EnableCondition.EnableThenPlay)
            {
                return;
            }
            go.SetActive(true);
        }

        Direction direction = forward ? playDirection : (Direction)(-(int)playDirection);
        _playingTarget = go;
        _playing = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
        _playedDirection = direction;
        foreach (var tween in _playing)
        {
            tween.Play(direction);
            _playedDirection = tween.direction;
        }
    }

    private void Update()
    {
        if (_playing == null)
        {
            return;
        }

        foreach (var tween in _playing)
        {
            if (tween != null && tween.enabled)
            {
                return;
            }
        }

        _playing = null;

        // DisableCondition's values mirror Direction's: -1 after reverse, 1 after forward.
        if (disableWhenFinished != DisableCondition.DoNotDisable && (int)disableWhenFinished == (int)_playedDirection)
        {
            _playingTarget.SetActive(false);
        }

        EventDelegate.Execute(onFinished);
    }
}
