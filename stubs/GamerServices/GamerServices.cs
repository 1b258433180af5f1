// Stand-in for Xbox Live (Microsoft.Xna.Framework.GamerServices), which MonoGame does not have.
// Only the members the game calls: nobody is signed in, the Guide overlay is never shown,
// the marketplace changes nothing, and the game is always in trial (unpaid) mode.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; internal set; } = true; //unpaid; internal: only the test project (InternalsVisibleTo) may set it
        public static bool IsVisible { get { return false; } } //no overlay on this machine

        public static void ShowMarketplace(PlayerIndex player) //no store here: the game stays in trial
        {
        }
    }

    public enum GamerPresenceMode
    {
        StuckOnAHardBit,
        WatchingCredits,
        SinglePlayer,
        StoryMode,
        OnlineCoOp,
        TimeAttack,
        TryingForRecord
    }

    public class GamerPresence
    {
        public GamerPresenceMode PresenceMode;
    }

    public class Gamer
    {
        public static GamerCollection<SignedInGamer> SignedInGamers = new GamerCollection<SignedInGamer>(); //nobody signed in
        public string Gamertag;
    }

    public class SignedInGamer : Gamer
    {
        public PlayerIndex PlayerIndex;
        public bool IsSignedInToLive;
        public GamerPresence Presence = new GamerPresence();
    }

    public class GamerCollection<T> : IEnumerable<T> where T : Gamer
    {
        private List<T> gamers = new List<T>();

        public IEnumerator<T> GetEnumerator() { return gamers.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return gamers.GetEnumerator(); }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
