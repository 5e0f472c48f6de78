namespace SollaRix.Services.Enums.Raid
{
    /// <summary>
    /// Тип операции с сервисом Рейда
    /// </summary>
    public enum RaidOpTypes:byte
    {
        /// <summary>
        /// Values are explicit bytes; new operations must take unused numbers within 0 to 255.
        /// </summary>
        Start=0,
        Complete=1,
        GetReplayData=2,// Предназначено для реплея
        EnergySpent=3,
        /// <summary>
        /// Полностью пополнить энергию за гемы
        /// </summary>
        InstantEnergyRestore=4,
        /// <summary>
        /// Команда, которая выставляет атакующему следы (хлебные крошки) для того, чтобы другой игрок мог разрулить заявленные претензии.
        /// </summary>
        CommitRevenge=5,
    }

    /// <summary>
    /// Тип рейда
    /// </summary>
    public enum RaidClass:int
    {
        /// <summary>
        /// Обучающий рейд
        /// </summary>
        Tutorial=0,
        /// <summary>
        /// Атака игрока-игрока
        /// </summary>
        Pvp=1,
        /// <summary>
        /// Атака игрока-пеку (по типу единой карты)
        /// </summary>
        Pve=2, 
        /// <summary>
        /// Атака игрока-игрока, но эта атака предназначена для мгновенного реплэя, для атакующего
        /// </summary>
        Own=3,
        /// <summary>
        /// Атака игрока-игрока, но эта атака предназначена для того, что бы атакующий мог 
        /// просмотреть лог рейда и ещё раз его прокрутить.
        /// </summary>
        Replay=4
    }
}
