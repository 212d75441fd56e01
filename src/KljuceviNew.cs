/*
 * Holds string constants naming achievement and leaderboard IDs; being const, each value is copied
 * into its callers at compile time, so changing one means rebuilding the code that uses it.
 */
using UnityEngine;

	public static class KljuceviNew {


		public const string achievement_play_bunny_vs_elly_50_times = "GPGS_ID_PLACEHOLDER_01";

		/// <summary>
		/// leaderboard_snake_game, leaderboard_jelly_smash and leaderboard_banana_mania also exist
		/// in KljuceviNewDog with different values, so always qualify them by class name.
		/// </summary>
		public const string leaderboard_snake_game = "GPGS_ID_PLACEHOLDER_02";

		public const string leaderboard_bunny_vs_elly = "GPGS_ID_PLACEHOLDER_03";

		public const string leaderboard_jelly_smash = "GPGS_ID_PLACEHOLDER_04";

		public const string leaderboard_jumping_bunny = "GPGS_ID_PLACEHOLDER_05";

		public const string leaderboard_flappy_bunny = "GPGS_ID_PLACEHOLDER_06";

		public const string achievement_play_jumping_bunny_50_times = "GPGS_ID_PLACEHOLDER_07";

		public const string achievement_play_snake_game_50_times = "GPGS_ID_PLACEHOLDER_08";

		public const string leaderboard_bunny_vs_spikes = "GPGS_ID_PLACEHOLDER_09";

		public const string leaderboard_banana_mania = "GPGS_ID_PLACEHOLDER_10";

		public const string achievement_play_banana_mania_50_times = "GPGS_ID_PLACEHOLDER_11";

		public const string achievement_play_bunny_vs_spikes_50_times = "GPGS_ID_PLACEHOLDER_12";
}
