/*
 * Holds the string identifiers for two leaderboards and a set of achievements, so other code can
 * refer to each one by field name instead of repeating the literal text.
 */
namespace RETROSHIFTER
{
	/// <summary>
	/// Being static with only const members, it is never instantiated, and each value is compiled
	/// into the code that reads it, so a changed value reaches other assemblies only when they are
	/// rebuilt.
	/// </summary>
	public static class GPGSIds
	{
		/// <summary>
		/// Leaderboard and achievement entries are not grouped; the field name's prefix shows the
		/// kind, and each value is that field name in upper case plus an _ID suffix.
		/// </summary>
		public const string leaderboard_best_challenger_times = "LEADERBOARD_BEST_CHALLENGER_TIMES_ID";
		public const string achievement_overcoming_yourself = "ACHIEVEMENT_OVERCOMING_YOURSELF_ID";
		public const string achievement_seasoned_shifter = "ACHIEVEMENT_SEASONED_SHIFTER_ID";
		public const string achievement_muscle_memory = "ACHIEVEMENT_MUSCLE_MEMORY_ID";
		public const string achievement_a_flawless_run = "ACHIEVEMENT_A_FLAWLESS_RUN_ID";
		public const string achievement_100th_times_a_charm = "ACHIEVEMENT_100TH_TIMES_A_CHARM_ID";
		public const string achievement_baby_shifter = "ACHIEVEMENT_BABY_SHIFTER_ID";
		public const string achievement_gearing_up = "ACHIEVEMENT_GEARING_UP_ID";
		public const string achievement_master_shifter = "ACHIEVEMENT_MASTER_SHIFTER_ID";
		public const string achievement_master_medal = "ACHIEVEMENT_MASTER_MEDAL_ID";
		public const string achievement_learning_the_ropes = "ACHIEVEMENT_LEARNING_THE_ROPES_ID";
		public const string achievement_platinum_medal = "ACHIEVEMENT_PLATINUM_MEDAL_ID";
		public const string achievement_the_retroshifter = "ACHIEVEMENT_THE_RETROSHIFTER_ID";
		public const string achievement_novice_shifter = "ACHIEVEMENT_NOVICE_SHIFTER_ID";
		public const string achievement_grinding_hard = "ACHIEVEMENT_GRINDING_HARD_ID";
		public const string achievement_bronze_medal = "ACHIEVEMENT_BRONZE_MEDAL_ID";
		public const string achievement_gold_medal = "ACHIEVEMENT_GOLD_MEDAL_ID";
		/// <summary>
		/// The second leaderboard identifier; every field other than this one and
		/// leaderboard_best_challenger_times names an achievement.
		/// </summary>
		public const string leaderboard_high_scores = "LEADERBOARD_HIGH_SCORES_ID";
		public const string achievement_rainbow_power = "ACHIEVEMENT_RAINBOW_POWER_ID";
		public const string achievement_getting_focused = "ACHIEVEMENT_GETTING_FOCUSED_ID";
		public const string achievement_silver_medal = "ACHIEVEMENT_SILVER_MEDAL_ID";
		public const string achievement_big_spender = "ACHIEVEMENT_BIG_SPENDER_ID";
		public const string achievement_sworn_shifter = "ACHIEVEMENT_SWORN_SHIFTER_ID";
		public const string achievement_a_challenger_appears = "ACHIEVEMENT_A_CHALLENGER_APPEARS_ID";
		public const string achievement_diamond_medal = "ACHIEVEMENT_DIAMOND_MEDAL_ID";
		public const string achievement_greenhorn_shifter = "ACHIEVEMENT_GREENHORN_SHIFTER_ID";
		public const string achievement_getting_the_hang_of_it = "ACHIEVEMENT_GETTING_THE_HANG_OF_IT_ID";
	}
}
