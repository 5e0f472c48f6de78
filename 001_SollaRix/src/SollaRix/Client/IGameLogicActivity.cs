namespace SollaRix.Client
{
    /// <summary>
    /// A unit of work run by GameLogic. StartActivity adds it and calls Start, GameLogic calls
    /// Update once a frame while it is in the list, StopActivity removes it and calls Stop, and
    /// when GameLogic is disabled every activity gets Stop and then Destroy.
    /// </summary>
    public interface IGameLogicActivity
    {
        void Start();

        void Update();

        /// <summary>
        /// Can be called for an activity that was never started, since StopActivity calls it
        /// whether or not the activity was in the list.
        /// </summary>
        void Stop();

        /// <summary>
        /// Called only when GameLogic itself goes away, after all activities have been stopped.
        /// </summary>
        void Destroy();
    }
}
