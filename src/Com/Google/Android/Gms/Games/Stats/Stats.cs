/*
 * Declares a stats interface whose loadPlayerStats takes a GoogleApiClient and a bool and returns
 * a pending result, plus a result type exposing PlayerStats.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

namespace Com.Google.Android.Gms.Games.Stats
{
	public partial interface Stats
			{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	public partial interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}
}
