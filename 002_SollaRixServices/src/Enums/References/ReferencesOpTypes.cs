using System;

namespace SollaRix.Services.Enums.References
{
    public enum ReferencesOpTypes
    {
        
        
        /// <summary>
        /// Запрос элемента GemResourceSegments.
        /// </summary>
        [Obsolete]
        GetGemResourceSigments,

        /// <summary>
        /// Запрос элемента GemTimeSegments.
        /// </summary>
        [Obsolete]
        GetGemTimeSigments,

        /// <summary>
        /// Запрос таблицы ограничения на хранилища.
        /// </summary>
        [Obsolete]
        GetStoragesLimits,
        
        /// <summary>
        /// Запрос элемента Shields.
        /// </summary>
        [Obsolete]
        GetShields,

        /// <summary>
        /// Obsolete members stay to keep GetDesignData at its position, value 9, since no member
        /// has an explicit value.
        /// </summary>
        [Obsolete]
        GetCharsInTowerBuildings,

        [Obsolete]
        GetCommonProperties,

        /// <summary>
        /// Запрос XP таблицы.
        /// </summary>
        [Obsolete]
        GetLevelsExperienceTable,

        /// <summary>
        /// Получает справочник построек.
        /// </summary>
        [Obsolete]
        GetTbCatalog,
        
        /// <summary>
        /// Получает спрвочник ловушек.
        /// </summary>
        [Obsolete]
        GetTrapsCatalog,
        /// <summary>
        /// Получение таблиц данных
        /// </summary>
        GetDesignData
    }
}
