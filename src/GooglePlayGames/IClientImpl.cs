using System;
using GooglePlayGames.BasicApi;



namespace GooglePlayGames
{
        /// <summary>
        /// Implementation of client functionality.
        /// 
        /// <p>This is different from other internal interfaces in that it doesn't aim to replicate a
        /// Java interface of the Android client SDK. It simply serves to communicate certain requests
        /// from utility classes up to their client counterparts.</p>
        /// </summary>
        internal interface IClientImpl
        {
                /// <summary>
                /// Create object that encapsulates information about platform version, application ID,
                /// package name, and null handles for various services.
                /// </summary>
                GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();


                /// <summary>
                /// Create a TokenClient.
                /// </summary>
                /// <param name="reset">If true, reauthenticates to get apis.
                /// Triggers the GMS account picker if more than one account exists.</param>
                TokenClient CreateTokenClient(string playerId, bool reset);

                /// <summary>
                /// Obtains the player stats for the specified apiClientPtr.
                /// </summary>
                /// <param name="apiClientPtr">API client reference from which to read player stats.</param>
                /// <param name="callback">Callback when the stats have been loaded.</param>
                void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes,PlayerStats> callback);
        }
}
