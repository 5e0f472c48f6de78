namespace SollaRix.Client.Mechanics.Raid.Replay
{
    /// <summary>
    /// Определяет набор методов для управления действиями чемпиона.
    /// Все эти методы представляют собой вложения шаблона Команда.
    /// </summary>
    public interface IRaidCommand
    {
        /// <summary>
        /// Полиморфно вызывает метод обработки внутренне хранящейся команды.
        /// </summary>
        /// <param name="marshall">Клиент обработки ввода или сервер, воспроизводящий ввод.</param>
        void Execute(Mechanics.Raid.CommandsHandling.RaidCommandsMarshall marshall);
    }
}
