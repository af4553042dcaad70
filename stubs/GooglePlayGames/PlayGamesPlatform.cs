// Stand-in for the Play Games plug-in (not the sign-in service): Activate makes Social the Play
// Games platform, which signs in and keeps scores as the Social stand-in does.
namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.Local
    {
        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = new PlayGamesPlatform();
            UnityEngine.Social.Active = platform;
            return platform;
        }
    }
}
