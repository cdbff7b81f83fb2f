/*
 * Checks pausing, saving and loading in the full game against real files: the game's save
 * container is a folder under the fixture's save folder, emptied for each test, where tests read
 * or plant the save file while steering menus with the pad.
 */
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ValisGF.Tests.GameFixture;

namespace ValisGF.Tests
{
    [Collection("game")]
    public class PauseSaveLoadTests : PlayTestBase
    {
        readonly string container;
        readonly string saveFile;

        public PauseSaveLoadTests(GameFixture fixture) : base(fixture)
        {
            // The base constructor has just switched trial on; it is switched off here so the full
            // game runs.
            f.Do(() => Guide.IsTrialMode = false);
            container = Path.Combine(f.SaveFolder, "ValisGFSaveDir");
            saveFile = Path.Combine(container, "AGGSaveData.sav");
            // Removing the container makes every test start with no save on disk.
            if (Directory.Exists(container)) Directory.Delete(container, true);
        }

        [Fact]
        public void PauseWrapsAndReturnsToPlayAndComesByItselfWhenThePadGoes()
        {
            StartStage(2);
            f.Press(Start);
            Assert.Equal(500, Int("showScreen"));
            // Pause entries are 500 to 502; Up on 500 wraps to 502 and Down on 502 wraps to 500.
            f.Press(Up);
            Assert.Equal(502, Int("showScreen"));
            f.Press(Down);
            Assert.Equal(500, Int("showScreen"));
            f.Press(Down);
            f.Press(Down);
            Assert.Equal(502, Int("showScreen"));
            f.Press(Down);
            Assert.Equal(500, Int("showScreen"));
            f.Press(A);
            // A on entry 500 resumes play; later, Start on entry 501 does as well.
            Assert.Equal(100, Int("showScreen"));
            f.Press(Start);
            f.Press(Down);
            Assert.Equal(501, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(100, Int("showScreen"));

            // Losing the pad mid-play brings up the pause screen with no press; the pad is
            // reattached before play resumes.
            f.DetachPad();
            f.Frames(2);
            Assert.Equal(500, Int("showScreen"));
            f.AttachPad();
            f.Press(Start);
            Assert.Equal(100, Int("showScreen"));
        }

        [Fact]
        public void SaveWritesTheStageAndNoWritesNothing()
        {
            StartStage(12);
            f.Press(Start);
            f.Press(Down);
            f.Press(A);
            Assert.Equal(510, Int("showScreen"));
            // Right moves the save prompt from 510 to 511, whose A cancels without writing any
            // file.
            f.Button(Right, true);
            f.Frames(2);
            f.Button(Right, false);
            Assert.Equal(511, Int("showScreen"));
            f.Press(A);
            Assert.Equal(500, Int("showScreen"));
            Assert.False(File.Exists(saveFile));

            f.Press(Down);
            f.Press(A);
            Assert.Equal(510, Int("showScreen"));
            // A on 510 writes the save; the file holds the current stage, 12, as its high score.
            f.Press(A);
            Assert.Equal(515, Int("showScreen"));
            Assert.Contains("<savedHighScore>12</savedHighScore>", File.ReadAllText(saveFile));
            f.Press(Start);
            Assert.Equal(500, Int("showScreen"));

            // a save that cannot be written: a folder stands where the file goes
            File.Delete(saveFile);
            Directory.CreateDirectory(saveFile);
            f.Press(Down);
            f.Press(A);
            f.Press(A);
            // The failed write shows screen 520, and Start returns to the pause screen.
            Assert.Equal(520, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(500, Int("showScreen"));
        }

        [Fact]
        public void LoadResumesTheSavedWorldOrSaysWhyNot()
        {
            // no save
            OnMainMenu(10);
            // With trial off the main menu starts at 10; Down reaches the load entry, and 41 means
            // no save exists.
            f.Press(Down);
            f.Press(A);
            Assert.Equal(41, Int("showScreen"));
            Assert.Equal("Load Fail 1", f.Read(() => f.Get<Texture2D>("loadFailScreen1").Name));
            f.Press(Start);
            Assert.Equal(10, Int("showScreen"));

            // an unreadable save
            Directory.CreateDirectory(container);
            // Text that is not XML cannot be read as a save, which shows as 42.
            File.WriteAllText(saveFile, "not a save");
            f.Press(Down);
            f.Press(A);
            Assert.Equal(42, Int("showScreen"));
            Assert.Equal("Load Fail 2", f.Read(() => f.Get<Texture2D>("loadFailScreen2").Name));
            f.Press(Start);
            Assert.Equal(10, Int("showScreen"));

            // a save of stage 31 resumes at 27, the first stage of world 4
            File.WriteAllText(saveFile, "<?xml version=\"1.0\"?><SaveGameData><savedHighScore>31</savedHighScore></SaveGameData>");
            f.Press(Down);
            f.Press(A);
            // Screen 40 reports the load; Start then puts the game into play at the resumed stage
            // with its world's theme.
            Assert.Equal(40, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(100, Int("showScreen"));
            Assert.Equal(27, Int("currentStage"));
            Assert.Equal(27, Int("checkpointStage"));
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("level4Theme")));
        }

        [Fact]
        public void QuitToTheTitleAsksFirst()
        {
            StartStage(4);
            f.Press(Start);
            f.Press(Up);
            Assert.Equal(502, Int("showScreen"));
            f.Press(A);
            Assert.Equal(550, Int("showScreen"));
            // Right then A takes the No answer at 551 back to the pause screen.
            f.Button(Right, true);
            f.Frames(2);
            f.Button(Right, false);
            Assert.Equal(551, Int("showScreen"));
            f.Press(A);
            Assert.Equal(500, Int("showScreen"));

            f.Press(Up);
            f.Press(A);
            Assert.Equal(550, Int("showScreen"));
            // Yes quits: the menu returns at 10 with the stage reset to 1 and the main theme
            // playing.
            f.Press(A);
            Assert.Equal(10, Int("showScreen"));
            Assert.Equal(1, Int("currentStage"));
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("mainTheme")));
        }
    }
}
