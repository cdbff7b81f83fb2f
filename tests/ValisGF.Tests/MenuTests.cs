using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ValisGF.Tests.GameFixture;

namespace ValisGF.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        readonly GameFixture f;

        public MenuTests(GameFixture fixture)
        {
            f = fixture;
            f.Do(() => Guide.IsTrialMode = true);
        }

        /// <summary>Puts the game on the main menu's first entry, controlled by the test pad.</summary>
        void OnMainMenu()
        {
            f.Do(() => { f.Set("showScreen", 15); f.Set("aktiv", PlayerIndex.One); });
            f.Frames(2);
        }

        int Screen() { return f.Read(() => f.Get<int>("showScreen")); }

        [Fact]
        public void StartShowsTheLogoFor180FramesThenTheTitleWithTheMainTheme()
        {
            f.Do(() => { f.Set("showScreen", 0); f.Set("menuTimer", 0); MediaPlayer.Stop(); });
            f.Frames(179);
            Assert.Equal(0, Screen()); // 180 frames of the logo
            Assert.Equal(1, Screen());
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("mainTheme")));
        }

        [Fact]
        public void StartOnTheTitleOpensTheTrialMenuForThatPad()
        {
            f.Do(() => { f.Set("showScreen", 1); f.Set("aktiv", PlayerIndex.Four); });
            f.Press(Start);
            Assert.Equal(15, Screen());
            Assert.Equal(PlayerIndex.One, f.Read(() => f.Get<PlayerIndex>("aktiv")));
        }

        [Fact]
        public void TheMainMenuWrapsBothWaysAndBGoesBackToTheTitle()
        {
            OnMainMenu();
            int[] down = { 16, 17, 18, 19, 15 };
            foreach (int screen in down)
            {
                f.Press(Down);
                Assert.Equal(screen, Screen());
            }
            int[] up = { 19, 18, 17, 16, 15 };
            foreach (int screen in up)
            {
                f.Press(Up);
                Assert.Equal(screen, Screen());
            }
            f.Press(B);
            Assert.Equal(1, Screen());
        }

        [Fact]
        public void HowToPlayAndCreditsOpenAndStartReturnsToTheMenu()
        {
            OnMainMenu();
            f.Press(Down);
            f.Press(Down);
            f.Press(A);
            Assert.Equal(20, Screen());
            f.Press(Start);
            Assert.Equal(15, Screen());
            f.Press(Down);
            f.Press(Down);
            f.Press(Down);
            f.Press(A);
            Assert.Equal(25, Screen());
            f.Press(Start);
            Assert.Equal(15, Screen());
        }

        [Fact]
        public void QuitAsksTheGameToEnd()
        {
            OnMainMenu();
            f.Press(Up);
            Assert.Equal(19, Screen());
            int before = f.ExitRequests;
            f.Press(A);
            Assert.True(f.ExitRequests > before);
        }
    }
}
