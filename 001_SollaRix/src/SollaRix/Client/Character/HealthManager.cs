namespace SollaRix.Client.Character
{
    /// <summary>
    /// How the raid health bar is divided: HealthItemsNumber segments of ItemHealthAmount health
    /// each. The raid screen sets it for every champion that starts to run, and the bar reads it
    /// when it is reset.
    /// </summary>
    public sealed class HealthManager
    {
        private static HealthManager _instance;

        private HealthManager()
        {
            HealthItemsNumber = 1;
        }

        public static HealthManager Instance
        {
            get { return _instance ?? (_instance = new HealthManager()); }
        }

        public int HealthItemsNumber { get; set; }

        public int ItemHealthAmount { get; set; }
    }
}
