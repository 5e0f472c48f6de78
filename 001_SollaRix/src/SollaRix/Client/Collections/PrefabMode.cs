namespace SollaRix.Client.Collections
{
    /// <summary>
    /// Режим базы данных префабов.
    /// </summary>
    public enum PrefabMode
    {
        // Только префабы, необходимые для забега, и атакующего лобби.
        Runner,

        // Все префабы.
        CityBuilder
    }
}
