// Stand-in for the Google Play Games plugin: the bare types that the plugin fragments in
// src/GooglePlayGames and src/Com name in their signatures but do not hold. Nothing in the game
// calls them, so they have no members.

namespace GooglePlayGames.BasicApi
{
    // Status passed to callbacks (IClientImpl.GetPlayerStats, TokenClient.GetEmail).
    public enum CommonStatusCodes
    {
    }

    // Status passed to event callbacks (Events.IEventsClient).
    public enum ResponseStatus
    {
    }

    // Player statistics (IClientImpl.GetPlayerStats, Stats_LoadPlayerStatsResult.getPlayerStats).
    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    // One event's data (IEventsClient).
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    // MatchDelegate.
    public class TurnBasedMatch
    {
    }

    // InvitationReceivedDelegate.
    public class Invitation
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    // IDiscoveryListener.OnEndpointFound.
    public class EndpointDetails
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    // IClientImpl.CreatePlatformConfiguration.
    public class PlatformConfiguration
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    // Result.getStatus.
    public class Status
    {
    }

    // Stats.loadPlayerStats.
    public class PendingResult<T>
    {
    }

    // Stats.loadPlayerStats.
    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    // Stats.loadPlayerStats.
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
