/*
 * Message box buttons as bit flags; they combine bitwise, and All sets all three.
 */
using System;

namespace Assets.Scripts.UIControllers
{
    [Flags]
    public enum UIMessageBoxButtons
    {
        None = 0,
        Close = 1 << 0,
        Accept = 1 << 1,
        Discard = 1 << 2,
        All = Close | Accept | Discard
    }
}
