using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ValisGF.Tests.GameFixture;

namespace ValisGF.Tests
{
    /// <summary>Puts the shared game into play on a stage and moves things about in it.</summary>
    public abstract class PlayTestBase
    {
        protected readonly GameFixture f;

        protected PlayTestBase(GameFixture fixture)
        {
            f = fixture;
            f.Do(() => Guide.IsTrialMode = true);
        }

        protected int Int(string name) { return f.Read(() => f.Get<int>(name)); }
        protected bool Bool(string name) { return f.Read(() => f.Get<bool>(name)); }
        protected int Cell(string name, int i) { return f.Read(() => f.Cells(name)[i]); }

        /// <summary>Puts the game on a main-menu entry, controlled by the test pad.</summary>
        protected void OnMainMenu(int screen)
        {
            f.Do(() => { f.Set("showScreen", screen); f.Set("aktiv", PlayerIndex.One); });
            f.Frames(2);
        }

        /// <summary>Starts a stage as a restart from its checkpoint does, and lets the player land.</summary>
        protected void StartStage(int stage, int deaths = 0)
        {
            f.Do(() =>
            {
                f.Set("aktiv", PlayerIndex.One);
                f.Set("currentStage", stage);
                f.Set("checkpointStage", stage);
                f.Set("playerDeathCount", deaths);
                f.Set("gameStart", true);
                f.Set("showScreen", 100);
                f.Set("endGameTimer", 0);
            });
            f.Frames(2);
            f.Until(() => f.Get<bool>("groundContact"));
        }

        /// <summary>Scrolls a horizontal stage the way the game does, moving every object, and
        /// puts the player at playerX on screen.</summary>
        protected void ScrollTo(int scroll, int playerX)
        {
            f.Do(() =>
            {
                f.Set("playerX", playerX);
                int move = scroll - f.Get<int>("screenScroll");
                int[] x = f.Cells("objectX");
                for (int i = 0; i < f.Get<int>("stageSize"); i++) x[i] -= move;
                f.Set("screenScroll", scroll);
            });
        }

        /// <summary>Moves the object in cell i so that it overlaps the player.</summary>
        protected void OntoPlayer(int i, int dx = 40, int dy = 62)
        {
            f.Do(() =>
            {
                f.Cells("objectX")[i] = f.Get<int>("playerX") + dx;
                f.Cells("objectY")[i] = f.Get<int>("playerY") + dy;
            });
        }

        /// <summary>Holds a button until the condition holds (checked after each frame).</summary>
        protected void HoldUntil(int button, Func<bool> done, int maxFrames = 600)
        {
            if (f.Read(done)) return;
            f.Button(button, true);
            int n = 0;
            f.Until(() =>
            {
                if (!done() && ++n <= maxFrames) return false;
                f.SetButtonNow(button, false);
                return true;
            });
            f.Frames(2);
            Assert.True(f.Read(done), "the condition was not reached: cursor " + Int("cursorX") + "," + Int("cursorY") + " screen " + Int("showScreen") + " active " + Bool("cursorActive")
                + " player " + Int("playerX") + "," + Int("playerY") + " hp " + Int("playerHP") + " dead " + Bool("playerDead") + " flash " + Int("playerHitFlash") + " stage " + Int("currentStage"));
        }

        /// <summary>Draws a frame into a render target, with the named textures swapped for solid ones
        /// of the given colours and widths, and counts the pixels of one colour. Call it inside a step.</summary>
        protected int DrawnPixels(Color counted, params (string name, Color colour, int width)[] layers)
        {
            GraphicsDevice device = f.Game.GraphicsDevice;
            Texture2D[] saved = layers.Select(l => f.Get<Texture2D>(l.name)).ToArray();
            foreach (var l in layers)
            {
                var texture = new Texture2D(device, l.width, 720);
                texture.SetData(Enumerable.Repeat(l.colour, l.width * 720).ToArray());
                f.Set(l.name, texture);
            }
            var target = new RenderTarget2D(device, 1280, 720);
            device.SetRenderTarget(target);
            typeof(Game1).GetMethod("Draw", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f.Game, new object[] { new GameTime() });
            device.SetRenderTarget(null);
            var pixels = new Color[1280 * 720];
            target.GetData(pixels);
            for (int i = 0; i < layers.Length; i++) f.Set(layers[i].name, saved[i]);
            return pixels.Count(p => p == counted);
        }

        protected void MoveCursorTo(int x, int y)
        {
            HoldUntil(f.Read(() => f.Get<int>("cursorX")) < x ? Right : Left, () => Math.Abs(f.Get<int>("cursorX") - x) <= 4);
            HoldUntil(f.Read(() => f.Get<int>("cursorY")) < y ? Down : Up, () => Math.Abs(f.Get<int>("cursorY") - y) <= 4);
        }
    }

    [Collection("game")]
    public class PlayTests : PlayTestBase
    {
        public PlayTests(GameFixture fixture) : base(fixture) { }

