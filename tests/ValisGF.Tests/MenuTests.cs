/*
 * Drives the title and main menu with the virtual pad: each test forces a screen number, presses
 * buttons and reads the screen, theme or exit count back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ValisGF.Tests.GameFixture;

namespace ValisGF.Tests
{
    [Collection("game")]
    public class MenuTests : PlayTestBase
    {
        public MenuTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void StartShowsTheLogoFor180FramesThenTheTitleWithTheMainTheme()
        {
            // Resetting the screen and timer and stopping music means the theme checked below can
            // only come from the title.
            f.Do(() => { f.Set("showScreen", 0); f.Set("menuTimer", 0); MediaPlayer.Stop(); });
            f.Frames(179);
            // Each read costs a frame, so the two checks fall on consecutive frames.
            Assert.Equal(0, Int("showScreen")); // 180 frames of the logo
            Assert.Equal(1, Int("showScreen"));
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("mainTheme")));
        }

        [Fact]
        public void StartOnTheTitleOpensTheTrialMenuForThatPad()
        {
            // Pad Four is stored first so the check below proves Start took the pad that pressed
            // it.
            f.Do(() => { f.Set("showScreen", 1); f.Set("aktiv", PlayerIndex.Four); });
            f.Press(Start);
            Assert.Equal(15, Int("showScreen"));
            Assert.Equal(PlayerIndex.One, f.Read(() => f.Get<PlayerIndex>("aktiv")));
        }

        [Fact]
        public void TheMainMenuWrapsBothWaysAndBGoesBackToTheTitle()
        {
            OnMainMenu(15);
            // Entries run 15 to 19; Down on 19 wraps to 15.
            int[] down = { 16, 17, 18, 19, 15 };
            foreach (int screen in down)
            {
                f.Press(Down);
                Assert.Equal(screen, Int("showScreen"));
            }
            int[] up = { 19, 18, 17, 16, 15 };
            foreach (int screen in up)
            {
                f.Press(Up);
                Assert.Equal(screen, Int("showScreen"));
            }
            f.Press(B);
            Assert.Equal(1, Int("showScreen"));
        }

        [Fact]
        public void HowToPlayAndCreditsOpenAndStartReturnsToTheMenu()
        {
            // Two Downs reach 17, which opens 20; after Start, three reach 18, which opens 25.
            OnMainMenu(15);
            f.Press(Down);
            f.Press(Down);
            f.Press(A);
            Assert.Equal(20, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(15, Int("showScreen"));
            f.Press(Down);
            f.Press(Down);
            f.Press(Down);
            f.Press(A);
            Assert.Equal(25, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(15, Int("showScreen"));
        }

        [Fact]
        public void QuitAsksTheGameToEnd()
        {
            OnMainMenu(15);
            f.Press(Up);
            Assert.Equal(19, Int("showScreen"));
            // The fixture cancels each exit request and counts it, so the game keeps running and
            // only the count shows Quit worked.
            int before = f.ExitRequests;
            f.Press(A);
            Assert.True(f.ExitRequests > before);
        }
    }
}
