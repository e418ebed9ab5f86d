// Stand-in for the sign-in and achievements service (UnityEngine.Social, UnityEngine.SocialPlatforms,
// GooglePlayGames): nobody is signed in, sign-in answers no and every report answers no.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new GooglePlayGames.PlayGamesPlatform();
        public static ILocalUser localUser => Active.localUser;
        public static void ShowAchievementsUI() => Engine.Log("social: achievements shown");
        public static void ShowLeaderboardUI() => Engine.Log("social: leaderboards shown");

        /// <summary>
        /// Here the report is dropped and the callback gets false at once, while Unity's
        /// Social.ReportProgress hands the report to the active platform.
        /// </summary>
        public static void ReportProgress(string id, double progress, Action<bool> callback)
        {
            Engine.Log("social: progress " + id + " refused, not signed in");
            callback(false);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Log("social: score " + board + " refused, not signed in");
            callback(false);
        }
    }
}

namespace GooglePlayGames
{
    using UnityEngine;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser => this;
        public bool authenticated => false;

        /// <summary>
        /// Sign-in always fails here, and the callback gets false at once, whereas the real
        /// PlayGamesPlatform tries to sign the user in.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            Engine.Log("social: sign-in refused");
            callback(false);
        }

        public void SignOut() => Engine.Log("social: signed out");

        public void IncrementAchievement(string id, int steps, Action<bool> callback)
        {
            Engine.Log("social: achievement " + id + " refused, not signed in");
            callback(false);
        }
    }
}
