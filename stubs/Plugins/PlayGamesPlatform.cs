// Stand-in for the Google Play Games plugin's platform (sign-in, achievements, leaderboards, saved
// games). There is no service: the player is signed in when asked, and what the game reports is kept
// in PlayerPrefs ("PlayGames:" keys, so a later run still has it) and printed.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        bool authenticated;

        public bool IsAuthenticated() => authenticated;

        public void Authenticate(Action<bool> callback, bool silent)
        {
            authenticated = true;
            Debug.Log("Play Games: signed in");
            callback?.Invoke(true);
        }

        /// <summary>Adds steps to an incremental achievement and keeps the total.</summary>
        public void IncrementAchievement(string id, int steps, Action<bool> callback)
        {
            int total = PlayerPrefs.GetInt("PlayGames:" + id, 0) + steps;
            PlayerPrefs.SetInt("PlayGames:" + id, total);
            Debug.Log($"Play Games: achievement {id} at {total}");
            callback?.Invoke(true);
        }

        /// <summary>100 unlocks an achievement; the highest progress is kept.</summary>
        public void ReportProgress(string id, double progress, Action<bool> callback)
        {
            float kept = Math.Max(PlayerPrefs.GetFloat("PlayGames:" + id, 0f), (float)progress);
            PlayerPrefs.SetFloat("PlayGames:" + id, kept);
            Debug.Log($"Play Games: achievement {id} {(kept >= 100 ? "unlocked" : kept + "%")}");
            callback?.Invoke(true);
        }

        /// <summary>A leaderboard keeps the player's best score.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            int best = Math.Max(PlayerPrefs.GetInt("PlayGames:" + board, 0), (int)score);
            PlayerPrefs.SetInt("PlayGames:" + board, best);
            Debug.Log($"Play Games: leaderboard {board} got {score}, best {best}");
            callback?.Invoke(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games: achievements shown");
            foreach (var p in PlayerPrefs.All()) if (p.Key.StartsWith("PlayGames:achievement")) Debug.Log($"  {p.Key.Substring(10)} {p.Value}");
        }

        /// <summary>A saved game: its name and description are kept.</summary>
        public void SaveGame(string name, string description, Action<bool> callback)
        {
            PlayerPrefs.SetString("PlayGames:" + name, description);
            Debug.Log($"Play Games: saved game {name}: {description}");
            callback?.Invoke(true);
        }
    }
}
