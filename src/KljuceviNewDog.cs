/*
 * Holds string constants naming achievement and leaderboard IDs, one constant per ID. Because they
 * are const, each value is copied into its callers at compile time, so a changed value only takes
 * effect after rebuilding those callers. Members sharing a name with KljuceviNew carry different
 * values, so the class name decides which ID is used.
 */
using UnityEngine;

public static class KljuceviNewDog  {
	

		/// <summary>
		/// The makeup-time achievements are a base constant plus purple lipstick, pink lipstick and
		/// eyeshadow variants, each with its own ID.
		/// </summary>
		public const string achievement_makeup_time__purple_lipstick = "GPGS_DOG_ID_PLACEHOLDER_01";
	
		public const string leaderboard_flappy_puppy = "GPGS_DOG_ID_PLACEHOLDER_02";
	
		public const string achievement_drinking_juice = "GPGS_DOG_ID_PLACEHOLDER_03";
	
		public const string achievement_puppy_vs_spikes = "GPGS_DOG_ID_PLACEHOLDER_04";
	
		public const string achievement_selfie_time = "GPGS_DOG_ID_PLACEHOLDER_05";
	
		public const string achievement_eating_ice_cream = "GPGS_DOG_ID_PLACEHOLDER_06";
	
		public const string achievement_makeup_time__pink_lipstick = "GPGS_DOG_ID_PLACEHOLDER_07";
	
		/// <summary>
		/// achievement_growing_up, achievement_growing_up__adult, achievement_growing_up_again and
		/// achievement_back_to_baby_size are separate constants, not one shared ID.
		/// </summary>
		public const string achievement_growing_up = "GPGS_DOG_ID_PLACEHOLDER_08";
	
		/// <summary>
		/// Same member name as in KljuceviNew but a different value, so the class named at the call
		/// site decides which ID is sent.
		/// </summary>
		public const string leaderboard_banana_mania = "GPGS_DOG_ID_PLACEHOLDER_09";
	
		/// <summary>
		/// The becoming-hungry achievements are split by count, at 10, 20, 30 and 50 times, each
		/// tier its own constant spread through the class.
		/// </summary>
		public const string achievement_becoming_hungry__30_times = "GPGS_DOG_ID_PLACEHOLDER_10";
	
		/// <summary>
		/// The becoming-healthy achievements come in 10, 20 and 30 times tiers, each a separate
		/// constant.
		/// </summary>
		public const string achievement_becoming_healthy__30_times = "GPGS_DOG_ID_PLACEHOLDER_11";
	
		public const string leaderboard_jumping_puppy = "GPGS_DOG_ID_PLACEHOLDER_12";
	
		/// <summary>
		/// The piano-master achievements come in 10, 50, 100 and 200 times tiers, declared out of
		/// order.
		/// </summary>
		public const string achievement_piano_master__100_times = "GPGS_DOG_ID_PLACEHOLDER_13";
	
		/// <summary>
		/// The skipping-sleep achievements come in 10, 20, 30, 40 and 50 times tiers, each a
		/// separate constant.
		/// </summary>
		public const string achievement_skipping_sleep__20_times = "GPGS_DOG_ID_PLACEHOLDER_14";
	
		public const string achievement_makeup_time = "GPGS_DOG_ID_PLACEHOLDER_15";
	
		public const string achievement_unlocking_new_background = "GPGS_DOG_ID_PLACEHOLDER_16";
	
		public const string leaderboard_jelly_smash = "GPGS_DOG_ID_PLACEHOLDER_17";
	
		public const string achievement_becoming_healthy__20_times = "GPGS_DOG_ID_PLACEHOLDER_18";

		public const string achievement_piano_master__10_times = "GPGS_DOG_ID_PLACEHOLDER_19";
	
		public const string achievement_piano_master__50_times = "GPGS_DOG_ID_PLACEHOLDER_20";
	
		public const string achievement_banana_mania = "GPGS_DOG_ID_PLACEHOLDER_21";
	
		public const string achievement_snake_game = "GPGS_DOG_ID_PLACEHOLDER_22";
	
		public const string achievement_makeup_time__eyeshadow = "GPGS_DOG_ID_PLACEHOLDER_23";
	
		public const string achievement_skipping_sleep__10_times = "GPGS_DOG_ID_PLACEHOLDER_24";
	
		public const string achievement_jumping_puppy = "GPGS_DOG_ID_PLACEHOLDER_25";
	
		public const string achievement_becoming_hungry__20_times = "GPGS_DOG_ID_PLACEHOLDER_26";
	
		public const string achievement_skipping_sleep__50_times = "GPGS_DOG_ID_PLACEHOLDER_27";
	
		public const string achievement_piano_master__200_times = "GPGS_DOG_ID_PLACEHOLDER_28";
	
		public const string achievement_back_to_baby_size = "GPGS_DOG_ID_PLACEHOLDER_29";
	
		public const string achievement_bathing_time = "GPGS_DOG_ID_PLACEHOLDER_30";
	
		public const string leaderboard_puppy_vs_elly = "GPGS_DOG_ID_PLACEHOLDER_31";
	
		public const string achievement_becoming_hungry__10_times = "GPGS_DOG_ID_PLACEHOLDER_32";
	
		public const string leaderboard_snake_game = "GPGS_DOG_ID_PLACEHOLDER_33";
	
		public const string achievement_drinking_chocolate_milk = "GPGS_DOG_ID_PLACEHOLDER_34";
	
		/// <summary>
		/// Several games have both a leaderboard_ and an achievement_ constant, such as
		/// puppy_vs_elly, snake_game and jumping_puppy; the prefix is what keeps the two IDs apart.
		/// </summary>
		public const string achievement_puppy_vs_elly = "GPGS_DOG_ID_PLACEHOLDER_35";
	
		public const string achievement_becoming_healthy__10_times = "GPGS_DOG_ID_PLACEHOLDER_36";

		public const string achievement_becoming_hungry__50_times = "GPGS_DOG_ID_PLACEHOLDER_37";
	
		public const string leaderboard_puppy_vs_spikes = "GPGS_DOG_ID_PLACEHOLDER_38";
	
		public const string achievement_eating_bananas = "GPGS_DOG_ID_PLACEHOLDER_39";
	
		public const string achievement_eating_chicken = "GPGS_DOG_ID_PLACEHOLDER_40";
	
		public const string achievement_skipping_sleep__40_times = "GPGS_DOG_ID_PLACEHOLDER_41";
	
		public const string achievement_eating_french_fries = "GPGS_DOG_ID_PLACEHOLDER_42";
	
		public const string achievement_growing_up__adult = "GPGS_DOG_ID_PLACEHOLDER_43";
	
		public const string achievement_growing_up_again = "GPGS_DOG_ID_PLACEHOLDER_44";
	
		public const string achievement_eating_fish = "GPGS_DOG_ID_PLACEHOLDER_45";
	
		public const string achievement_skipping_sleep__30_times = "GPGS_DOG_ID_PLACEHOLDER_46";
	
		public const string achievement_eating_potato = "GPGS_DOG_ID_PLACEHOLDER_47";
}
