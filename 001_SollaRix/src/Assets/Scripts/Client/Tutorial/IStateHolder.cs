/*
 * Object that pairs saving its current states with restoring them later.
 */
namespace Assets.Scripts.Client.Tutorial
{
    interface IStateHolder
    {
        void RememberStates();
        void RestoreStates();
    }
}
