using System;

namespace GooglePlayGames
{
        /// <summary>
        /// Interface wrapper around GoogleAuthUtil.
        /// </summary>
        internal interface TokenClient
        {
                /// <summary>
                /// Retrieves an email address item from a GoogleAuthUtil account.
                /// </summary>
                /// <returns>A string representing an email address associated.
                /// with the item.</returns>
                string GetEmail();
                /// <summary>
                /// Asynchronous form of GetEmail. The address arrives in callback together with a
                /// CommonStatusCodes value, so callers can check the status before using the
                /// string, which the parameterless form cannot offer.
                /// </summary>
                void GetEmail(System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);


                /// <summary>
                /// Retrieves an access token item for a GoogleAuthUtil account.
                /// </summary>
                /// <returns>A string representing an access token associated.
                /// with the item.</returns>
                string GetAccessToken();

                /// <summary>
                /// Retrieves an id token item for a GoogleAuthUtil account.
                /// </summary>
                /// <returns>A string representing an id token associated.
                /// with the item.</returns>
                void GetIdToken(string serverClientId,
                                System.Action<string> idTokenCallback);

                /// <summary>
                /// Set Rationale to be used in the auth dialog.
                /// </summary>   
                void SetRationale(string rationale);
        }
}
