namespace SollaRix.Client.Analytics
{
    /// <summary>
    /// Names of the analytics events. The member name is what is sent (ToString), so renaming a
    /// member renames the event in every analytics service.
    /// </summary>
    public enum StatisticsEvents
    {
        ApplicationLaunch,
        Player_Logged_In,
        MainHall_Level,
        Crystals_spend,
        Crystals_purchased,
        Start_Process_Build,
        Process_Start,
        Cancel_Build,
        Buy_ChampionHallLevel1,
        Champion_Prep,
        Champion_Avail,
        Start_Raid_PvE,
        Start_Raid_PvP,
        End_Raid_PvE,
        End_Raid_PvP,
        Rading,
        Replay_new,
        Replay_checked
    }
}
