/*
 * These tests play single stages of worlds 2 to 5 and check their special objects and bosses
 * through the game's per-cell arrays, such as levelObjects, objectX, objectY, objectMove and
 * monsterHP, which they read and write by name. Each test builds a state directly, by writing
 * cells or fields inside f.Do, then steps frames with Frames or Until and asserts on cell values.
 * Strike is the shared way to hit an object with the sword. Several tests write gameFlags, trial
 * mode or a monster's HP before acting so that the timing does not depend on the stage's own
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ValisGF.Tests.GameFixture;

namespace ValisGF.Tests
{
    /// <summary>Worlds 2 to 5: the stages' special objects and bosses.</summary>
    [Collection("game")]
    public class WorldTests : PlayTestBase
    {
        public WorldTests(GameFixture fixture) : base(fixture) { }

        /// <summary>Puts the object in cell i where the player's sword, facing right, hits it, and swings.</summary>
        void Strike(int i)
        {
            // The offsets dx 110 and dy 30 place the target where a swing reaches only when the
            // player faces right, so playerFacing is forced to 1. Waiting for ground contact first
            // and clearing swordSwing give the X press a fixed starting state.
            f.Until(() => f.Get<bool>("groundContact"));
            f.Do(() => { f.Set("hasSword", true); f.Set("playerFacing", 1); f.Set("swordSwing", 0); });
            OntoPlayer(i, dx: 110, dy: 30);
            f.Press(X);
        }

        [Fact]
        public void TheFullVersionEntersWorldTwoWithItsTheme()
        {
            // With trial mode left on, the same exit leads to the upsell screen that TrialTests
            // checks, so trial mode must be off here.
            f.Do(() => Guide.IsTrialMode = false);
            StartStage(9);
            f.Do(() => { f.Cells("levelObjects")[591] = 3; f.Cells("monsterHP")[591] = 99; });
            OntoPlayer(591);
            f.Frames(2);
            Assert.Equal(10, Int("currentStage"));
            Assert.Equal(100, Int("showScreen"));
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("level2Theme")));
        }

        [Fact]
        public void ATurretShotFliesDiesAndComesBackAfterItsFuse()
        {
            // stage 10: the turret in cell 305, its shot in 295, a wall in column 15
            StartStage(10);
            // The turret area is scrolled into view before the test waits on its shot.
            ScrollTo(800, 560);
            int owner = Cell("objectX", 305);
            f.Until(() => f.Cells("objectX")[295] < owner);
            int x0 = Cell("objectX", 295);
            // The two reads are expected to differ by 8, the shot's leftward step.
            Assert.Equal(x0 - 8, Cell("objectX", 295));
            int wall = Cell("objectX", 155);
            int diedAt = 0;
            // diedAt is updated on every frame, so it holds the shot's last x before it dies or
            // before objectMove turns positive. If the wall were at 930, that x would have to fall
            // between 930 and 1000.
            f.Until(() => { diedAt = f.Cells("objectX")[295]; return f.Cells("monsterHP")[295] < 1 || f.Cells("objectMove")[295] > 0; });
            Assert.InRange(diedAt, wall, wall + 70);
            // frame by frame after that: back at its owner, held there until the 30-frame fuse (set on
            // the frame it comes back) runs out, then off
            var xs = new List<int>();
            // During the 30 frames after it comes back, the shot's HP must stay 98. The first 29 x
            // values must equal owner and the 30th must be owner - 8, so the fuse releases the
            // shot on exactly the 30th frame.
            f.Until(() =>
            {
                Assert.Equal(98, f.Cells("monsterHP")[295]);
                xs.Add(f.Cells("objectX")[295]);
                return xs.Count == 30;
            });
            Assert.All(xs.Take(29), x => Assert.Equal(owner, x));
            Assert.Equal(owner - 8, xs[29]);

            // with the wall gone it flies off the screen and dies there
            f.Do(() => { for (int r = 0; r < 6; r++) f.Cells("levelObjects")[150 + r] = 0; });
            int lowest = owner;
            f.Until(() =>
            {
                lowest = Math.Min(lowest, f.Cells("objectX")[295]);
                return f.Cells("objectMove")[295] > 0;
            });
            // The lowest x must lie between -18 and -10, just past the left edge of the screen,
            // which shows the shot flew off screen before it died and went back to its owner.
            Assert.InRange(lowest, -18, -10);
            Assert.Equal(owner, Cell("objectX", 295));

            // killing the turret ends its shot for good
            f.Do(() => f.Cells("monsterHP")[305] = 1);
            Strike(305);
            Assert.Equal(71, Cell("levelObjects", 305));
            f.Until(() => f.Cells("monsterHP")[295] < 1);
            f.Frames(60);
            Assert.Equal(0, Cell("levelObjects", 305));
            Assert.Equal(0, Cell("monsterHP", 295));
        }

        [Fact]
        public void StageNineteenRainAndBoss()
        {
            StartStage(19);
            // the rain (88-92 in cells 50-54) rearms together at the top once 88 has died
            f.Until(() => f.Cells("monsterHP")[50] < 1);
            // One more frame after 88 dies gives the rain time to rearm before the five cells are
            // checked.
            f.Frames(1);
            int x = Cell("objectX", 50);
            Assert.All(Enumerable.Range(50, 5), i =>
            {
                Assert.Equal(98, Cell("monsterHP", i));
                Assert.Equal(50, Cell("objectY", i));
                Assert.Equal(x, Cell("objectX", i));
            });
            // x must be 427 plus a whole number of 62-pixel steps. Adding 62 * 11 keeps the
            // dividend non-negative for any x down to -255, because C# % keeps the sign of the
            // dividend. For example, x = 303 gives 303 - 427 + 682 = 558 = 9 * 62.
            Assert.Equal(0, (x - 427 + 62 * 11) % 62);

            // the boss (head in cell 86) dies to the sword; its cells turn into exits
            f.Do(() => f.Cells("monsterHP")[86] = 1);
            Strike(86);
            // Just after the killing strike, the head reads 254 and cell 170 reads 1. The six body
            // cells become 3 only after the 25-frame wait, and cells 170 to 182 are cleared at the
            // same time.
            Assert.Equal(254, Cell("levelObjects", 86));
            Assert.Equal(1, Cell("levelObjects", 170));
            f.Frames(25);
            int[] body = { 86, 96, 87, 97, 88, 98 };
            Assert.All(body, i => Assert.Equal(3, Cell("levelObjects", i)));
            Assert.All(new[] { 170, 171, 172, 180, 181, 182 }, i => Assert.Equal(0, Cell("levelObjects", i)));
            f.Do(() => f.Set("playerHitFlash", 0));
            // Holding Right then has to carry the player into the new exit cells until the stage
            // becomes 20.
            HoldUntil(Right, () => f.Get<int>("currentStage") == 20);
        }

        [Fact]
        public void ClimbingScrollsWithThePlayerUpToTheExit()
        {
            // stage 20 climbs by the ledges over the spawn to the exit in cell 21
            StartStage(20);
            f.Frames(10);
            int scroll = Int("screenScroll");
            Assert.Equal(1230, scroll);
            // The loop stops as soon as the stage changes, and each wait also ends on a stage
            // change, so it never waits for a landing that won't come. By the third jump,
            // screenScroll must be below its starting value of 1230, meaning the view has followed
            // the player upward.
            for (int jump = 0; jump < 9 && Int("currentStage") == 20; jump++)
            {
                f.Press(A);
                f.Until(() => f.Get<bool>("groundContact") || f.Get<int>("currentStage") != 20);
                if (jump == 2) Assert.True(Int("screenScroll") < scroll);
            }
            Assert.Equal(21, Int("currentStage"));
        }

        [Fact]
        public void TheRamFliesWhenThePlayerIsLevelAndItsPartSetsItOff()
        {
            // stage 21: the ram's head in cell 412, parts 413, 432, 433, a wall in column 17
            StartStage(21);
            f.Frames(2);
            Assert.Equal(0, Cell("objectMove", 412));
            int x0 = Cell("objectX", 412);
            // Putting the player at the head's height sets the ram off. After two frames
            // objectMove is -1, and x is still expected to grow.
            f.Do(() => { f.Set("playerY", f.Cells("objectY")[412]); f.Set("playerX", 100); });
            f.Frames(2);
            Assert.Equal(-1, Cell("objectMove", 412));
            Assert.True(Cell("objectX", 412) > x0);
            f.Until(() => f.Cells("levelObjects")[412] != 110);
            Assert.Equal(111, Cell("levelObjects", 412));
            Assert.Equal(113, Cell("levelObjects", 413));
            // The ram stops within 12 pixels of the point 124 left of cell 417, the wall in column
            // 17. After 30 more frames its head is gone.
            Assert.InRange(Cell("objectX", 412), Cell("objectX", 417) - 124 - 12, Cell("objectX", 417) - 124);
            f.Frames(30);
            Assert.Equal(0, Cell("levelObjects", 412));

            StartStage(21);
            f.Frames(2);
            // In a fresh stage, touching part 413 alone is enough to set the ram off, and part 433
            // turns to 117.
            OntoPlayer(413);
            f.Frames(2);
            Assert.Equal(111, Cell("levelObjects", 412));
            Assert.Equal(117, Cell("levelObjects", 433));
        }

        [Fact]
        public void TheSentryIsKnockedOutAndComesBack()
        {
            // stage 20: the sentry in cell 566
            StartStage(20);
            Strike(566);
            Assert.Equal(100, Cell("levelObjects", 566));
            // After the strike, the sentry stays at 100 for a while, then returns as 99 with 1 HP.
            f.Until(() => f.Cells("levelObjects")[566] != 100);
            Assert.Equal(99, Cell("levelObjects", 566));
            Assert.Equal(1, Cell("monsterHP", 566));
        }

        [Fact]
        public void StageTwentySixBossShootsAndItsDeathOpensTheWay()
        {
            f.Do(() => f.Cells("gameFlags")[1] = 0); // as on a new game: only the stage-34 boss also counts on it
            StartStage(26);
            // The flags are cleared again after StartStage. HP 7 gives a known value to check
            // against the copy stored in gameFlags[2].
            f.Do(() => { f.Cells("gameFlags")[1] = 0; f.Cells("gameFlags")[0] = 0; f.Cells("monsterHP")[428] = 7; });
            f.Frames(169);
            Assert.Equal(123, Cell("levelObjects", 428));
            f.Frames(1);
            Assert.Equal(new[] { 135, 136, 137, 138, 139, 140 }, f.Read(() => new[] { 428, 429, 448, 449, 468, 469 }.Select(i => f.Cells("levelObjects")[i]).ToArray()));
            Assert.Equal(7, Cell("gameFlags", 2));
            // While in its shooting pose the boss's HP reads 99, so the strike right after it
            // leaves the HP unchanged.
            Assert.Equal(99, Cell("monsterHP", 428));
            Strike(428);
            Assert.Equal(99, Cell("monsterHP", 428));
            f.Until(() => f.Cells("levelObjects")[594] == 141);
            Assert.All(Enumerable.Range(594, 6), i => Assert.Equal(141, Cell("levelObjects", i)));
            f.Until(() => f.Cells("levelObjects")[428] == 123);
            // Back in pose 123, the HP is restored to 7, the value kept in gameFlags[2].
            Assert.Equal(7, Cell("monsterHP", 428));
            Assert.Equal(133, Cell("levelObjects", 469));

            int[] plug = { 94, 95, 114, 115, 134, 135, 154, 155 };
            Assert.All(plug, i => Assert.Equal(1, Cell("levelObjects", i)));
            // With HP 1, one strike kills the boss. The eight plug cells stay at 1 until the head
            // cell is cleared, and then all of them become 0.
            f.Do(() => f.Cells("monsterHP")[428] = 1);
            Strike(428);
            Assert.Equal(124, Cell("levelObjects", 428));
            f.Until(() => f.Cells("levelObjects")[428] == 0);
            Assert.All(plug, i => Assert.Equal(0, Cell("levelObjects", i)));
        }

        [Fact]
        public void TheLiftBlockCarriesThePlayer()
        {
            // stage 27: a lift block in the floor at cell 109
            StartStage(27);
            int liftX = Cell("objectX", 109);
            // Placed 62 pixels left of the lift, the player is expected to be standing after three
            // frames, on the lift block itself or next to it.
            f.Do(() => f.Set("playerX", liftX - 62));
            f.Frames(3);
            Assert.True(Bool("groundContact"));
            f.Press(RB);
            MoveCursorTo(Cell("objectX", 109), Cell("objectY", 109));
            f.Press(A);
            // After RB and A, cursorBlock names the picked-up block, 109.
            Assert.Equal(109, Int("cursorBlock"));
            MoveCursorTo(Int("cursorX"), 400);
            f.Frames(3);
            Assert.Equal(Int("cursorY"), Cell("objectY", 109));
            // After the cursor drags the block to y 400, the block follows cursorY, and playerY
            // stays 186 above it, so the player rides it.
            Assert.Equal(Cell("objectY", 109) - 186, Int("playerY"));
        }

        [Fact]
        public void TheShellOpensAndCloses()
        {
            // stage 29: the shell's head in cell 206, brought into view; it opens when the timer ends
            StartStage(29);
            ScrollTo(600, 560);
            f.Until(() => f.Cells("levelObjects")[206] == 150);
            // Setting gameFlags[0] to 1 makes the timer end on the next frame, which opens the
            // shell into 156 with 3 HP.
            f.Do(() => f.Cells("gameFlags")[0] = 1);
            f.Frames(1);
            Assert.Equal(156, Cell("levelObjects", 206));
            Assert.Equal(3, Cell("monsterHP", 206));
            Assert.Equal(new[] { 158, 160, 162, 164, 166 }, f.Read(() => new[] { 216, 207, 217, 208, 218 }.Select(i => f.Cells("levelObjects")[i]).ToArray()));
            Strike(206);
            // A strike must take 1 or 2 HP. Then the shell closes again as 150 with 99 HP.
            Assert.InRange(Cell("monsterHP", 206), 1, 2);
            f.Until(() => f.Cells("levelObjects")[206] != 156);
            Assert.Equal(150, Cell("levelObjects", 206));
            Assert.Equal(99, Cell("monsterHP", 206));
            Assert.Equal(151, Cell("levelObjects", 216));
            Assert.Equal(155, Cell("levelObjects", 218));
        }

        [Fact]
        public void StageThirtyFourBossSwitchAndExits()
        {
            // the switch in cell 58 removes the block at 24
            StartStage(34);
            Assert.Equal(1, Cell("levelObjects", 24));
            HoldUntil(Right, () => f.Cells("levelObjects")[24] == 0);

            // the boss (head in cell 216) changes pose and attacks from 238-268
            StartStage(34);
            // These flag values let the boss's pose change and, after gameFlags[1] is set to 179,
            // its attack follow without a long wait. The attack shows up as one of two cell pairs
            // at 238 and 248.
            f.Do(() => { f.Cells("gameFlags")[0] = 181; f.Cells("gameFlags")[1] = 0; });
            f.Until(() => f.Cells("levelObjects")[216] != 196);
            Assert.Equal(new[] { 208, 210, 212, 214, 216, 218 }, f.Read(() => new[] { 216, 226, 217, 227, 218, 228 }.Select(i => f.Cells("levelObjects")[i]).ToArray()));
            f.Do(() => f.Cells("gameFlags")[1] = 179);
            f.Frames(1);
            int[] attack = { Cell("levelObjects", 238), Cell("levelObjects", 248) };
            Assert.True(attack.SequenceEqual(new[] { 224, 225 }) || attack.SequenceEqual(new[] { 226, 227 }));

            // its death opens the exits at 492 and 502 and clears the attack
            f.Do(() => f.Cells("monsterHP")[216] = 1);
            Strike(216);
            Assert.Equal(209, Cell("levelObjects", 216));
            Assert.All(new[] { 493, 503, 238, 248, 258, 268 }, i => Assert.Equal(0, Cell("levelObjects", i)));
            // Trial mode is turned off so that the jump into the exit moves on to stage 35 and
            // starts level5Theme.
            f.Do(() => Guide.IsTrialMode = false);
            ScrollTo(2550, 560);
            f.Frames(25);
            f.Press(A);
            f.Until(() => f.Get<int>("currentStage") == 35 || f.Get<bool>("groundContact"));
            Assert.Equal(35, Int("currentStage"));
            Assert.True(f.Read(() => MediaPlayer.Queue.ActiveSong == f.Get<Song>("level5Theme")));
        }

        [Fact]
        public void TheGuardsDeathRemovesTheBarriers()
        {
            // stage 36: the guard in cell 207, barriers in columns 22-28
            StartStage(36);
            // Take(800) limits the count to the first 800 cells. Nine barrier cells (234) must be
            // there before the guard dies and none after.
            Assert.Equal(9, f.Read(() => f.Cells("levelObjects").Take(800).Count(v => v == 234)));
            f.Do(() => f.Cells("monsterHP")[207] = 1);
            Strike(207);
            Assert.Equal(231, Cell("levelObjects", 207));
            Assert.Equal(0, f.Read(() => f.Cells("levelObjects").Take(800).Count(v => v == 234)));
        }

        [Fact]
        public void StageFortySevenShowsItsCardAndADeathThereGoesBackTo46()
        {
            StartStage(46);
            OntoPlayer(198);
            f.Frames(1);
            Assert.Equal(47, Int("currentStage"));
            Assert.Equal(200, Int("showScreen"));
            f.Press(A);
            Assert.Equal(100, Int("showScreen"));
            // off the end of the player's floor into the pit
            HoldUntil(Right, () => f.Get<bool>("playerDead"), 400);
            f.Press(Start);
            Assert.Equal(46, Int("currentStage"));
            Assert.Equal(46, Int("checkpointStage"));
            Assert.False(Bool("playerDead"));
        }

        [Fact]
        public void TheFinalFightAndTheEnding()
        {
            StartStage(47);
            f.Do(() => f.Set("endGameTimerBuffer", 120)); // as a new game from the menu sets it
            f.Until(() => f.Get<bool>("groundContact"));
            // a block dropped in the attacker's path (the attacker is in cell 146, the boss's head in 175)
            f.Press(RB);
            MoveCursorTo(Cell("objectX", 11), Cell("objectY", 11));
            f.Press(A);
            MoveCursorTo(248, 396);
            f.Press(A);
            // A cursorBlock of -1 means the block at cell 11 has been dropped at (248, 396) and is
            // no longer held.
            Assert.Equal(-1, Int("cursorBlock"));
            // launch puts the attacker in cell 146 into one fixed moving state at x 600 and clears
            // gameFlags[0], so that each call repeats the same run at the boss.
            Action launch = () => f.Do(() =>
            {
                f.Cells("objectX")[146] = 600;
                f.Cells("objectY")[146] = 391;
                f.Cells("objectMove")[146] = 121;
                f.Cells("objectDir")[146] = 1;
                f.Cells("levelObjects")[146] = 228;
                f.Cells("monsterHP")[146] = 98;
                f.Cells("gameFlags")[0] = 0;
            });
            launch();
            f.Until(() => f.Cells("monsterHP")[175] < 5);
            // One hit takes the boss from 5 to exactly 4. All six of its cells must share a flash
            // value between 30 and 35.
            Assert.Equal(4, Cell("monsterHP", 175));
            int[] flash = f.Read(() => new[] { 175, 176, 177, 185, 186, 187 }.Select(i => f.Cells("objectHitFlash")[i]).ToArray());
            Assert.InRange(flash[0], 30, 35);
            Assert.All(flash, v => Assert.Equal(flash[0], v));

            // With HP 1 and the flash cleared, the next launch is expected to kill the boss, which
            // reads 241.
            f.Do(() => { f.Cells("monsterHP")[175] = 1; f.Cells("objectHitFlash")[175] = 0; });
            launch();
            f.Until(() => f.Cells("levelObjects")[175] == 241);
            f.Frames(70);
            Assert.Equal(100, Int("showScreen"));
            f.Until(() => f.Get<int>("showScreen") == 90);
            Assert.Equal(MediaState.Stopped, f.Read(() => MediaPlayer.State));
            f.Press(A);
            // On screen 90, an A pressed right away does nothing. After 120 frames, presses of A
            // lead on to 91 and 95, and Start returns to 15.
            Assert.Equal(90, Int("showScreen"));
            f.Frames(120);
            f.Press(A);
            Assert.Equal(91, Int("showScreen"));
            f.Press(A);
            Assert.Equal(95, Int("showScreen"));
            f.Press(Start);
            Assert.Equal(15, Int("showScreen"));
        }
    }
}
