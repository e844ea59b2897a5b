// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, the Xbox LIVE sign-in and marketplace
// service, which MonoGame lacks. It is not rebuilt: it holds only the members the game calls.
// The game runs as a trial (IsTrialMode answers true) unless a test's own call turns
// SimulateTrialMode off, no profile is ever signed in, and a message box is written to the console
// and closes at once.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public enum MessageBoxIcon { Warning }

    public static class Guide
    {
        /// <summary>
        /// XNA's switch for trying a trial; it starts on, and nothing in the game turns it off.
        /// </summary>
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        /// <summary>
        /// No guide is ever left on screen: a message box closes as soon as it is shown.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            IAsyncResult result = Task.FromResult(state);
            if (callback != null) callback(result);
            return result;
        }

        /// <summary>
        /// The marketplace is not rebuilt; the game only opens it for a profile that may buy,
        /// and no profile is signed in.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; }
    }

    public class SignedInGamer
    {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        /// <summary>
        /// No profile is signed in on any controller.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
