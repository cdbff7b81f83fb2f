/*
 * These tests check how the trial build behaves in three places: the main menu, the pause menu and
 * the exit at the end of stage 9. Each test presses buttons or steps frames through the shared
 * fixture f, then reads game fields such as showScreen by name. The "game" collection puts these
 * tests with the others that share the same fixture, and xUnit does not run tests in one
 * collection in parallel.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ValisGF.Tests.GameFixture;

namespace ValisGF.Tests
{
    [Collection("game")]
    public class TrialTests : PlayTestBase
    {
        public TrialTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void TheTrialMenuOffersABuyThatFailsAndFollowsTheStore()
        {
            // The asserts follow only the showScreen number, so the test checks which screen each
            // press reaches, not what is drawn there.
            OnMainMenu(15);
            f.Press(Down);
            Assert.Equal(16, Int("showScreen"));
            f.Press(A);
            Assert.Equal(30, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(15, Int("showScreen"));

            f.Press(Down);
            // Turning IsTrialMode off while the menu is open stands in for a purchase that
            // completes. The menu is then expected to move on to 11 and 12 instead of the trial
            // screens.
            f.Do(() => Guide.IsTrialMode = false);
            Assert.Equal(11, Int("showScreen"));
            f.Press(Down);
            Assert.Equal(12, Int("showScreen"));
            // Turning trial mode back on moves the screen to 17, which checks that the menu
            // follows the flag in both directions.
            f.Do(() => Guide.IsTrialMode = true);
            Assert.Equal(17, Int("showScreen"));
        }

        [Fact]
        public void PauseInTheTrialOffersNoSave()
        {
            StartStage(3);
            f.Press(Start);
            f.Press(Down);
            Assert.Equal(501, Int("showScreen"));
            f.Press(A);
            // Three extra frames after A show that the choice does not move on to another screen
            // later.
            f.Frames(3);
            Assert.Equal(501, Int("showScreen"));
        }

        [Fact]
        public void TheEndOfTheTrialUpsells()
        {
            // the exit that the stage-9 boss leaves behind, touched in the trial
            StartStage(9);
            // The exit cell is written directly instead of beating the boss. Placing the player on
            // cell 591 means one frame is enough to set it off.
            f.Do(() => { f.Cells("levelObjects")[591] = 3; f.Cells("monsterHP")[591] = 99; });
            OntoPlayer(591);
            f.Frames(1);
            Assert.Equal(60, Int("showScreen"));
            Assert.Equal(10, Int("currentStage"));
            Assert.Equal("PsychicWarriorSusanLevel2v1", f.Read(() => f.Get<Song>("level2Theme").Name));
            Assert.Equal("PsychicWarriorSusanLevel5v1", f.Read(() => f.Get<Song>("level5Theme").Name));

            f.Press(A);
            Assert.Equal(62, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(60, Int("showScreen"));
            f.Press(Down);
            Assert.Equal(61, Int("showScreen"));
            // Comparing against a snapshot only requires the last A to request at least one exit,
            // not exactly one.
            int before = f.ExitRequests;
            f.Press(A);
            Assert.True(f.ExitRequests > before);
        }
    }
}
