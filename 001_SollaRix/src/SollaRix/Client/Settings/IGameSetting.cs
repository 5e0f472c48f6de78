/*
 * A loadable game setting identified by GameSettingType; the generic form adds a typed, readable
 * and writable Value.
 */
namespace SollaRix.Client.Settings
{
    public enum GameSettingType
    {
        SoundEnabled
        , MusicEnabled
    }

    public interface IGameSetting
    {
        GameSettingType Type { get; }
        void LoadValue();
    }

    public interface IGameSetting<T> : IGameSetting
    {
        T Value { get; set; }
    }
}
