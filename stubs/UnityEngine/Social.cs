// Stand-in for Unity's Social API and the sign-in and leaderboard service behind it (not a real
// service): sign-in answers a frame later and succeeds unless a test's own call sets refuse; scores
// are kept in memory, the best for each leaderboard id.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active = new SocialPlatforms.Local();

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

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
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform, ILocalUser
    {
        public static bool refuse, signedIn;
        public static SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            Engine.Later(() => { signedIn = !refuse; callback(signedIn); }, 0);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards: " + string.Join(", ", boards));
        }
    }
}

// UIManager's using names this namespace; nothing in it is called.
namespace UnityEngine.SocialPlatforms.GameCenter
{
}
