// Stand-in for NGUI (UITweener): not the real library. Plays on the host's frames: while enabled it moves its
// factor by Time.unscaledDeltaTime / duration towards its end, applies it, and at the end turns itself off and
// runs onFinished.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float _factor;
    private Direction _direction = Direction.Forward;

    /// <summary>
    /// Forward or Reverse: the way it plays, or last played.
    /// </summary>
    internal Direction direction
    {
        get { return _direction; }
    }

    public void PlayForward()
    {
        Play(Direction.Forward);
    }

    public void PlayReverse()
    {
        Play(Direction.Reverse);
    }

    /// <summary>
    /// Toggle turns the way it plays around. Playing on from where the factor stands: a tween already at its end
    /// finishes on the next frame.
    /// </summary>
    internal void Play(Direction direction)
    {
        _direction = direction == Direction.Toggle ? (Direction)(-(int)_direction) : direction;
        enabled = true;
    }

    /// <summary>
    /// Back to the start of the way it plays, applied at once.
    /// </summary>
    public void ResetToBeginning()
    {
        _factor = _direction == Direction.Reverse ? 1f : 0f;
        OnUpdate(_factor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, del);
    }

    public void AddOnFinished(EventDelegate del)
    {
        EventDelegate.Add(onFinished, del);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    private void Update()
    {
        float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        _factor = Mathf.Clamp01(_factor + (int)_direction * step);
        bool finished = _direction == Direction.Reverse ? _factor <= 0f : _factor >= 1f;
        OnUpdate(_factor, finished);
        if (!finished)
        {
            return;
        }

        enabled = false;
        EventDelegate.Execute(onFinished);
    }
}
