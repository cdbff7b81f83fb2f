// Stand-in for Microsoft.Xna.Framework.GamerServices: the console's sign-in and store services,
// which are not rebuilt here. Only the members the game calls. The game always runs in trial
// (unpaid); nobody is signed in, so every purchase attempt fails. Only a test may switch
// IsTrialMode, through its internal setter.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>True (unpaid) unless a test switched it.</summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            internal set { isTrialMode = value; }
        }

        /// <summary>No system overlay exists here.</summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>There is no store to open: the game stays in trial.</summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class Gamer
    {
        /// <summary>Nobody is signed in: every index answers null.</summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    /// <summary>Never handed out here (nobody signs in); it exists for the code that reads it.</summary>
    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive
        {
            get { return false; }
        }

        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }
}
