/*
 * Controls the tutorial screen. It shows or hides a hero with text from either side, blocks input
 * and reports whether input is blocked, and points arrows at objects or in swipe directions. It
 * raises events when hero movement is done or the block panel is clicked.
 */
using System;
using UnityEngine;

namespace SollaRix.Client.Tutorial.UI
{
    /// <summary>
    /// Предназначено для управления обучающим окном.
    /// </summary>
    public interface ITutorialScreenController
    {
        event Action HeroMovementDone;
        event Action OnBlockPanelClick;

        [ContextMenu("StartTweener")]
        void ShowHeroWithText(string hero, string text = "", bool fromRight = false);
        void HideHeroWithText(bool fromRight, bool fast = false);
        void BlockInput(bool toTrue);
        bool IsInputBlocked();
        void SetArrowToObject(GameObject target, Vector3 fromLocal, Vector3 toLocal, float angle);
        void SetSwipeArrowActive(bool active, EasyTouch.SwipeDirection swipeType = EasyTouch.SwipeDirection.None, float distance = 0);
        void HideArrow();
        Transform Transform { get; }
    }
}
