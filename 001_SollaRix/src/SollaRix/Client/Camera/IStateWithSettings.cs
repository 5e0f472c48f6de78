namespace SollaRix.Client.Camera
{
    /// <summary>
    /// A camera state that is configured by a settings object of its own type.
    /// </summary>
    public interface IStateWithSettings<T>
    {
        T StateSettings { get; set; }
    }
}
