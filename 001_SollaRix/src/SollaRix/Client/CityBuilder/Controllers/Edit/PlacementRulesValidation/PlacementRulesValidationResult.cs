namespace SollaRix.Client.CityBuilder.Controllers.Edit.PlacementRulesValidation
{
    /// <summary>
    /// Результат проверки на возможность построить здание.
    /// </summary>
    public enum PlacementRulesValidationResult
    {
        /// <summary>
        /// Нарушений не найдено, можно построить здание.
        /// </summary>
        Success,

        /// <summary>
        /// Найдены одиночные нарушения.
        /// </summary>
        Issue,

        /// <summary>
        /// Выявлены пересечения у зданий.
        /// </summary>
        Conflict
    }
}