        [Fact]
        public void ANewGameShowsTheStoryThenTheCardThenStageOne()
        {
            f.Do(() => { f.Set("showScreen", 15); f.Set("aktiv", PlayerIndex.One); f.Set("currentStage", 5); });
            f.Frames(2);
            f.Press(A);
            Assert.Equal(80, Int("showScreen"));
            f.Press(A);
            Assert.Equal(81, Int("showScreen"));
            f.Press(A);
            Assert.Equal(110, Int("showScreen"));
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("level1Theme")));
            f.Press(A);
            Assert.Equal(100, Int("showScreen"));
            Assert.Equal(1, Int("currentStage"));
            Assert.Equal(800, Int("stageSize"));
            Assert.Equal(5, Int("playerHP"));
        }

        [Fact]
        public void ThePlayerWalksJumpsOntoALedgeAndStaysThereAndAnExitStartsTheNextStage()
        {
            StartStage(1);
            f.Frames(10);
            Assert.Equal(422, Int("playerY"));
            // the ledge of stage 1 spans columns 10-13 on row 6
            HoldUntil(Right, () => f.Get<int>("playerX") + f.Get<int>("screenScroll") >= 11 * 62 + 55);
            Assert.True(Bool("groundContact"));
            Assert.Equal(422, Int("playerY"));
            f.Press(A);
            f.Frames(60);
            Assert.Equal(422 - 186, Int("playerY"));
            Assert.True(Bool("groundContact"));
            f.Frames(30);
            Assert.Equal(422 - 186, Int("playerY"));

            // the exit of stage 1 is in its last column
            StartStage(1, deaths: 2);
            ScrollTo(3790, 1000);
            // the tower, nearer than the sky, is drawn over it
            Assert.True(f.Read(() => DrawnPixels(Color.Red, ("towerFar", Color.Red, 64), ("gameBG01", Color.Blue, 2048))) > 0);
            HoldUntil(Right, () => f.Get<int>("currentStage") == 2);
            f.Frames(1);
            Assert.Equal(1000, Int("stageSize"));
            Assert.Equal(0, Int("playerDeathCount"));
            Assert.Equal(0, Int("screenScroll"));
            Assert.InRange(Int("playerX"), 55, 60);
            Assert.Equal(422, Int("playerY"));
            Assert.False(Bool("levelStart"));
        }

        [Fact]
        public void DamageDeathAndRestart()
        {
            StartStage(1);
            f.Frames(5);
            // a walker of stage 1 sits in cell 248
            OntoPlayer(248);
            f.Frames(1);
            Assert.Equal(4, Int("playerHP"));
            Assert.InRange(Int("playerHitFlash"), 30, 35);
            Assert.False(Bool("playerDead"));

            // the flash protects for a while, then the last HP goes
            f.Do(() => f.Set("playerHP", 1));
            OntoPlayer(248);
            f.Frames(1);
            Assert.Equal(1, Int("playerHP"));
            f.Frames(40);
            OntoPlayer(248);
            f.Frames(1);
            Assert.True(Bool("playerDead"));
            Assert.InRange(Int("playerHP"), -10, 0);

            // Start restarts the stage from its checkpoint and counts the death
            f.Press(Start);
            Assert.False(Bool("playerDead"));
            Assert.Equal(1, Int("playerDeathCount"));
            Assert.Equal(1, Int("currentStage"));
            Assert.Equal(5, Int("playerHP"));
            Assert.Equal(5, Cell("levelObjects", 248));

            // falling through a hole in the floor kills
            f.Do(() => { for (int c = 0; c < 6; c++) f.Cells("levelObjects")[c * 10 + 9] = 0; });
            f.Until(() => f.Get<bool>("playerDead") || f.Get<int>("playerY") > 900);
            Assert.True(Bool("playerDead"));
            Assert.InRange(Int("playerY"), 821, 840);

            // on stage 8 the fourth death brings the helper ledges
            StartStage(8, deaths: 3);
            int[] helpers = { 87, 115, 857, 885 };
            Assert.All(helpers, i => Assert.NotEqual(267, Cell("levelObjects", i)));
            f.Do(() => f.Set("playerDead", true));
            f.Press(Start);
            Assert.Equal(4, Int("playerDeathCount"));
            Assert.All(helpers, i => Assert.Equal(267, Cell("levelObjects", i)));
        }

        [Fact]
        public void AHeartRestoresTwoHPUpToFiveAndIsGone()
        {
            StartStage(1);
            f.Frames(3);
            // the heart of stage 1 is in cell 123
            f.Do(() => f.Set("playerHP", 2));
            OntoPlayer(123);
            f.Frames(1);
            Assert.Equal(4, Int("playerHP"));
            Assert.Equal(0, Cell("levelObjects", 123));

            f.Do(() => { f.Cells("levelObjects")[123] = 13; f.Cells("monsterHP")[123] = 99; });
            OntoPlayer(123);
            f.Frames(1);
            Assert.Equal(5, Int("playerHP"));
            Assert.Equal(0, Cell("levelObjects", 123));
        }

        [Fact]
        public void TheSword()
        {
            StartStage(3);
            f.Frames(3);
            Assert.False(Bool("hasSword"));
            OntoPlayer(75);
            f.Frames(1);
            Assert.True(Bool("hasSword"));
            Assert.Equal(111, Int("showScreen"));
            Assert.All(new[] { 55, 75, 95 }, i => Assert.Equal(0, Cell("levelObjects", i)));
            f.Press(A);
            Assert.Equal(100, Int("showScreen"));

            // stage 4: an armoured walker (cell 258) keeps its HP
            StartStage(4);
            f.Frames(3);
            OntoPlayer(258, dx: 132, dy: 62);
            f.Press(X);
            Assert.Equal(90, Cell("monsterHP", 258));
            Assert.Equal(9, Cell("levelObjects", 258));

            // stage 1: a walker (cell 248) loses 1 HP to a quick swing and dies to the next
            StartStage(1);
            f.Do(() => { f.Set("hasSword", true); f.Set("swordStrength", 0); });
            OntoPlayer(248, dx: 132, dy: 62);
            f.Press(X);
            Assert.Equal(1, Cell("monsterHP", 248));
            Assert.Equal(5, Cell("levelObjects", 248));
            f.Frames(40);
            OntoPlayer(248, dx: 132, dy: 62);
            f.Press(X);
            Assert.Equal(6, Cell("levelObjects", 248));
            f.Frames(25);
            Assert.Equal(0, Cell("levelObjects", 248));

            // a swing after 59 idle frames takes 2 HP: the other walker (cell 488) dies at once
            f.Frames(60);
            OntoPlayer(488, dx: 132, dy: 62);
            f.Press(X);
            Assert.Equal(6, Cell("levelObjects", 488));
        }

        [Fact]
        public void ThePsychicPower()
        {
            StartStage(5);
            f.Frames(3);
            Assert.False(Bool("hasPower"));
            // the power lies four columns on, in cell 48
            HoldUntil(Right, () => f.Get<int>("showScreen") == 112);
            Assert.True(Bool("hasPower"));
            Assert.Equal(0, Cell("levelObjects", 48));
            f.Press(A);
            Assert.Equal(113, Int("showScreen"));
            f.Press(A);
            Assert.Equal(100, Int("showScreen"));

            f.Press(RB);
            Assert.True(Bool("cursorActive"));
            Assert.Equal(600, Int("cursorX"));
            Assert.Equal(300, Int("cursorY"));

            // grab the movable block in cell 144 (column 14, row 4)
            int bx = Cell("objectX", 144), by = Cell("objectY", 144);
            MoveCursorTo(bx, by);
            f.Press(A);
            Assert.Equal(144, Int("cursorBlock"));
            MoveCursorTo(bx - 100, by - 100);
            Assert.Equal(Int("cursorX"), Cell("objectX", 144));
            Assert.Equal(Int("cursorY"), Cell("objectY", 144));

            // it cannot be dropped on the player, nor on the other block (cell 154)
            MoveCursorTo(Int("playerX") + 40, Int("playerY") + 60);
            f.Press(A);
            Assert.Equal(144, Int("cursorBlock"));
            MoveCursorTo(Cell("objectX", 154), Cell("objectY", 154));
            f.Press(A);
            Assert.Equal(144, Int("cursorBlock"));

            // a clear spot takes it
            MoveCursorTo(bx, 100);
            f.Press(A);
            Assert.Equal(-1, Int("cursorBlock"));
            Assert.True(Bool("cursorActive"));

            // RB closes the cursor only while a block is held
            f.Press(RB);
            Assert.True(Bool("cursorActive"));
            f.Press(A);
            Assert.Equal(144, Int("cursorBlock"));
            f.Press(RB);
            Assert.False(Bool("cursorActive"));

            // after a grab the player can jump again
            f.Frames(5);
            f.Press(A);
            Assert.True(Int("playerY") < 422);
        }

        [Fact]
        public void StageNineSwitchBossAndExit()
        {
            StartStage(9);
            ScrollTo(2550, 560);
            Assert.Equal(0, Cell("monsterHP", 551));
            HoldUntil(Right, () => f.Get<int>("showScreen") == 114);
            Assert.All(Enumerable.Range(510, 10), i => Assert.Equal(0, Cell("levelObjects", i)));
            Assert.Equal(20, Cell("monsterHP", 551));
            f.Press(A);
            Assert.Equal(100, Int("showScreen"));

            // the player waits at the shield block for the boss to come low, and strikes
            f.Do(() => { f.Set("hasSword", true); f.Set("playerX", 759); f.Cells("monsterHP")[551] = 1; });
            f.Until(() => f.Cells("objectY")[551] > 300);
            f.Press(X);
            Assert.Equal(43, Cell("levelObjects", 551));
            Assert.All(new[] { 541, 542, 543 }, i => Assert.Equal(0, Cell("levelObjects", i)));
            Assert.Equal(3, Cell("levelObjects", 591));

            // from the ledge under it a jump reaches the exit; the trial stops there
            f.Do(() => { f.Set("playerX", 1100); f.Set("playerY", 236); f.Set("playerHitFlash", 0); });
            f.Frames(25); // the swing ends first
            f.Press(A);
            f.Frames(20);
            Assert.Equal(10, Int("currentStage"));
            Assert.Equal(60, Int("showScreen"));
        }
    }
}
