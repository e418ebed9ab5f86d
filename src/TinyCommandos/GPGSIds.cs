/*
 * Holds only string constants, one per achievement or leaderboard, for code that needs an
 * identifier string. There are no methods or state, and achievement and leaderboard entries are
 * interleaved in no particular order.
 */
namespace TinyCommandos
{
    /// <summary>
    /// Each const value is copied into calling code at compile time, so changing a value means
    /// rebuilding the code that uses it.
    /// </summary>
    public static class GPGSIds
    {
        /// <summary>
        /// Names use the achievement_ or leaderboard_ prefix, and nothing here checks that a name
        /// matches its value.
        /// </summary>
        public const string achievement_king_exterminator = "ACHIEVEMENT_KING_EXTERMINATOR_ID"; 
        public const string achievement_general = "ACHIEVEMENT_GENERAL_ID"; 
        public const string achievement_second_lieutenant = "ACHIEVEMENT_SECOND_LIEUTENANT_ID"; 
        public const string achievement_alien_killer = "ACHIEVEMENT_ALIEN_KILLER_ID"; 
        public const string achievement_2000_coins = "ACHIEVEMENT_2000_COINS_ID"; 
        public const string achievement_brigadier = "ACHIEVEMENT_BRIGADIER_ID"; 
        public const string achievement_super_exterminator = "ACHIEVEMENT_SUPER_EXTERMINATOR_ID"; 
        public const string achievement_1000_coins = "ACHIEVEMENT_1000_COINS_ID"; 
        public const string achievement_premium_player = "ACHIEVEMENT_PREMIUM_PLAYER_ID"; 
        /// <summary>
        /// This is one of two leaderboard entries; the other is leaderboard_diamonds_collected.
        /// </summary>
        public const string leaderboard_coins_collected = "LEADERBOARD_COINS_COLLECTED_ID"; 
        public const string achievement_alien_destroyer = "ACHIEVEMENT_ALIEN_DESTROYER_ID"; 
        public const string achievement_200_coins = "ACHIEVEMENT_200_COINS_ID"; 
        public const string achievement_500_coins = "ACHIEVEMENT_500_COINS_ID"; 
        public const string achievement_alien_devastating = "ACHIEVEMENT_ALIEN_DEVASTATING_ID"; 
        public const string achievement_lieutenant_colonel = "ACHIEVEMENT_LIEUTENANT_COLONEL_ID"; 
        public const string achievement_5000_coins = "ACHIEVEMENT_5000_COINS_ID"; 
        public const string achievement_beginner_player = "ACHIEVEMENT_BEGINNER_PLAYER_ID"; 
        public const string achievement_colonel = "ACHIEVEMENT_COLONEL_ID"; 
        /// <summary>
        /// The coin achievements cover 100, 200, 500, 1000, 2000 and 5000 but are declared out of
        /// numeric order.
        /// </summary>
        public const string achievement_100_coins = "ACHIEVEMENT_100_COINS_ID"; 
        public const string achievement_alien_fighter = "ACHIEVEMENT_ALIEN_FIGHTER_ID"; 
        public const string achievement_captain = "ACHIEVEMENT_CAPTAIN_ID"; 
        public const string achievement_officer_cadet = "ACHIEVEMENT_OFFICER_CADET_ID"; 
        public const string achievement_major = "ACHIEVEMENT_MAJOR_ID"; 
        public const string achievement_alien_exterminator = "ACHIEVEMENT_ALIEN_EXTERMINATOR_ID"; 
        public const string leaderboard_diamonds_collected = "LEADERBOARD_DIAMONDS_COLLECTED_ID"; 
        public const string achievement_mega_exterminator = "ACHIEVEMENT_MEGA_EXTERMINATOR_ID"; 
        public const string achievement_skilled_player = "ACHIEVEMENT_SKILLED_PLAYER_ID"; 
        public const string achievement_lieutenant_general = "ACHIEVEMENT_LIEUTENANT_GENERAL_ID"; 
        public const string achievement_intermediate_player = "ACHIEVEMENT_INTERMEDIATE_PLAYER_ID"; 
        public const string achievement_lieutenant = "ACHIEVEMENT_LIEUTENANT_ID"; 
        /// <summary>
        /// A duplicate const name won't compile, but a duplicate value would.
        /// </summary>
        public const string achievement_alien_hunter = "ACHIEVEMENT_ALIEN_HUNTER_ID"; 
    }
}
