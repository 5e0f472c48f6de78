namespace SollaRix.Services.Enums.TowerBuildings
{
    /// <summary>
    /// Тип возможной операции со строениями/трэпами/etc
    /// </summary>
    public enum TbDevelopOpTypes : byte
    {
        /// <summary>
        /// Explicit byte codes; new operations must take unused numbers and fit within 0 to 255.
        /// </summary>
        StartBuild = 0, // Команда на начало строительства
        FinishBuild = 1, // Команда для завершения строительства
        GetProcesses = 2, // Получить список активных процессов
        Harvest = 3, // Сборщик
        Upgrade = 4, // Апгрейд здания
        ProduceSpan = 5, // Продюсит топливо для рекрутинга трэпов
        GetListOfBuilt = 6, // Получает список построек
        StartMultiBuild = 7,// Массовое строительство
        GetResoursedTbsStates = 8,// Получает состояния заполняемых построек
        Cancel = 9,// Отменить процесс строительства
        GetDamagedBuildings=10,// Получить список повреждённых зданий
        RepairAllBuildings=11,// Отремонтировать все повреждённые здания
    }

    /// <summary>
    /// Possible outcome of applying TbDevelopOp
    /// </summary>
    public enum TbDevelopResultTypes : byte
    {
        
        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Строительство закончено в тот же самый момент, когда происходит операция
        /// </summary>
        Success = 1,
        
        /// <summary>
        /// Numbering starts at 1, so a zero value is not a valid result and never reads as Success.
        /// </summary>
        NotEnoughResources = 2,
        
        IdError = 3,

        /// <summary>
        /// New results must take values not yet used, since the numbers are what travel over the
        /// network.
        /// </summary>
        NotEnoughHatBuilder=4,
        ThereAreNoAvailableStructuresInSequences=5,
        /// <summary>
        /// Процесс был отменён
        /// </summary>
        Canceled=6
    }

    /// <summary>
    /// Тип возможной операции со строениями/трэпами/etc
    /// </summary>
    public enum TbOperations : int
    {
        /// <summary>
        /// Starts at 1, so zero matches no operation; Nop is 3, not zero, so a default value does
        /// not mean Nop.
        /// </summary>
        Construction = 1,
        
        Upgrade = 2,
        
        /// <summary>
        /// No operation
        /// </summary>
        Nop = 3
    }

    /// <summary>
    /// Framed type
    /// </summary>
    public enum TbTypes : int
    {
        /// <summary> Золотая шахта </summary>
        GoldMine = 1,
        /// <summary> Мана шахта </summary>
        ManaMine = 2,
        /// <summary> Квадра </summary>
        StraightTile =3,
        /// <summary> Золотой склад </summary>
        GoldStorage =4,
        /// <summary> Мана склад </summary>
        ManaStorage = 5,
        /// <summary> Трэп, ловушка </summary>
        Trap = 6,
        /// <summary>
        /// Специальное 1х1 здание
        /// </summary>
        Building = 7,
        /// <summary> Ратуша </summary>
        TownHall = 8,
        /// <summary> Кузница </summary>
        Forge = 9,
        /// <summary>
        /// Таверна
        /// </summary>
        Tavern = 10,
        /// <summary>
        /// Хижина работника 
        /// </summary>
        HutBuilder = 11,
        /// <summary> Выход из рейда </summary>
        Portal = 12,
        /// <summary>Elbow-shaped жилое помещение  </summary>
        LTurnTile = 13,
        /// <summary> T-образное жилое помещение </summary>
        TTurnTile = 14,
    }
}
