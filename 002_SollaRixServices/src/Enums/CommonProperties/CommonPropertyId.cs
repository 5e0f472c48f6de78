/*
 * Lists common property identifiers as an enum. Its members have no explicit values, so they are
 * numbered from 0 in declaration order.
 */
namespace SollaRix.Services.Enums.CommonProperties
{
    public enum CommonPropertyId
    {
        MAX_TILES_CAN_ENGAGE,
        OPPONENT_SELECT_MAX_OPPONENTS,
        OPPONENT_SELECT_RANGE_FROM,
        OPPONENT_SELECT_RANGE_TO,
        RATING_KOEF_K1,
        RATING_KOEF_K2,
        RATING_KOEF_M1,
        TB_BOOST_MULTIPLIER,
        PLAYER_RAID_PREVIEW_TIME,
        PLAYER_RAID_TIME,
        PLAYER_RAID_TIME_TRESHOLD,
        /// <summary>
        /// The three obsolete members still hold values 11, 12 and 13. Deleting them would move
        /// LEADERBOARD_GLOBAL_ITEMS_AMOUNT from 14 to 11.
        /// </summary>
        [System.Obsolete("Удалить при рефакторинге устаревшей системы хранения карт на сервере в виде байт")]
        PLAYER_DEFAULT_MAP_SIZE_X,
        [System.Obsolete("Удалить при рефакторинге устаревшей системы хранения карт на сервере в виде байт")]
        PLAYER_DEFAULT_MAP_SIZE_Z,
        [System.Obsolete("Удалить при рефакторинге устаревшей системы хранения карт на сервере в виде байт")]
        PLAYER_DEFAULT_MAP_SKYBOX_TYPE,
        LEADERBOARD_GLOBAL_ITEMS_AMOUNT
    }
}
