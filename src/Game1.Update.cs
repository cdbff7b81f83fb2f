/*
 * Runs one frame of the game. It first applies a pending new run (gameStart), then a pending stage
 * load (levelStart). Next it steps a menu state machine keyed by showScreen, and while showScreen
 * is 100 it runs the play simulation. The simulation reads the pad picked on the title screen
 * (aktiv) and moves the player against a grid of 62-pixel cells. It then advances each cell's
 * object by its move type, resolves sword hits and player contact, scrolls the world and ticks
 * timers. All state is shared fields of Game1: parallel arrays indexed by cell (levelObjects,
 * objectX, objectY, monsterHP, objectMove, objectDir) and lookup tables indexed by the code stored
 * in levelObjects.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace ValisGF
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// XNA calls this once per tick. The blocks are plain ifs, not else-ifs, so a screen change
        /// made by one block can be acted on by a later block in the same call. For example the
        /// title block sets showScreen 10, and the menu blocks below then run in that same frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Starts or restarts a run at the current stage. It is set by the new-game item, by
            // resuming a save, by pressing B on the menu and by respawning after death. It only
            // resets player state, then hands off to the stage load below by setting levelStart.
            if (gameStart)
            {
                // checkpointStage wins over currentStage when it is positive. Dying on stage 12
                // and pressing Start copies 12 into checkpointStage, so the run restarts there;
                // the menu holds it at 1 for a new game.
                if (checkpointStage > 0) currentStage = checkpointStage;
                
                hasSword = false;
                hasPower = false;
                // Abilities are rebuilt from the stage number rather than carried over. A restart
                // on stage 4 or 5 gives the sword only, and stage 6 or later gives sword and
                // power. A sword or power picked up on an earlier stage than these limits is lost
                // on respawn.
                if (currentStage > 3) hasSword = true;
                if (currentStage > 5) hasPower = true;

                levelStart = true;
                gameStart = false;
                // Health is refilled to 5 of 5 for a new game and for every respawn.
                playerHP = 5;
                maxPlayerHP = 5;
                playerDead = false;

                // Stage 1 leaves showScreen alone, so the intro screens set by the new-game item
                // (80, then 81 and 110) stay up while the stage loads behind them. Any later stage
                // goes straight to play screen 100.
                if (currentStage > 1) showScreen = 100;
                // The psychic cursor is switched off and released. cursorBlock -1 means no block
                // is held, and every cursor check below relies on that sentinel.
                cursorActive = false;
                cursorBlock = -1;
            }

            // Loads the stage named by currentStage. Each stage block sets the cell count
            // (stageSize), the layout and scrolling (scrollType, screenScroll, maxScreenScroll)
            // and the spawn point, then copies a template array into levelObjects. A currentStage
            // matching no block keeps the previous stage's values and cells. The shared steps
            // after the stage blocks lay out pixel positions and reset per-cell state.
            if (levelStart)
            {
                // Stage 1 has 800 cells in columns of 10, so 80 columns. Column 79 sits at
                // 79*62+55 = 4953 with its right edge at 5015. At the maximum scroll of 3790 that
                // edge lands at screen x 1225.
                if (currentStage == 1)
                {
                    stageSize = 800;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 3790;
                    // pressedJump starts true so a button held through the load can't jump. It is
                    // cleared only once the falling step finds ground.
                    pressedJump = true;
                    playerFacing = 1;
                    // Spawn is given in cells and turned into pixels with the same 62-pixel pitch
                    // and 55/50 offsets as the grid. Column 2, row 6 becomes x = 2*62+55 = 179 and
                    // y = 6*62+50 = 422. playerY is the top of a box 186 pixels (three cells)
                    // tall.
                    playerX = 2;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    // levelObjects is filled element by element from the template, so cell edits
                    // made during play change only levelObjects, and a reload starts again from
                    // the untouched layout. Cells at or past stageSize keep whatever an earlier
                    // stage left there.
                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_1Objects[i];
                    }
                }

                // Stage 2 has 1000 cells, 100 columns of 10, and spawns at column 0, row 6, which
                // is pixel (55, 422).
                if (currentStage == 2)
                {
                    stageSize = 1000;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 5030;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_2Objects[i];
                    }
                }

                // Stage 3 is the first vertical stage. scrollType -1 lays cells in rows of 20, so
                // 1200 cells make 60 rows. Scroll starts at its maximum of 3100, which puts row 59
                // at 59*62+50-3100 = 608, so play begins at the bottom of the map.
                if (currentStage == 3)
                {
                    stageSize = 1200;
                    scrollType = -1;
                    screenScroll = 3100;
                    maxScreenScroll = 3100;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_3Objects[i];
                    }
                }

                // Stage 4 has 100 columns like stage 2 and spawns one row higher, at row 5, pixel
                // (55, 360).
                if (currentStage == 4)
                {
                    stageSize = 1000;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 5030;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_4Objects[i];
                    }
                }

                // Stage 5 has 600 cells, 60 columns. After the shared layout step it also gets a
                // health pickup placed by hand in cell 0.
                if (currentStage == 5)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_5Objects[i];
                    }
                }

                // Stage 6 has 100 columns and spawns at row 5. Like stage 5 it gets a hand-placed
                // health pickup in cell 0 after the layout step.
                if (currentStage == 6)
                {
                    stageSize = 1000;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 5030;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_6Objects[i];
                    }
                }

                // Stage 7 is vertical with scrollType -2, which uses a higher band than -1 when
                // scrolling. It starts at scroll 0, the top of its 60 rows, and spawns at row 3,
                // pixel y 236.
                if (currentStage == 7)
                {
                    stageSize = 1200;
                    scrollType = -2;
                    screenScroll = 0;
                    maxScreenScroll = 3100;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 3;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_7Objects[i];
                    }
                }

                // Stage 8 has 100 columns and spawns at row 6. It also gets a hand-placed health
                // pickup in cell 0.
                if (currentStage == 8)
                {
                    stageSize = 1000;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 5030;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_8Objects[i];
                    }

                    // After four or more deaths on this stage, four cells are overwritten with
                    // code 267. playerDeathCount grows on each respawn and is zeroed when an exit
                    // is touched, so this applies only while the player keeps failing this stage.
                    // In columns of 10, cell 87 is column 8, row 7, cell 115 is column 11, row 5,
                    // and cells 857 and 885 are columns 85 and 88.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[87] = 267;
                        levelObjects[115] = 267;
                        levelObjects[857] = 267;
                        levelObjects[885] = 267;
                    }
                }

                // Stage 9 has 60 columns and spawns at row 5. Six of its cells get their health
                // zeroed after the shared reset, and touching code 41 later revives them.
                if (currentStage == 9)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage1_9Objects[i];
                    }
                }

                // Stage 10 is the first stage loaded from the stage2_ templates and the first
                // stage of the second music track. A trial run is stopped when it reaches this
                // stage.
                if (currentStage == 10)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_1Objects[i];
                    }
                }

                // Stage 11 has 60 columns and spawns at row 6.
                if (currentStage == 11)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_2Objects[i];
                    }
                }

                // Stage 12 uses the same size, scroll limit and spawn cell as stage 1: 80 columns,
                // spawn at (179, 422).
                if (currentStage == 12)
                {
                    stageSize = 800;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 3790;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 2;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_3Objects[i];
                    }

                    // Four or more deaths rewrite four cells to code 267: 744 (column 74, row 4),
                    // 665 (column 66, row 5), and 541 and 542 (column 54, rows 1 and 2).
                    if (playerDeathCount > 3)
                    {
                        levelObjects[744] = 267;
                        levelObjects[665] = 267;
                        levelObjects[541] = 267;
                        levelObjects[542] = 267;
                    }
                }

                // Stage 13 is vertical (-2), with 60 rows starting at the top, and spawns at row
                // 1, pixel y 112.
                if (currentStage == 13)
                {
                    stageSize = 1200;
                    scrollType = -2;
                    screenScroll = 0;
                    maxScreenScroll = 3100;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 1;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_4Objects[i];
                    }
                }

                // Stage 14 has 60 columns and spawns at row 6.
                if (currentStage == 14)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_5Objects[i];
                    }
                }

                // Stage 15 has 400 cells (40 columns) and a maximum scroll of 1302, and spawns at
                // row 1 (y 112). Column 39 ends at 39*62+55+62 = 2535, so at full scroll its right
                // edge lands at 1233.
                if (currentStage == 15)
                {
                    stageSize = 400;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 1302;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 1;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_6Objects[i];
                    }

                    // With four or more deaths, cell 141 (column 14, row 1) and cell 356 (column
                    // 35, row 6) become code 267.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[141] = 267;
                        levelObjects[356] = 267;
                    }
                }

                // Stage 16 has the same dimensions, scroll range and spawn as stage 15.
                if (currentStage == 16)
                {
                    stageSize = 400;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 1302;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 1;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_7Objects[i];
                    }
                }

                // Stage 17 has 60 columns and spawns at row 6.
                if (currentStage == 17)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_8Objects[i];
                    }
                }

                // Stage 18 has 60 columns and spawns at row 6.
                if (currentStage == 18)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_9Objects[i];
                    }

                    // Four or more deaths set cell 106 (column 10, row 6) to code 267.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[106] = 267;
                    }
                }

                // Stage 19 has 200 cells (20 columns), so it can scroll only 62 pixels, one
                // column. Spawn is column 1, row 4: pixel (117, 298). When any object here
                // finishes its removal countdown it becomes exit code 3 instead of vanishing.
                if (currentStage == 19)
                {
                    stageSize = 200;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 62;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 1;
                    playerY = 4;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage2_10Objects[i];
                    }
                }

                // Stage 20 opens the stage3_ templates and the third music track. It is vertical
                // (-2) with 600 cells, 30 rows of 20, and starts at its maximum scroll of 1230, so
                // row 29 sits at 29*62+50-1230 = 618.
                if (currentStage == 20)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_1Objects[i];
                    }
                }

                // Stage 21 has the same shape as stage 20 and spawns at column 7, pixel x 7*62+55
                // = 489. A health pickup is added in cell 522 after the layout step.
                if (currentStage == 21)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 7;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_2Objects[i];
                    }
                }

                // Stage 22 has the same shape and spawn as stage 21.
                if (currentStage == 22)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 7;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_3Objects[i];
                    }
                }

                // Stage 23 has the same shape and spawn as stage 21.
                if (currentStage == 23)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 7;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_4Objects[i];
                    }
                }

                // Stage 24 has the same shape and spawn as stage 21.
                if (currentStage == 24)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 7;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_5Objects[i];
                    }
                }

                // Stage 25 has the same shape as stage 20 and spawns at column 14, pixel x 923.
                if (currentStage == 25)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 14;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_6Objects[i];
                    }
                }

                // Stage 26 has the same shape and spawns at column 9, x 613. After layout, cell
                // 580 copies from cell 594. When the object in cell 428 finishes its removal
                // countdown, eight cells near the top are cleared.
                if (currentStage == 26)
                {
                    stageSize = 600;
                    scrollType = -2;
                    screenScroll = 1230;
                    maxScreenScroll = 1230;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 9;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage3_7Objects[i];
                    }
                }

                // Stage 27 opens the stage4_ templates and the fourth music track. It has 60
                // columns and spawns at row 5.
                if (currentStage == 27)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_1Objects[i];
                    }
                }

                // Stage 28 has 60 columns and spawns at row 5.
                if (currentStage == 28)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_2Objects[i];
                    }
                }

                // Stage 29 has 60 columns and spawns at row 1 (y 112).
                if (currentStage == 29)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 1;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;
                    // gameFlags[0] is a counter shared by several move types (random drift, phase
                    // countdowns, attack timers). Clearing it on load stops a value left by an
                    // earlier stage from carrying over. Stages 29 to 34 and stage 47 clear it this
                    // way.
                    gameFlags[0] = 0;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_3Objects[i];
                    }

                    // Four or more deaths turn cell 106 (column 10, row 6) and cell 276 (column
                    // 27, row 6) into code 267.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[106] = 267;
                        levelObjects[276] = 267;
                    }
                }

                // Stage 30 has 60 columns and spawns at row 2 (y 174).
                if (currentStage == 30)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 2;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;
                    gameFlags[0] = 0;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_4Objects[i];
                    }

                    // Four or more deaths set cell 95 (column 9, row 5) and cell 316 (column 31,
                    // row 6) to code 267.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[95] = 267;
                        levelObjects[316] = 267;
                    }
                }

                // Stage 31 has 60 columns and spawns at row 6.
                if (currentStage == 31)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;
                    gameFlags[0] = 0;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_5Objects[i];
                    }
                }

                // Stage 32 has 60 columns and spawns at row 5.
                if (currentStage == 32)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;
                    gameFlags[0] = 0;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_6Objects[i];
                    }
                }

                // Stage 33 has 60 columns and spawns at row 4 (y 298).
                if (currentStage == 33)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 4;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;
                    gameFlags[0] = 0;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_7Objects[i];
                    }
                }

                // Stage 34 has 60 columns and spawns at row 6. After the per-cell reset, its cell
                // 216 is started in direction 1 and both shared flags are cleared.
                if (currentStage == 34)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;
                    gameFlags[0] = 0;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage4_8Objects[i];
                    }
                }

                // Stage 35 opens the stage5_ templates and the fifth music track. It has 80
                // columns and spawns at row 4.
                if (currentStage == 35)
                {
                    stageSize = 800;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 3790;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 4;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_1Objects[i];
                    }

                    // Four or more deaths rewrite four cells to code 267: 37 (column 3, row 7),
                    // 315 (column 31, row 5), 329 (column 32, row 9) and 285 (column 28, row 5).
                    if (playerDeathCount > 3)
                    {
                        levelObjects[37] = 267;
                        levelObjects[315] = 267;
                        levelObjects[329] = 267;
                        levelObjects[285] = 267;
                    }
                }

                // Stage 36 has 80 columns and spawns on the top row, pixel (55, 50).
                if (currentStage == 36)
                {
                    stageSize = 800;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 3790;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 0;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_2Objects[i];
                    }
                }

                // Stage 37 has 60 columns and spawns at row 5.
                if (currentStage == 37)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_3Objects[i];
                    }
                }

                // Stage 38 has 80 columns and spawns at row 5.
                if (currentStage == 38)
                {
                    stageSize = 800;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 3790;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_4Objects[i];
                    }
                }

                // Stage 39 has 60 columns and spawns at row 6.
                if (currentStage == 39)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 6;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_5Objects[i];
                    }

                    // Both death-count blocks test the same condition, so with four or more deaths
                    // nine cells in all become code 267. The first set spans columns 25 to 35; the
                    // second runs along row 8 from column 27 to 36.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[262] = 267;
                        levelObjects[312] = 267;
                        levelObjects[352] = 267;
                        levelObjects[258] = 267;
                    }

                    if (playerDeathCount > 3)
                    {
                        levelObjects[278] = 267;
                        levelObjects[308] = 267;
                        levelObjects[328] = 267;
                        levelObjects[348] = 267;
                        levelObjects[368] = 267;
                    }
                }

                // Stage 40 has 60 columns and spawns at row 4.
                if (currentStage == 40)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 4;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_6Objects[i];
                    }
                }

                // Stage 41 has 60 columns and spawns at row 1.
                if (currentStage == 41)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 1;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_7Objects[i];
                    }

                    // The three death-count blocks share one condition and together set fourteen
                    // cells to code 267. They cover a cluster in columns 12 to 15 at the top, a
                    // run along row 6 from column 41 to 45, and three more cells in rows 7 and 8.
                    if (playerDeathCount > 3)
                    {
                        levelObjects[130] = 267;
                        levelObjects[140] = 267;
                        levelObjects[150] = 267;
                        levelObjects[120] = 267;
                        levelObjects[141] = 267;
                        levelObjects[132] = 267;
                    }

                    if (playerDeathCount > 3)
                    {
                        levelObjects[456] = 267;
                        levelObjects[446] = 267;
                        levelObjects[436] = 267;
                        levelObjects[426] = 267;
                        levelObjects[416] = 267;
                    }

                    if (playerDeathCount > 3)
                    {
                        levelObjects[447] = 267;
                        levelObjects[438] = 267;
                        levelObjects[108] = 267;
                    }
                }

                // Stage 42 has 60 columns and spawns on the top row.
                if (currentStage == 42)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 0;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_8Objects[i];
                    }
                }

                // Stage 43 has 60 columns and spawns at row 2.
                if (currentStage == 43)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 2;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_9Objects[i];
                    }
                }

                // Stage 44 has 60 columns and spawns at row 2.
                if (currentStage == 44)
                {
                    stageSize = 600;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 2550;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 2;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_10Objects[i];
                    }
                }

                // Stage 45 has 80 columns and spawns at row 3 (y 236).
                if (currentStage == 45)
                {
                    stageSize = 800;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 3790;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 3;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_11Objects[i];
                    }
                }

                // Stage 46 has 20 columns and a 62-pixel scroll range like stage 19, and spawns at
                // row 5. A respawn on stage 47 restarts here.
                if (currentStage == 46)
                {
                    stageSize = 200;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 62;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_12Objects[i];
                    }
                }

                // Stage 47 has 20 columns and a maximum scroll of 0, so the forward-scroll test
                // (screenScroll < maxScreenScroll) never passes and the view stays fixed. Reaching
                // this stage through an exit also shows screen 200 first.
                if (currentStage == 47)
                {
                    stageSize = 200;
                    scrollType = 1;
                    screenScroll = 0;
                    maxScreenScroll = 0;
                    pressedJump = true;
                    playerFacing = 1;
                    playerX = 0;
                    playerY = 5;
                    playerX = (playerX * 62) + 55;
                    playerY = (playerY * 62) + 50;

                    for (int i = 0; i < stageSize; i += 1)
                    {
                        levelObjects[i] = stage5_13Objects[i];
                    }

                    gameFlags[0] = 0;
                }

                // Horizontal layouts store cells column by column, 10 per column: cell i is column
                // i/10, row i%10. Cell 293 is column 29, row 3, so at scroll 0 it sits at x =
                // 29*62+55 = 1853, y = 3*62+50 = 236. The current scroll is subtracted so
                // positions match the view set above.
                if (scrollType > -1)
                {
                    for (int i = 0; i < stageSize; i += 1)
                    {
                        int tempX = i / 10;
                        int tempY = i - (tempX * 10);
                        tempY = (tempY * 62) + 50;
                        tempX = (tempX * 62) + 55 - screenScroll;

                        objectX[i] = tempX;
                        objectY[i] = tempY;
                    }
                }
                
                // Vertical layouts (scrollType -1 and -2) store cells row by row, 20 per row, so
                // cell 43 is row 2, column 3: x = 3*62+55 = 241, y = 2*62+50 minus the scroll. The
                // layout also fixes the neighbour offsets used for multi-cell objects. Right is
                // +10 and down is +1 in horizontal stages; right is +1 and down is +20 in vertical
                // ones.
                if (scrollType < 0)
                {
                    for (int i = 0; i < stageSize; i += 1)
                    {
                        int tempY = i / 20;
                        int tempX = i - (tempY * 20);
                        tempY = (tempY * 62) + 50 - screenScroll;
                        tempX = (tempX * 62) + 55;
                        
                        objectX[i] = tempX;
                        objectY[i] = tempY;
                    }
                }

                // Stage 5 puts code 13, which heals 2 when touched, into cell 0 and moves it by
                // hand. tempY works out to 292 - 290 = 2, so the pickup sits at column 29, row 2:
                // x 1853, y 174. No scroll is subtracted; these stages load at scroll 0, so the
                // result equals the grid position.
                if (currentStage == 5)
                {
                        levelObjects[0] = 13;
                        int tempX = 29;
                        int tempY = 292 - (tempX * 10);
                        tempY = (tempY * 62) + 50;
                        tempX = (tempX * 62) + 55;
                        
                        objectX[0] = tempX;
                        objectY[0] = tempY;
                }

                // Stage 6 places the same pickup in cell 0 at column 34, row 2: x = 34*62+55 =
                // 2163, y = 174.
                if (currentStage == 6)
                {
                        levelObjects[0] = 13;
                        int tempX = 34;
                        int tempY = 342 - (tempX * 10);
                        tempY = (tempY * 62) + 50;
                        tempX = (tempX * 62) + 55;

                        objectX[0] = tempX;
                        objectY[0] = tempY;
                }

                // Stage 8 places it at column 53, row 2: x = 53*62+55 = 3341, y = 174.
                if (currentStage == 8)
                {
                        levelObjects[0] = 13;
                        int tempX = 53;
                        int tempY = 532 - (tempX * 10);
                        tempY = (tempY * 62) + 50;
                        tempX = (tempX * 62) + 55;

                        objectX[0] = tempX;
                        objectY[0] = tempY;
                }

                // Stage 21 stores the pickup in cell 522 but positions it as cell 43 would be: row
                // 2, column 43 - 40 = 3. That gives x = 241 and y = 174 - 1230 = -1056 at the
                // starting scroll. Whatever cell 522 held is replaced.
                if (currentStage == 21)
                {
                        levelObjects[522] = 13;
                        int tempY = 2;
                        int tempX = 43 - (tempY * 20);
                        tempY = (tempY * 62) + 50 - screenScroll;
                        tempX = (tempX * 62) + 55;

                        objectX[522] = tempX;
                        objectY[522] = tempY;
                }
                
                // Cell 580 takes cell 594's code and x position.
                if (currentStage == 26)
                {
                    levelObjects[580] = levelObjects[594];
                    objectX[580] = objectX[594];
                    objectX[580] = objectX[594];
                }

                // Per-cell reset for the new stage. Movement counters and directions go to 0,
                // health is reloaded, hit flashes are cleared, and animation timers start at
                // random values. Health values carry meaning throughout this method. The sword
                // damages only 1 to 89, health 90 clashes, and 98 or 99 mark objects that are live
                // but can't be cut.
                for (int i = 0; i < stageSize; i += 1)
                {
                    objectMove[i] = 0;
                    objectDir[i] = 0;

                    int tempBlockType = levelObjects[i];

                    // monsterBaseHP is indexed by code, so every cell, empty ones included, gets
                    // that code's starting health.
                    monsterHP[i] = monsterBaseHP[tempBlockType];
                    objectHitFlash[i] = 0;
                    // generator.Next(60) yields 0 to 59, the same range the animation pass wraps
                    // at, so objects of one kind start out of step. Codes 10, 11 and 12 start at 0
                    // instead.
                    dice1 = generator.Next(60);
                    objectAnimationTimer[i] = dice1;
                    if(tempBlockType == 10 || tempBlockType == 11 || tempBlockType == 12) objectAnimationTimer[i] = 0;
                }

                // On stage 9, six cells (551 to 553 and 561 to 563, columns 55 and 56, rows 1 to
                // 3) start with no health. That keeps them out of the sword, damage and
                // object-collision checks, which all need health above 0, until touching code 41
                // gives them health.
                if(currentStage == 9)
                {
                    monsterHP[551] = 0;
                    monsterHP[552] = 0;
                    monsterHP[553] = 0;
                    monsterHP[561] = 0;
                    monsterHP[562] = 0;
                    monsterHP[563] = 0;
                }

                // Stage 34 starts cell 216 in direction 1 and clears gameFlags[0] and
                // gameFlags[1], the shared counters its move types use.
                if(currentStage == 34)
                {
                    objectDir[216] = 1;
                    gameFlags[0] = 0;
                    gameFlags[1] = 0;
                }
                

                // playerSpeed is the number of pixels walked per frame, taken one
                // collision-checked pixel at a time. Clearing levelStart makes the load run once;
                // touching an exit sets it again for the next frame.
                playerSpeed = 5;
                swordSwing = 0;
                levelStart = false;


            }

			// Splash screen. It counts 180 calls of Update, three seconds at XNA's default fixed
			// rate of 60 per second, then shows the title and starts the main theme.
			if (showScreen == 0)
			{
				menuTimer += 1;
				if(menuTimer > 180)
				{
					menuTimer = 0;
					showScreen = 1;
                    // The main theme is started only on this transition and on quitting to the
                    // menu; a new game or a resumed save stops it.
                    MediaPlayer.Play(mainTheme);
				}
			}

			// Title screen. Whichever pad presses Start first becomes aktiv, and every later
			// screen reads only that pad. Pads are checked Four, Three, Two, One, and each check
			// needs pressedStart false, so if several press on the same frame pad Four wins.
			if (showScreen == 1)
			{
                if (pressedStart == false && GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Four;
                    showScreen = 10;
                    // A trial copy goes to menu 15 instead of 10. The range checks further down
                    // keep the menu in step if the licence changes later.
                    if(Guide.IsTrialMode == true) showScreen = 15;
                }
                if (pressedStart == false && GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Three;
                    showScreen = 10;
                    if (Guide.IsTrialMode == true) showScreen = 15;
                }
                if (pressedStart == false && GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Two;
                    showScreen = 10;
                    if (Guide.IsTrialMode == true) showScreen = 15;
                }
                if (pressedStart == false && GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.One;
                    showScreen = 10;
                    if (Guide.IsTrialMode == true) showScreen = 15;
                }

                // pressedStart is cleared only when no pad holds Start, so the press that picked
                // aktiv can't also act on the next screen.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Released
                    && GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Released
                    && GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Released
                    && GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
			}

            // Shared part of both main menus (10 to 14 full, 15 to 19 trial). Every frame on the
            // menu resets progress to stage 1 and zeroes the death count. B returns to the title
            // and sets gameStart, which reloads stage 1 behind the title at the top of the next
            // frame.
            if (showScreen > 9 && showScreen < 20)
			{
                playerDeathCount = 0;
                currentStage = 1;
                savedLevel = 1;
                checkpointStage = 1;

                // pressedB makes B edge-triggered: B must be seen released before another press
                // counts.
                if(pressedB == false && GamePad.GetState(aktiv).Buttons.B == ButtonState.Pressed)
                {
                    showScreen = 1;
                    pressedB = true;
                    gameStart = true;
                }

                if(GamePad.GetState(aktiv).Buttons.B == ButtonState.Released)
                {
                    pressedB = false;
                }
			}

            // Keeps the menu index in the range for the current licence. If IsTrialMode turns
            // true, 12 becomes 17; if it turns false, for example after a purchase, 17 becomes 12.
            // The highlighted item is kept.
            if (showScreen > 9 && showScreen < 15)
            {
                if(Guide.IsTrialMode == true) showScreen += 5;
            }

            if (showScreen > 14 && showScreen < 20)
            {
                if(!Guide.IsTrialMode) showScreen -= 5;
            }

            // First menu item, new game. While it is highlighted, progress is reset and
            // endGameTimerBuffer is loaded with 120, the frames the ending screen waits before
            // taking A.
            if (showScreen == 10 || showScreen == 15)
            {
                currentStage = 1;
                savedLevel = 1;
                checkpointStage = 1;
                endGameTimer = 0;
                endGameTimerBuffer = 120;

                // Down moves to the next item. A D-pad press or a stick Y below -0.5 counts, and
                // pressedDown stops a held input from moving more than one item.
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        if(showScreen == 10) showScreen = 11;
                        if(showScreen == 15) showScreen = 16;
                        pressedDown = true;
                    }
                }

                // Down counts as released only when the D-pad is up and the stick is back above
                // -0.5, so a stick held past the threshold can't re-trigger.
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                // Up from the first item wraps to the last one, 14 or 19.
                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        if(showScreen == 10) showScreen = 14;
                        if(showScreen == 15) showScreen = 19;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                // A starts a new game. Screen 80 is the first intro screen, gameStart loads stage
                // 1 at the top of the next frame, and the menu music stops. Level 1 music starts
                // later, when the intro reaches screen 110.
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 80;
                    gameStart = true;
                    currentStage = 1;
                    pressedA = true;
                    gameStart = true;
                    MediaPlayer.Stop();
                }

                // pressedA is shared by every menu and by jumping, so A must be seen released
                // before it acts again anywhere.
                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Second item. The first two checks switch between 11 and 16 right away if the licence
            // changed, before any input is read.
            if (showScreen == 11 || showScreen == 16)
            {
                if(Guide.IsTrialMode == true && showScreen == 11) showScreen = 16;
                if(Guide.IsTrialMode == false && showScreen == 16) showScreen = 11;
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        if(showScreen == 11) showScreen = 12;
                        if(showScreen == 16) showScreen = 17;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        if(showScreen == 11) showScreen = 10;
                        if(showScreen == 16) showScreen = 15;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                // In the full version, A clears device and result and then runs InitiateLoad. An
                // exception from it shows screen 42, which returns to the menu on Start.
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    if (Guide.IsTrialMode == false)
                    {
                        device = null;
                        result = null;

                        try
                        {
                            InitiateLoad();
                        }
                        catch
                        {
                            showScreen = 42;
                        }
                    }

                    // In a trial, A offers the marketplace. The gamer signed in on aktiv is looked
                    // up, and the as-cast plus null check covers a pad with no gamer. The
                    // marketplace opens only for a gamer signed in to Live with purchase rights.
                    // Otherwise purchaseFail stays true and screen 30 is shown.
                    if(Guide.IsTrialMode == true)
                    {
                        SignedInGamer gamer = Gamer.SignedInGamers[aktiv] as SignedInGamer;

                        purchaseFail = true;
                        if (gamer != null && gamer.IsSignedInToLive && gamer.Privileges.AllowPurchaseContent)
                        {
                            try
                            {
                                Guide.ShowMarketplace(aktiv);
                            }
                            catch
                            {
                                showScreen = 30;
                            }
                            purchaseFail = false;
                            showScreen = 10;
                        }
                        if(purchaseFail == true) 
                        {
                            showScreen = 30;
                        }
                    }
                    
                    // pressedA is set in both versions so the press doesn't repeat on the next
                    // frame.
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Third item: A opens screen 20, which Start closes back to the menu.
            if (showScreen == 12 || showScreen == 17)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        if(showScreen == 12) showScreen = 13;
                        if(showScreen == 17) showScreen = 18;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        if(showScreen == 12) showScreen = 11;
                        if(showScreen == 17) showScreen = 16;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 20;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Fourth item: A opens screen 25, which also returns to the menu on Start.
            if (showScreen == 13 || showScreen == 18)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        if(showScreen == 13) showScreen = 14;
                        if(showScreen == 18) showScreen = 19;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        if(showScreen == 13) showScreen = 12;
                        if(showScreen == 18) showScreen = 17;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 25;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Last item: down wraps to the first item, and A quits the game through Exit.
            if (showScreen == 14 || showScreen == 19)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        if(showScreen == 14) showScreen = 10;
                        if(showScreen == 19) showScreen = 15;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        if(showScreen == 14) showScreen = 13;
                        if(showScreen == 19) showScreen = 18;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    Exit();
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Screens 20 and 25 return to the first menu item on a fresh Start press.
            if (showScreen == 20 || showScreen == 25)
            {
                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && pressedStart == false)
                {
                    pressedStart = true;
                    showScreen = 10;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Screen 40 resumes from savedLevel, rounded down to the first stage of its group.
            // Below 10 gives 1, 10 to 19 give 10, 20 to 26 give 20, 27 to 34 give 27, and 35 or
            // more give 35. A saved 31 resumes at 27, and a savedLevel of 0 lands on 1.
            if(showScreen == 40)
            {
                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && pressedStart == false)
                {
                    MediaPlayer.Stop();
                    currentStage = savedLevel;
                    savedLevel = 0;
                    if(currentStage < 10) currentStage = 1;
                    if(currentStage > 9 && currentStage < 20) currentStage = 10;
                    if(currentStage > 19 && currentStage < 27) currentStage = 20;
                    if(currentStage > 26 && currentStage < 35) currentStage = 27;
                    if(currentStage > 34) currentStage = 35;
                    // checkpointStage gets the same stage because the gameStart block copies it
                    // into currentStage. pressedStart stops this press from also opening the pause
                    // menu on screen 100.
                    checkpointStage = currentStage;
                    pressedStart = true;
                    showScreen = 100;
                    gameStart = true;

                    // Each group's first stage has its own track; these five cases cover every
                    // stage the rounding above can produce.
                    if(currentStage == 1)
                    {
                        MediaPlayer.Play(level1Theme);
                    }

                    if(currentStage == 10)
                    {
                        MediaPlayer.Play(level2Theme);
                    }

                    if(currentStage == 20)
                    {
                        MediaPlayer.Play(level3Theme);
                    }

                    if(currentStage == 27)
                    {
                        MediaPlayer.Play(level4Theme);
                    }

                    if(currentStage == 35)
                    {
                        MediaPlayer.Play(level5Theme);
                    }



                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Screens 41, 42 and 30 report a failure and return to the first menu item on Start.
            if(showScreen == 41 || showScreen == 42 || showScreen == 30)
            {
                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && pressedStart == false)
                {
                    pressedStart = true;
                    showScreen = 10;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Screens 60 to 69 belong to the trial. In the full version they are replaced by play
            // screen 100, so the game carries on. In a trial, screen 60 is reached by passing the
            // exit into stage 10.
            if(showScreen > 59 && showScreen < 70 && Guide.IsTrialMode == false) showScreen = 100;
            // Screen 60 has two items, and only down is read here, moving to 61.
            if (showScreen == 60)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        showScreen += 1;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                // A opens the marketplace if the gamer on aktiv is signed in to Live with purchase
                // rights. The showScreen test keeps screen 62, set when ShowMarketplace throws,
                // from being overwritten. On success play resumes at screen 100.
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    if(Guide.IsTrialMode == true)
                    {
                        SignedInGamer gamer = Gamer.SignedInGamers[aktiv] as SignedInGamer;

                        purchaseFail = true;
                        if (gamer != null && gamer.IsSignedInToLive && gamer.Privileges.AllowPurchaseContent)
                        {
                            try
                            {
                                Guide.ShowMarketplace(aktiv);
                            }
                            catch
                            {
                                showScreen = 62;
                            }
                            if(showScreen != 62)
                            {
                                purchaseFail = false;
                                showScreen = 100;
                            }
                        }
                        if(purchaseFail == true) 
                        {
                            showScreen = 62;
                        }
                    }

                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Second item of screen 60: up returns to it, and A quits the game.
            if (showScreen == 61)
            {
                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        showScreen -= 1;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    Exit();
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Screen 62 reports that the marketplace could not be used and returns to screen 60 on
            // Start.
            if(showScreen == 62)
            {
                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && pressedStart == false)
                {
                    pressedStart = true;
                    showScreen = 60;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Intro screens: A steps from 80 to 81, and from 81 to 110, where level 1 music
            // starts.
            if(showScreen == 80)
            {
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 81;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            if(showScreen == 81)
            {
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 110;
                    pressedA = true;
                    MediaPlayer.Play(level1Theme);
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Ending screen 90. endGameTimerBuffer, loaded with 120 on the menu, falls by one per
            // frame and is held at -1, so A is taken only after 120 frames. An A pressed in the
            // last moments of play therefore can't skip it at once.
            if(showScreen == 90)
            {
                endGameTimerBuffer -= 1;
                if(endGameTimerBuffer < -1) endGameTimerBuffer = -1;
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && endGameTimerBuffer < 1)
                {
                    showScreen = 91;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Screen 91 advances to 95 on A, and 95 returns to the first menu item on Start.
            if(showScreen == 91)
            {
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 95;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            if(showScreen == 95)
            {
                if(pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    showScreen = 10;
                    pressedStart = true;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Message screens shown during play return to play on A: 110 after the intro, 111 and
            // 113 after pickups, 114 after touching code 41 on an early stage, and 200 on reaching
            // stage 47. Play is frozen while they show, since the simulation runs only on screen
            // 100.
            if(showScreen == 110 || showScreen == 111 || showScreen == 113 || showScreen == 114 || showScreen == 200)
            {
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    showScreen = 100;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Screen 112, shown after code 16 grants the power, leads on A to 113 and then back to
            // play.
            if(showScreen == 112)
            {
                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    showScreen = 113;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Pause menu 500 to 502: Start from any of its items resumes play.
            if(showScreen == 500 || showScreen == 501 || showScreen == 502)
            {
                if(pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    showScreen = 100;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Item 500 resumes play on A. Up wraps to 502, and down goes to 501.
            if (showScreen == 500)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        showScreen = 501;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        showScreen = 502;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 100;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Item 501 opens the save prompt 510 in the full version. In a trial, A is consumed
            // and nothing happens.
            if (showScreen == 501)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        showScreen = 502;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        showScreen = 500;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    if(Guide.IsTrialMode == false)
                    {
                        showScreen = 510;
                    }
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Item 502 opens the quit prompt 550.
            if (showScreen == 502)
            {
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                {
                    if(pressedDown == false)
                    {
                        showScreen = 500;
                        pressedDown = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y > -0.5)
                {
                    pressedDown = false;
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                {
                    if(pressedUp == false)
                    {
                        showScreen = 501;
                        pressedUp = true;
                    }
                }

                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y < 0.5)
                {
                    pressedUp = false;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 550;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Save prompt. Right moves to 511 while held. A in the full version records
            // currentStage as savedLevel and runs InitiateSave; an exception shows screen 520.
            if (showScreen == 510)
            {
                if (GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5)
                {
                    showScreen = 511;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    if(Guide.IsTrialMode == false)
                    {
                        savedLevel = currentStage;
                        device = null;
                        result = null;

                        try
                        {
                            InitiateSave();
                        }
                        catch
                        {
                            showScreen = 520;
                        }

                    }
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Other choice of the save prompt: left returns to 510, and A goes back to the pause
            // menu without saving.
            if (showScreen == 511)
            {
                if (GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5)
                {
                    showScreen = 510;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 500;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Screens 515 and 520 return to the pause menu on Start.
            if(showScreen == 515 || showScreen == 520)
            {
                if(pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    showScreen = 500;
                    pressedStart = true;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }

            // Quit prompt. A leaves to the first menu item with the main theme playing and resets
            // progress to stage 1; right moves to 551.
            if (showScreen == 550)
            {
                if (GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5)
                {
                    showScreen = 551;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 10;
                    pressedA = true;
                    MediaPlayer.Play(mainTheme);
                    currentStage = 1;
                    savedLevel = 1;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

            // Cancel choice of the quit prompt: A returns to the pause menu, and left goes back to
            // 550.
            if (showScreen == 551)
            {
                if (GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5)
                {
                    showScreen = 550;
                }

                if(pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    showScreen = 500;
                    pressedA = true;
                }

                if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
            }

			// Play screen. Pausing, respawning and the whole simulation below run only while
			// showScreen is 100.
			if(showScreen == 100)
			{
                // Respawn. Start while dead restarts the current stage through gameStart, and
                // stage 47 respawns on 46. This branch clears playerDead, so the pause check below
                // would otherwise pass on the same press; setting pressedStart here blocks it.
                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && playerDead == true)
                {
                    gameStart = true;
                    playerDead = false;
                    // Each respawn adds a death; the per-stage easier layouts apply from the
                    // fourth respawn on one stage.
                    playerDeathCount += 1;
                    checkpointStage = currentStage;
                    if(currentStage == 47)
                    {
                        currentStage = 46;
                        checkpointStage = 46;
                    }
                    menuTimer = 0;
                    pressedStart = true;
                }

                // Start while alive pauses, on a fresh press only.
                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && playerDead == false && pressedStart == false)
                {
                    pressedStart = true;
                    showScreen = 500;
                }

                if(GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }

                // Play pauses on its own when the system guide is open or the aktiv pad is
                // disconnected.
                if(showScreen == 100 && (Guide.IsVisible == true || GamePad.GetState(aktiv).IsConnected == false))
                {
                    showScreen = 500;
                }

				// Player input and movement. This is skipped once the player is dead, though the
				// object passes below keep running.
				if (playerDead == false)
				{
                    // pressedRB makes the shoulder button edge-triggered. The first branch below
                    // sets it, so both branches can't fire on one press.
                    if (GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Released)
                    {
                        pressedRB = false;
                    }
                    // RB turns on the cursor only while standing, not swinging, and with the
                    // power. The cursor starts at (600, 300).
                    if (GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Pressed && pressedRB == false && cursorActive == false && groundContact == true && swordSwing < 1 && hasPower == true)
                    {
                        pressedRB = true;
                        cursorActive = true;
                        cursorX = 12 * 50;
                        cursorY = 6 * 50;
                        // The power sounds use the shared volume, pitch and pan fields.
                        psyPowerOn.Play(volume, pitch, pan);
                    }

                    // RB turns the cursor off only while a block is held, and cursorBlock keeps
                    // its value.
                    if (GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Pressed && pressedRB == false && cursorActive == true && cursorBlock >= 0)
                    {
                        pressedRB = true;
                        cursorActive = false;
                        psyPowerOff.Play(volume, pitch, pan);
                    }

                    // The A release is only noted while on the ground. This keeps a held A
                    // from firing a jump on landing.
                    if (GamePad.GetState(aktiv).Buttons.A == ButtonState.Released && groundContact == true)
                    {
                        pressedA = false;
                    }

                    // X is re-armed only after a swing has fully ended, so holding X gives one
                    // swing per press.
                    if (GamePad.GetState(aktiv).Buttons.X == ButtonState.Released && swordSwing == 0)
                    {
                        pressedX = false;
                    }

                    // Crouching is cleared each frame and set again below while down is held.
                    // During a swing it is kept as the swing began.
                    if (playerCrouching == true && swordSwing < 1)
                    {
                        playerCrouching = false;
                    }

                    if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                    {
                        if(groundContact == true && swordSwing < 1 && cursorActive == false)
                        {
                            playerCrouching = true;
                        }
                    }
                    // Walking is read only while the cursor is off; in cursor mode the stick
                    // steers the cursor instead.
                    moveRight = false;
                    moveLeft = false;
                    if (cursorActive == false)
                    {
                        if (GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5)
                        {
                            moveLeft = true;
                        }
                        if (GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5)
                        {
                            moveRight = true;
                        }
                    }

                    // Left and right together cancel out, and the player counts as standing.
                    if(moveLeft == true && moveRight == true)
                    {
                        moveLeft = false;
                        moveRight = false;
                    }

                    // playerFacing 1 is right and 0 is left; it also picks the side for the sword
                    // hitbox.
                    if(moveRight == true) playerFacing = 1;
                    if(moveLeft == true) playerFacing = 0;
                    // Rising: a negative momentum moves the player up one pixel at a time, as many
                    // pixels as its size. Bumping into a type 1 cell undoes that pixel and zeroes
                    // momentum, which also ends the loop because its bound is re-read each pass.
                    // Only type 1 cells stop upward movement here.
                    if(playerMomentum < 0)
                    {
                        groundContact = false;
                        for (int i = 0; i < playerMomentum * -1; i++)
                        {
                            if(playerMomentum != 0)
                            {
                                playerY -= 1;

                                for(int j = 0; j < stageSize; j += 1)
                                {
                                    int tempSolidtype = platformType[levelObjects[j]];
                                    int tempObjectX = objectX[j];
                                    int tempObjectY = objectY[j];

                                    if(tempSolidtype == 1)
                                    {
                                        // The player's box spans playerX+playerBBX to
                                        // playerX+124-playerBBX across and playerY to playerY+186
                                        // down. A cell is 62 pixels square at objectX, objectY.
                                        // The player-to-cell tests below use these two boxes.
                                        if(playerX + 124 - playerBBX > tempObjectX && playerX + playerBBX < tempObjectX + 62 && playerY + 186 > tempObjectY && playerY < tempObjectY + 62)
                                        {
                                            playerY += 1;
                                            playerMomentum = 0;
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }

                    // Walking needs ground contact, so there is no steering in the air. Each of
                    // the playerSpeed steps moves one pixel and is checked against every type 1
                    // cell, and x is held at 1109 or less.
                    if (moveRight == true && playerCrouching == false && groundContact == true && swordSwing < 1)
                    {
                        for (int i = 0; i < playerSpeed; i++)
                        {
                            playerX += 1;

                            if(playerX > 1109) playerX = 1109;

                            for(int j = 0; j < stageSize; j += 1)
                            {
                                int tempSolidtype = platformType[levelObjects[j]];
                                int tempObjectX = objectX[j];
                                int tempObjectY = objectY[j];

                                if(tempSolidtype == 1)
                                {
                                    if(playerX + 124 - playerBBX > tempObjectX && playerX + playerBBX < tempObjectX + 62 && playerY + 186 > tempObjectY && playerY < tempObjectY + 62)
                                    {
                                        // Step-up: if the player's feet are less than 15 pixels
                                        // below the top of the cell touched, the player is lifted
                                        // onto it; otherwise the cell acts as a wall. With a cell
                                        // top at 422, feet at 430 lift the player to playerY 236,
                                        // while feet at 440 stop the walk.
                                        if(playerY + 186 < tempObjectY + 15)
                                        {
                                            playerY = tempObjectY - 186;
                                        }
                                        if(playerY + 186 >= tempObjectY + 15)
                                        {
                                            // Places the player's right edge exactly on the cell's
                                            // left edge.
                                            playerX = tempObjectX - (124 - playerBBX);
                                        }
                                    }
                                }
                            }
                            
                        }
                    }

                    if (moveLeft == true && playerCrouching == false && groundContact == true && swordSwing < 1)
                    {
                        for (int i = 0; i < playerSpeed; i++)
                        {
                            playerX -= 1;

                            // x is held at 25 or more.
                            if(playerX < 25) playerX = 25;

                            for(int j = 0; j < stageSize; j += 1)
                            {
                                int tempSolidtype = platformType[levelObjects[j]];
                                int tempObjectX = objectX[j];
                                int tempObjectY = objectY[j];

                                if(tempSolidtype == 1)
                                {
                                    if(playerX + 124 - playerBBX > tempObjectX && playerX + playerBBX < tempObjectX + 62 && playerY + 186 > tempObjectY && playerY < tempObjectY + 62)
                                    {
                                        if(playerY + 186 < tempObjectY + 15)
                                        {
                                            playerY = tempObjectY - 186;
                                        }
                                        if(playerY + 186 >= tempObjectY + 15)
                                        {
                                            // Places the player's left edge exactly on the cell's
                                            // right edge.
                                            playerX = tempObjectX + (62 - playerBBX);
                                        }
                                    }
                                }
                            }
                            
                        }
                    }

                    // Gravity adds to momentum each frame, up to maxGravitySpeed. It runs after
                    // the rising step, so upward speed set this frame moves the player on the next
                    // one.
                    playerMomentum += gravitySpeed;
                    if(playerMomentum > maxGravitySpeed) playerMomentum = maxGravitySpeed;

                    // Falling: ground contact is assumed lost, and the player drops one pixel at a
                    // time until it meets any cell with a positive platform type. Landing snaps
                    // the feet onto the cell top, zeroes momentum (ending the loop) and records
                    // the cell in playerBlockContact. The object movers read that field to carry
                    // the player, and the cursor reads it to avoid grabbing the floor.
                    if (playerMomentum > 0)
                    {
                        groundContact = false;
                        for (int i = 0; i < playerMomentum; i++)
                        {
                            if(groundContact == false)
                            {
                                playerY += 1;

                                for(int j = 0; j < stageSize; j += 1)
                                {
                                    int tempSolidtype = platformType[levelObjects[j]];
                                    int tempObjectX = objectX[j];
                                    int tempObjectY = objectY[j];

                                    // The held block is skipped as ground unless its code is 191.
                                    // A cell counts only while the player's feet are still above
                                    // its bottom edge.
                                    if ((cursorBlock != j || levelObjects[j] == 191) && playerMomentum > 0 && tempSolidtype > 0)
                                    {
                                        if(playerX + 124 - playerBBX > tempObjectX && playerX + playerBBX < tempObjectX + 62 && playerY + 186 > tempObjectY && playerY < tempObjectY + 62)
                                        {
                                            if(playerY + 185 < tempObjectY + 62)
                                            {
                                                playerY = tempObjectY - 186;
                                                groundContact = true;
                                                playerMomentum = 0;
                                                playerBlockContact = j;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A jump needs both pressedJump and pressedA clear. pressedJump is cleared on
                    // landing, and pressedA on a release seen while grounded.
                    if(groundContact == true) pressedJump = false;

                    if(cursorActive == false)
                    {
                        // A jump adds -20 to momentum. The rising step spends it as upward
                        // movement over the next frames while gravity pays it back.
                        if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && pressedA == false && groundContact == true && pressedJump == false && swordSwing < 1)
                        {
                            playerMomentum += -20;
                            pressedA = true;
                            pressedJump = true;
                            groundContact = false;
                            playerCrouching = false;
                        }

                        // X starts a 21-frame swing when the sword is owned. The counter falls by
                        // one per frame near the end of the simulation, and the hitbox is tested
                        // on every frame it is above 0.
                        if(GamePad.GetState(aktiv).Buttons.X == ButtonState.Pressed && pressedX == false && swordSwing < 1 && hasSword == true)
                        {
                            swordSwing = 21;
                            pressedX = true;
                        }
                        
                    }

                    // Cursor mode: the stick or D-pad moves the cursor 8 pixels per frame on each
                    // axis.
                    if(cursorActive == true)
                    {
                        if (GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5)
                        {
                            cursorX -= 8;
                        }
                        if (GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5)
                        {
                            cursorX += 8;
                        }
                        if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5)
                        {
                            cursorY += 8;
                        }
                        if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5)
                        {
                            cursorY -= 8;
                        }

                        // While nothing is held, cursorClear says whether the cursor is within 25
                        // pixels of a movable cell (objectMovable 1). The cell the player stands
                        // on doesn't count.
                        if(cursorBlock < 0)
                        {
                            cursorClear = false;
                            for(int i = 0; i < stageSize; i += 1)
                            {
                                int tempMovable = objectMovable[levelObjects[i]];
                                int tempObjectX = objectX[i];
                                int tempObjectY = objectY[i];

                                if(playerBlockContact != i && cursorBlock < 0 && tempMovable == 1)
                                {
                                    if(cursorX > tempObjectX - 25 && cursorX < tempObjectX + 25 && cursorY > tempObjectY - 25 && cursorY < tempObjectY + 25)
                                    {
                                        cursorClear = true;
                                    }
                                }
                            }
                        }

                        // A grabs the first movable cell within 25 pixels of the cursor on both
                        // axes. A cell the player stands on may be grabbed only if its code is
                        // 191. With the cursor at (600, 300), a movable cell at (590, 310) is
                        // picked.
                        if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && pressedA == false && cursorBlock < 0)
                        {
                            for(int i = 0; i < stageSize; i += 1)
                            {
                                int tempMovable = objectMovable[levelObjects[i]];
                                int tempObjectX = objectX[i];
                                int tempObjectY = objectY[i];

                                if((playerBlockContact != i || levelObjects[i] == 191) && cursorBlock < 0 && tempMovable == 1)
                                {
                                    if(cursorX > tempObjectX - 25 && cursorX < tempObjectX + 25 && cursorY > tempObjectY - 25 && cursorY < tempObjectY + 25)
                                    {
                                        cursorBlock = i;
                                    }
                                }
                            }
                            
                            pressedA = true;
                        }

                        // While a block is held, cursorClear says whether it may be dropped at the
                        // cursor. It must not overlap the player's box or lie within 58 pixels of
                        // any other non-empty cell except codes 41, 61 and 267. With the cursor at
                        // x 600, a cell at x 655 blocks the drop but one at 658 doesn't.
                        if(cursorBlock > -1)
                        {
                            cursorClear = true;
                            if(cursorX + 62 > playerX + playerBBX && cursorX < playerX + 124 - playerBBX && cursorY + 62 > playerY && cursorY < playerY + 186)
                            {
                                cursorClear = false;
                            }

                            if(cursorClear == true)
                            {
                                for(int i = 0; i < stageSize; i += 1)
                                {
                                    clearOK = false;
                                    if(levelObjects[i] == 41 || levelObjects[i] == 61) clearOK = true;
                                    if(levelObjects[i] == 267) clearOK = true;

                                    if(i != cursorBlock && levelObjects[i] > 0 && clearOK == false)
                                    {
                                        if(cursorX + 58 > objectX[i] && cursorX < objectX[i] + 58 && cursorY + 58 > objectY[i] && cursorY < objectY[i] + 58)
                                        {
                                            cursorClear = false;
                                        }
                                    }
                                }
                            }
                        }

                        // A drops the held block only where cursorClear allows; the block stays
                        // where it was moved.
                        if(GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && pressedA == false && cursorBlock > -1)
                        {
                            if(cursorClear == true)
                            {
                                cursorBlock = -1;
                            }
                            
                            pressedA = true;
                        }

                        // The cursor is kept inside x 50 to 1205 and y 45 to 615.
                        if(cursorX < 50) cursorX = 50;
                        if(cursorX > 1205) cursorX = 1205;
                        if(cursorY < 45) cursorY = 45;
                        if(cursorY > 615) cursorY = 615;

                        // The held block's position is rewritten from the cursor every frame.
                        if(cursorBlock > -1)
                        {
                            objectX[cursorBlock] = cursorX;
                            objectY[cursorBlock] = cursorY;
                        }
                    }
                
                }

                // Object pass: every cell runs its code's rules each frame, even while the player
                // is dead. objectMoveOffScn and objectMoveType are indexed by the cell's code.
                // Most branches keep their state in objectMove (a counter or phase) and objectDir
                // (0 or 1).
                for (int i = 0; i < stageSize; i += 1)
                {
                    int tempBlockType = levelObjects[i];

                    // Codes whose off-screen rule is 2 lose their health once they leave x -10 to
                    // 1300.
                    if(objectMoveOffScn[tempBlockType] == 2 && (objectX[i] <= -10 || objectX[i] >= 1300))
                    {
                        monsterHP[i] = 0;
                    }

                    // A dead code 55 becomes code 54 with health 99, placed one cell left of cell
                    // i+10 at the same height, and its animation timer restarts. When that timer
                    // next passes 59, the animation pass turns it back into 55 aimed at the
                    // player. It therefore returns 60 frames after dying.
                    if(tempBlockType == 55 && monsterHP[i] < 1)
                    {
                        levelObjects[i] = 54;
                        monsterHP[i] = 99;
                        objectX[i] = objectX[i + 10] - 62;
                        objectY[i] = objectY[i + 10];
                        objectAnimationTimer[i] = 0;
                    }

                    // A dead code 61 is revived with health 98 at the top of the screen, y 50.
                    if(tempBlockType == 61 && monsterHP[i] < 1)
                    {
                        monsterHP[i] = 98;
                        objectY[i] = 50;
                        objectAnimationTimer[i] = 0;
                    }

                    // Which cells move: off-screen rule 1 or 2 always moves. Rule 0 moves only
                    // while the cell is inside x -10 to 1300 and y -10 to 675. Any other rule
                    // value never moves.
                    if(objectMoveOffScn[tempBlockType] == 1 || objectMoveOffScn[tempBlockType] == 2 || (objectMoveOffScn[tempBlockType] == 0 && objectX[i] > -10 && objectX[i] < 1300 && objectY[i] > -10 && objectY[i] < 675))
                    {
                        // Move type 1 walks 3 pixels a frame and turns after about 200 pixels,
                        // tracking distance in objectMove. Starting at 0 in direction 0,
                        // objectMove reaches 201 after 67 frames and the direction flips. The
                        // collision pass also flips it on hitting a solid cell. The player is
                        // moved with it when playerBlockContact is this cell and groundContact is
                        // false.
                        if(objectMoveType[tempBlockType] == 1)
                        {
                            
                            if(objectMove[i] > 200)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 3;
                                if(playerBlockContact == i && groundContact == false) playerX += 3;
                                objectMove[i] += 3;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 3;
                                if(playerBlockContact == i && groundContact == false)  playerX -= 3;
                                objectMove[i] -= 3;
                            }
                        }

                        // Move type 2 is the vertical version of type 1: direction 0 rises and 1
                        // sinks, over about 200 pixels.
                        if(objectMoveType[tempBlockType] == 2)
                        {
                            
                            if(objectMove[i] > 200)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectY[i] -= 3;
                                if(playerBlockContact == i && groundContact == false)  playerY -= 3;
                                objectMove[i] += 3;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectY[i] += 3;
                                if(playerBlockContact == i && groundContact == false)  playerY += 3;
                                objectMove[i] -= 3;
                            }
                        }

                        // Move type 3 is like type 1 over about 372 pixels, six cells.
                        if(objectMoveType[tempBlockType] == 3)
                        {
                            
                            if(objectMove[i] > 372)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 3;
                                if(playerBlockContact == i && groundContact == false)  playerX += 3;
                                objectMove[i] += 3;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 3;
                                if(playerBlockContact == i && groundContact == false)  playerX -= 3;
                                objectMove[i] -= 3;
                            }
                        }

                        // Move type 4 moves vertically over about 372 pixels; direction 0 sinks
                        // first.
                        if(objectMoveType[tempBlockType] == 4)
                        {
                            
                            if(objectMove[i] > 372)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectY[i] += 3;
                                if(playerBlockContact == i && groundContact == false)  playerY += 3;
                                objectMove[i] += 3;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectY[i] -= 3;
                                if(playerBlockContact == i && groundContact == false)  playerY -= 3;
                                objectMove[i] -= 3;
                            }
                        }

                        // Move type 5 chases the player 3 pixels a frame on each axis, aiming one
                        // cell below playerY. objectDir only records which way it faces; the
                        // collision pass nudges it out of walls instead of turning it.
                        if(objectMoveType[tempBlockType] == 5)
                        {
                            if(playerX > objectX[i])
                            {
                                objectX[i] += 3;
                            }

                            if(playerY + 62 > objectY[i])
                            {
                                objectY[i] += 3;
                            }

                            if(playerX < objectX[i])
                            {
                                objectX[i] -= 3;
                            }

                            if(playerY + 62 < objectY[i])
                            {
                                objectY[i] -= 3;
                            }

                            objectDir[i] = 1;
                            if(playerX > objectX[i]) objectDir[i] = 0;
                        }

                        // Move type 6 chases the player horizontally at 2 pixels a frame and
                        // doesn't turn on walls.
                        if(objectMoveType[tempBlockType] == 6)
                        {
                            if(playerX > objectX[i])
                            {
                                objectX[i] += 2;
                            }

                            if(playerX < objectX[i])
                            {
                                objectX[i] -= 2;
                            }

                            objectDir[i] = 1;
                            if(playerX > objectX[i]) objectDir[i] = 0;
                        }

                        // Move type 7, while alive, traces a rectangle one pixel a frame over a
                        // 960-frame cycle: 300 down, 180 left, 300 up, 180 right, ending where it
                        // began. In the collision pass it shoves solid cells out of its way rather
                        // than stopping.
                        if(objectMoveType[tempBlockType] == 7 && monsterHP[i] > 0)
                        {
                            if(objectMove[i] < 300)
                            {
                                objectMove[i] += 1;
                                objectY[i] += 1;
                            }

                            if(objectMove[i] > 299 && objectMove[i] < 480)
                            {
                                objectMove[i] += 1;
                                objectX[i] -= 1;
                            }

                            if(objectMove[i] > 479 && objectMove[i] < 780)
                            {
                                objectMove[i] += 1;
                                objectY[i] -= 1;
                            }

                            if(objectMove[i] > 779 && objectMove[i] < 960)
                            {
                                objectMove[i] += 1;
                                objectX[i] += 1;
                            }

                            if(objectMove[i] > 959)
                            {
                                objectMove[i] = 0;
                            }

                            objectDir[i] = 1;
                            if(playerX > objectX[i]) objectDir[i] = 0;
                        }

                        // Move type 8: objectMove 1 flies left and 2 flies right, 12 pixels a
                        // frame; 0 stays put. The animation pass sets objectMove to 1 or 2 when
                        // code 54 turns into 55.
                        if(objectMoveType[tempBlockType] == 8)
                        {
                            if(objectMove[i] == 1)
                            {
                                objectX[i] -= 12;
                            }
                            if(objectMove[i] == 2)
                            {
                                objectX[i] += 12;
                            }
                        }

                        // Move type 9 falls 20 pixels a frame. Its buzz plays at most once per 8
                        // frames through laserBuzzTimer, only on screen and while pressedStart is
                        // clear.
                        if(objectMoveType[tempBlockType] == 9)
                        {
                            objectY[i] += 20;
                            if(objectX[i] > 0 && objectX[i] < 1225 && laserBuzzTimer < 1 && pressedStart == false)
                            {
                                laserBuzzSound.Play(volume, pitch, pan);
                                laserBuzzTimer = 8;
                            }

                        }

                        // Move type 10 is a shot tied to the cell on its right (i+10 in columns,
                        // i+1 in rows). When the shot is dead and that cell alive, it reloads
                        // there with health 98 and a 30-frame wait. While waiting, or past x 1194,
                        // it rides on that cell. If the carrier dies or its health goes above 90,
                        // the shot is parked at x -999999 with no health. After the wait it flies
                        // left 8 pixels a frame.
                        if(objectMoveType[tempBlockType] == 10)
                        {
                            if(scrollType > -1)
                            {
                                if(monsterHP[i] < 1 && monsterHP[i + 10] > 0)
                                {
                                    monsterHP[i] = 98;
                                    objectX[i] = objectX[i + 10];
                                    objectY[i] = objectY[i + 10];
                                    objectMove[i] = 30;
                                }

                                if(monsterHP[i] > 0 && (objectMove[i] > 0 || objectX[i] > 1194))
                                {
                                    objectX[i] = objectX[i + 10];
                                    objectY[i] = objectY[i + 10];
                                    objectMove[i] -= 1;
                                    // laserShotTimer spaces shot sounds at least 45 frames apart
                                    // across all shooters.
                                    if(objectMove[i] == 0 && laserShotTimer < 1 && pressedStart == false && objectY[i] > 0 && objectY[i] < 670)
                                    {
                                        laserShot.Play(volume2, pitch, pan);
                                        laserShotTimer = 45;
                                    }

                                    if(monsterHP[i + 10] < 1 || monsterHP[i + 10] > 90)
                                    {
                                        monsterHP[i] = 0;
                                        objectX[i] = -999999;
                                    }
                                }

                                

                                if(monsterHP[i] > 0 && objectMove[i] < 1 && objectX[i] < 1195)
                                {
                                    objectX[i] -= 8;
                                }
                            }

                            if(scrollType < 0)
                            {
                                if(monsterHP[i] < 1 && monsterHP[i + 1] > 0)
                                {
                                    monsterHP[i] = 98;
                                    objectX[i] = objectX[i + 1];
                                    objectY[i] = objectY[i + 1];
                                    objectMove[i] = 30;
                                }

                                if(monsterHP[i] > 0 && (objectMove[i] > 0 || objectX[i] > 1194))
                                {
                                    objectX[i] = objectX[i + 1];
                                    objectY[i] = objectY[i + 1];
                                    objectMove[i] -= 1;
                                    if(objectMove[i] == 0 && laserShotTimer < 1 && pressedStart == false && objectY[i] > 0 && objectY[i] < 670)
                                    {
                                        laserShot.Play(volume2, pitch, pan);
                                        laserShotTimer = 45;
                                    }

                                    if(monsterHP[i + 1] < 1 || monsterHP[i + 1] > 90)
                                    {
                                        monsterHP[i] = 0;
                                        objectX[i] = -999999;
                                    }
                                }

                                if(monsterHP[i] > 0 && objectMove[i] < 1 && objectX[i] < 1195)
                                {
                                    objectX[i] -= 8;
                                }
                            }
                        }

                        // Move type 11 stays still until the view has scrolled past 2980, then
                        // paces 1 pixel a frame over about 868 pixels. In the collision pass it
                        // pushes solid cells ahead of it.
                        if(objectMoveType[tempBlockType] == 11)
                        {
                            if(screenScroll > 2980)
                            {
                                if(objectMove[i] > 868)
                                {
                                    objectDir[i] = 1;
                                }
                                if(objectMove[i] < 0)
                                {
                                    objectDir[i] = 0;
                                }
                            
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 1;
                                if(playerBlockContact == i && groundContact == false) playerX += 1;
                                objectMove[i] += 1;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 1;
                                if(playerBlockContact == i && groundContact == false) playerX -= 1;
                                objectMove[i] -= 1;
                            }
                            }
                            
                        }

                        // Move type 12 drops 5 pixels a frame until the collision pass lands it on
                        // a solid cell.
                        if(objectMoveType[tempBlockType] == 12)
                        {
                            objectY[i] += 5;
                        }

                        // Move type 13 is a slow vertical lift, 1 pixel a frame over about 310
                        // pixels, sinking first.
                        if(objectMoveType[tempBlockType] == 13)
                        {
                            
                            if(objectMove[i] > 310)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectY[i] += 1;
                                if(playerBlockContact == i && groundContact == false) playerY += 1;
                                objectMove[i] += 1;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectY[i] -= 1;
                                if(playerBlockContact == i && groundContact == false) playerY -= 1;
                                objectMove[i] -= 1;
                            }
                        }

                        // Move type 14 mirrors type 10 but is tied to the cell on its left (i-10
                        // in columns, i-1 in rows). It flies right 8 pixels a frame with no
                        // screen-edge test.
                        if(objectMoveType[tempBlockType] == 14)
                        {
                            if(scrollType > -1)
                            {
                                if(monsterHP[i] < 1 && monsterHP[i - 10] > 0)
                                {
                                    monsterHP[i] = 98;
                                    objectX[i] = objectX[i - 10];
                                    objectY[i] = objectY[i - 10];
                                    objectMove[i] = 30;
                                }

                                if(monsterHP[i] > 0 && objectMove[i] > 0)
                                {
                                    objectX[i] = objectX[i - 10];
                                    objectY[i] = objectY[i - 10];
                                    objectMove[i] -= 1;
                                    if(objectMove[i] == 0 && laserShotTimer < 1 && objectY[i] > 0 && objectY[i] < 670)
                                    {
                                        laserShot.Play(volume2, pitch, pan);
                                        laserShotTimer = 45;
                                    }

                                    if(monsterHP[i - 10] < 1 || monsterHP[i - 10] > 90)
                                    {
                                        monsterHP[i] = 0;
                                    }
                                }

                                
                                if(monsterHP[i] > 0 && objectMove[i] < 1)
                                {
                                    objectX[i] += 8;
                                }
                            }

                            if(scrollType < 0)
                            {
                                if(monsterHP[i] < 1 && monsterHP[i - 1] > 0)
                                {
                                    monsterHP[i] = 98;
                                    objectX[i] = objectX[i - 1];
                                    objectY[i] = objectY[i - 1];
                                    objectMove[i] = 30;
                                }

                                if(monsterHP[i] > 0 && objectMove[i] > 0)
                                {
                                    objectX[i] = objectX[i - 1];
                                    objectY[i] = objectY[i - 1];
                                    objectMove[i] -= 1;
                                    if(objectMove[i] == 0 && laserShotTimer < 1 && objectY[i] > 0 && objectY[i] < 670)
                                    {
                                        laserShot.Play(volume2, pitch, pan);
                                        laserShotTimer = 45;
                                    }

                                    if(monsterHP[i - 1] < 1 || monsterHP[i - 1] > 90)
                                    {
                                        monsterHP[i] = 0;
                                    }
                                }

                                
                                if(monsterHP[i] > 0 && objectMove[i] < 1)
                                {
                                    objectX[i] += 8;
                                }
                            }
                        }

                        // Move type 15 is a falling column of five cells, i to i+4. It respawns
                        // only through a head cell of code 88, and only while cell 195 holds code
                        // 3. On respawn all five get health 98, y 50, a 25-frame wait and one
                        // random x = n*62+427-screenScroll, with n from 0 to 10; n 3 at scroll 0
                        // gives 613.
                        if(objectMoveType[tempBlockType] == 15)
                        {
                            if(levelObjects[i] == 88 && monsterHP[i] < 1 && levelObjects[195] == 3)
                            {
                                monsterHP[i] = 98;
                                monsterHP[i + 1] = 98;
                                monsterHP[i + 2] = 98;
                                monsterHP[i + 3] = 98;
                                monsterHP[i + 4] = 98;
                                
                                dice1 = generator.Next(11);
                                dice1 = dice1 * 62;
                                dice1 = dice1 + 427 - screenScroll;

                                objectX[i] = dice1;
                                objectY[i] = 50;

                                objectX[i + 1] = dice1;
                                objectY[i + 1] = 50;

                                objectX[i + 2] = dice1;
                                objectY[i + 2] = 50;

                                objectX[i + 3] = dice1;
                                objectY[i + 3] = 50;

                                objectX[i + 4] = dice1;
                                objectY[i + 4] = 50;

                                objectMove[i] = 25;
                                objectMove[i + 1] = 25;
                                objectMove[i + 2] = 25;
                                objectMove[i + 3] = 25;
                                objectMove[i + 4] = 25;
                            }

                            if(monsterHP[i] > 0 && objectMove[i] > 0)
                            {
                                objectMove[i] -= 1;
                            }

                            // The buzz plays when a waiting count has reached 0, at most once per
                            // 30 frames.
                            if(objectMove[i] == 0 && objectX[i] > 0 && objectX[i] < 1225 && laserBuzzTimer < 1 && pressedStart == false && levelObjects[195] == 3)
                            {
                                laserBuzzSound.Play(volume2, pitch, pan);
                                laserBuzzTimer = 30;
                            }

                            // Fall speed grows with the code: (code - 83) * 2, so code 88 falls 10
                            // pixels a frame and code 92 falls 18. Codes 88 to 92 die on touching
                            // a solid cell in the collision pass, which lets the head respawn the
                            // group.
                            if(monsterHP[i] > 0 && objectMove[i] < 1)
                            {
                                int fallSpeed = (levelObjects[i] - 83) * 2;
                                objectY[i] += fallSpeed;
                            }
                        }

                        // Move type 16 waits until its y is within 31 pixels of playerY, then
                        // (objectMove -1) rushes right 12 pixels a frame. On hitting a solid cell
                        // the collision pass sets objectMove to -2. In vertical stages that moves
                        // the 2 by 2 group (i, i+1, i+20, i+21) to the next code, with health 99
                        // and a count of 25.
                        if(objectMoveType[tempBlockType] == 16)
                        {
                            if(objectMove[i] == 0)
                            {
                                if(objectY[i] > playerY - 31 && objectY[i] < playerY + 31)
                                {
                                    objectMove[i] = -1;
                                }
                            }
                            if(objectMove[i] != 0)
                            {
                                if(objectMove[i] == -2 && scrollType < 0)
                                {
                                    levelObjects[i] += 1;
                                    objectMove[i] = 25;
                                    monsterHP[i] = 99;
                                    objectHitFlash[i] = 0;

                                    levelObjects[i + 1] += 1;
                                    objectMove[i + 1] = 25;
                                    monsterHP[i + 1] = 99;
                                    objectHitFlash[i + 1] = 0;

                                    levelObjects[i + 20] += 1;
                                    objectMove[i + 20] = 25;
                                    monsterHP[i + 20] = 99;
                                    objectHitFlash[i + 20] = 0;

                                    levelObjects[i + 21] += 1;
                                    objectMove[i + 21] = 25;
                                    monsterHP[i + 21] = 99;
                                    objectHitFlash[i + 21] = 0;
                                }
                                if(objectMove[i] == -1)
                                {
                                    objectX[i] += 12;
                                }


                            }

                            
                        }

                        // Move type 17 moves horizontally, 4 pixels a frame over about 930 pixels.
                        if(objectMoveType[tempBlockType] == 17)
                        {
                            if(objectMove[i] > 930)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 4;
                                if(playerBlockContact == i && groundContact == false) playerX += 4;
                                objectMove[i] += 4;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 4;
                                if(playerBlockContact == i && groundContact == false)  playerX -= 4;
                                objectMove[i] -= 4;
                            }
                        }

                        // Move type 18 rises and sinks 7 pixels a frame over about 1116 pixels,
                        // with a 1 in 100 chance each frame of turning early.
                        if(objectMoveType[tempBlockType] == 18)
                        {
                            if(objectMove[i] > 1116)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectY[i] -= 7;
                                if(playerBlockContact == i && groundContact == false)  playerY -= 7;
                                objectMove[i] += 7;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectY[i] += 7;
                                if(playerBlockContact == i && groundContact == false)  playerY += 7;
                                objectMove[i] -= 7;
                            }

                            dice1 = generator.Next(100);
                            if(dice1 == 0)
                            {
                                objectDir[i] += 1;
                                if(objectDir[i] > 1) objectDir[i] = 0;
                            }

                            // Sideways drift goes through gameFlags[0]. When idle, each frame has
                            // a 1 in 10 chance of drifting right (+1) and 1 in 10 of drifting left
                            // (-1). Drifting stops as soon as x leaves 551 to 613.
                            if(gameFlags[0] == 0)
                            {
                                dice1 = generator.Next(10);
                                if(dice1 == 0)
                                {
                                    gameFlags[0] = 1;
                                }

                                if(dice1 == 1)
                                {
                                    gameFlags[0] = -1;
                                }
                            }

                            if(gameFlags[0] != 0)
                            {
                                objectX[i] += gameFlags[0];
                                if(objectX[i] < 551 || objectX[i] > 613)
                                {
                                    gameFlags[0] = 0;
                                }
                            }

                            // gameFlags[1] counts frames. Past 170, the six cells of the group
                            // (two across, three down in rows of 20) switch to codes 135 to 140.
                            // Its health is saved in gameFlags[2] and replaced by 99, and the
                            // count is set to 60, which the type 19 branch counts down.
                            gameFlags[1] += 1;

                            if(gameFlags[1] > 170)
                            {
                                levelObjects[i] = 135;
                                levelObjects[i + 1] = 136;
                                levelObjects[i + 20] = 137;
                                levelObjects[i + 21] = 138;
                                levelObjects[i + 40] = 139;
                                levelObjects[i + 41] = 140;
                                gameFlags[1] = 60;
                                gameFlags[2] = monsterHP[i];
                                monsterHP[i] = 99;
                            }
                        }

                        // Move type 19 counts gameFlags[1] down by one. At 4 it fills cells 594 to
                        // 599 with code 141, started from cells 428, 429, 448, 449, 468, 469 with
                        // directions 1 to 6. At 0 the group returns to codes 123 to 133, gets back
                        // the health saved in gameFlags[2], and the warp sound plays. From 60, the
                        // launch comes 56 frames in.
                        if(objectMoveType[tempBlockType] == 19)
                        {
                            gameFlags[1] -= 1;
                            if(gameFlags[1] == 4)
                            {
                                levelObjects[594] = 141;
                                levelObjects[595] = 141;
                                levelObjects[596] = 141;
                                levelObjects[597] = 141;
                                levelObjects[598] = 141;
                                levelObjects[599] = 141;
                                monsterHP[594] = 98;
                                monsterHP[595] = 98;
                                monsterHP[596] = 98;
                                monsterHP[597] = 98;
                                monsterHP[598] = 98;
                                monsterHP[599] = 98;
                                objectX[594] = objectX[428];
                                objectX[595] = objectX[429];
                                objectX[596] = objectX[448];
                                objectX[597] = objectX[449];
                                objectX[598] = objectX[468];
                                objectX[599] = objectX[469];
                                objectY[594] = objectY[428];
                                objectY[595] = objectY[429];
                                objectY[596] = objectY[448];
                                objectY[597] = objectY[449];
                                objectY[598] = objectY[468];
                                objectY[599] = objectY[469];
                                objectMove[594] = 1;
                                objectMove[595] = 2;
                                objectMove[596] = 3;
                                objectMove[597] = 4;
                                objectMove[598] = 5;
                                objectMove[599] = 6;
                            }

                            if(gameFlags[1] < 1)
                            {
                                levelObjects[i] = 123;
                                levelObjects[i + 1] = 125;
                                levelObjects[i + 20] = 127;
                                levelObjects[i + 21] = 129;
                                levelObjects[i + 40] = 131;
                                levelObjects[i + 41] = 133;
                                gameFlags[1] = 0;
                                monsterHP[i] = gameFlags[2];
                                warpSound.Play(volume, pitch, pan);
                            }
                        }

                        // Move type 20 moves in six directions: 1 up-left, 2 up-right, 5 down-left
                        // and 6 down-right at 6 pixels on each axis; 3 left and 4 right at 9
                        // pixels. Code 141 dies on touching a solid cell.
                        if(objectMoveType[tempBlockType] == 20)
                        {
                            if(objectMove[i] == 1)
                            {
                                objectX[i] -= 6;
                                objectY[i] -= 6;
                            }
                            if(objectMove[i] == 2)
                            {
                                objectX[i] += 6;
                                objectY[i] -= 6;
                            }
                            if(objectMove[i] == 3)
                            {
                                objectX[i] -= 9;
                            }
                            if(objectMove[i] == 4)
                            {
                                objectX[i] += 9;
                            }
                            if(objectMove[i] == 5)
                            {
                                objectX[i] -= 6;
                                objectY[i] += 6;
                            }
                            if(objectMove[i] == 6)
                            {
                                objectX[i] += 6;
                                objectY[i] += 6;
                            }
                        }

                        // Move type 21 waits until its x is within 21 pixels left or 30 pixels
                        // right of playerX, then falls 12 pixels a frame. Landing on a solid cell
                        // sets objectMove -2, which moves its 2 by 2 group to the next code. The
                        // group is i, i+10, i+1, i+11 in columns, or i, i+1, i+20, i+21 in rows.
                        if(objectMoveType[tempBlockType] == 21)
                        {
                            if(objectMove[i] == 0)
                            {
                                if(objectX[i] > playerX - 21 && objectX[i] < playerX + 30)
                                {
                                    objectMove[i] = -1;
                                }
                            }
                            if(objectMove[i] != 0)
                            {
                                if(objectMove[i] == -2)
                                {
                                    if(scrollType > -1)
                                    {
                                        levelObjects[i] += 1;
                                        objectMove[i] = 25;
                                        monsterHP[i] = 99;
                                        objectHitFlash[i] = 0;

                                        levelObjects[i + 10] += 1;
                                        objectMove[i + 10] = 25;
                                        monsterHP[i + 10] = 99;
                                        objectHitFlash[i + 10] = 0;

                                        levelObjects[i + 1] += 1;
                                        objectMove[i + 1] = 25;
                                        monsterHP[i + 1] = 99;
                                        objectHitFlash[i + 1] = 0;

                                        levelObjects[i + 11] += 1;
                                        objectMove[i + 11] = 25;
                                        monsterHP[i + 11] = 99;
                                        objectHitFlash[i + 11] = 0;
                                    }

                                    if(scrollType < 0)
                                    {
                                        levelObjects[i] += 1;
                                        objectMove[i] = 25;
                                        monsterHP[i] = 99;
                                        objectHitFlash[i] = 0;

                                        levelObjects[i + 1] += 1;
                                        objectMove[i + 1] = 25;
                                        monsterHP[i + 1] = 99;
                                        objectHitFlash[i + 1] = 0;

                                        levelObjects[i + 20] += 1;
                                        objectMove[i + 20] = 25;
                                        monsterHP[i + 20] = 99;
                                        objectHitFlash[i + 20] = 0;

                                        levelObjects[i + 21] += 1;
                                        objectMove[i + 21] = 25;
                                        monsterHP[i + 21] = 99;
                                        objectHitFlash[i + 21] = 0;
                                    }
                                }
                                if(objectMove[i] == -1)
                                {
                                    objectY[i] += 12;
                                }


                            }

                        }

                        // Move type 22 rises 5 pixels a frame until stopped by a solid cell above
                        // it.
                        if(objectMoveType[tempBlockType] == 22)
                        {
                            objectY[i] -= 5;
                        }

                        // Move type 23 swings along a V-shaped path, 3 pixels a frame sideways
                        // over about 249 pixels, going down for the first 124 and up after, then
                        // back the same way. It stops while the cursor holds it or the cell to its
                        // left (i-10). From 0 it dips for 42 frames to objectMove 126 and climbs
                        // for 41 more before turning.
                        if(objectMoveType[tempBlockType] == 23 && cursorBlock != i && screenScroll > -1 && cursorBlock != i - 10)
                        {
                            if(objectMove[i] > 248)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 3;
                                if(playerBlockContact == i && groundContact == false) playerX += 3;
                                if(objectMove[i] < 124 && objectMove[i] > -1)
                                {
                                objectY[i] += 3;
                                if(playerBlockContact == i && groundContact == false) playerY += 3;
                                }
                                if(objectMove[i] > 123 && objectMove[i] < 249)
                                {
                                objectY[i] -= 3;
                                if(playerBlockContact == i && groundContact == false) playerY -= 3;
                                }
                                objectMove[i] += 3;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 3;
                                if(playerBlockContact == i && groundContact == false)  playerX -= 3;
                                if(objectMove[i] < 124 && objectMove[i] > -1)
                                {
                                objectY[i] -= 3;
                                if(playerBlockContact == i && groundContact == false) playerY -= 3;
                                }
                                if(objectMove[i] > 123 && objectMove[i] > -1)
                                {
                                objectY[i] += 3;
                                if(playerBlockContact == i && groundContact == false) playerY += 3;
                                }
                                objectMove[i] -= 3;
                            }
                            
                        }

                        // Move type 24 counts gameFlags[0] down. At 0 it sets health 3, reloads
                        // the count with 85 and adds 6 to the cell's code. In column stages it
                        // also adds 7 to 11 to the neighbours i+10, i+1, i+11, i+2, i+12. The type
                        // 25 branch subtracts the same offsets, so the group alternates between
                        // two sets of codes.
                        if(objectMoveType[tempBlockType] == 24)
                        {
                            gameFlags[0] -= 1;
                            if(gameFlags[0] < 1)
                            {
                                monsterHP[i] = 3;
                                gameFlags[0] = 85;
                                levelObjects[i] += 6;

                                if(scrollType > -1)
                                {
                                    levelObjects[i + 10] += 7;
                                    levelObjects[i + 1] += 8;
                                    levelObjects[i + 11] += 9;
                                    levelObjects[i + 2] += 10;
                                    levelObjects[i + 12] += 11;
                                }
                            }

                        }

                        // Move type 25 walks like type 3 while counting gameFlags[0] down. At 0 it
                        // subtracts the type 24 offsets, sets health 99 and reloads the count with
                        // 120.
                        if(objectMoveType[tempBlockType] == 25)
                        {
                            if(objectMove[i] > 372)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 3;
                                if(playerBlockContact == i && groundContact == false) playerX += 3;
                                objectMove[i] += 3;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 3;
                                if(playerBlockContact == i && groundContact == false)  playerX -= 3;
                                objectMove[i] -= 3;
                            }

                            gameFlags[0] -= 1;
                            if(gameFlags[0] < 1)
                            {
                                levelObjects[i] -= 6;
                                monsterHP[i] = 99;
                                gameFlags[0] = 120;

                                if(scrollType > -1)
                                {
                                    levelObjects[i + 10] -= 7;
                                    levelObjects[i + 1] -= 8;
                                    levelObjects[i + 11] -= 9;
                                    levelObjects[i + 2] -= 10;
                                    levelObjects[i + 12] -= 11;
                                }
                            }

                        }

                        // Move type 26: while the player stands on it, its code goes up by one and
                        // objectMove is set to 45.
                        if(objectMoveType[tempBlockType] == 26)
                        {
                            if(playerBlockContact == i)
                            {
                                levelObjects[i] += 1;
                                objectMove[i] = 45;
                            }
                        }

                        // Move type 27 waits out objectMove, then drops 7 pixels a frame, taking
                        // along a player standing on it.
                        if(objectMoveType[tempBlockType] == 27)
                        {
                            if(objectMove[i] > 0)
                            {
                                objectMove[i] -= 1;
                            }
                            if(objectMove[i] < 1)
                            {
                                objectY[i] += 7;
                                if(playerBlockContact == i)
                                {
                                    playerY += 7;
                                }
                            }
                        }

                        // Move type 28 runs while gameFlags[1] is below 180. It drops to y 416 and
                        // walks 4 pixels a frame; once objectMove passes 60, each frame has a 1 in
                        // 30 chance of turning.
                        if(objectMoveType[tempBlockType] == 28 && gameFlags[1] < 180)
                        {
                            if(objectY[i] < 416)
                            {
                                objectY[i] += 7;
                            }

                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 4;
                            }

                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 4;
                            }                            

                            objectMove[i] += 1;
                            if(objectMove[i] > 60)
                            {
                                dice1 = generator.Next(30);
                                if(dice1 < 1)
                                {
                                    objectMove[i] = 0;
                                    objectDir[i] += 1;
                                    if(objectDir[i] > 1) objectDir[i] = 0;
                                }
                            }

                            // After 180 frames on gameFlags[0], each frame has a 1 in 30 chance to
                            // add 12 to the codes of its six cells and clear both flags. The cells
                            // are i, i+1, i+2 down one column and i+10, i+11, i+12 down the next.
                            // The type 29 branch subtracts the same 12.
                            gameFlags[0] += 1;
                            if(gameFlags[0] > 180)
                            {
                                dice1 = generator.Next(30);
                                if(dice1 < 1)
                                {
                                    objectMove[i] = 0;
                                    gameFlags[0] = 0;
                                    gameFlags[1] = 0;
                                    levelObjects[i] += 12;
                                    levelObjects[i + 10] += 12;
                                    levelObjects[i + 1] += 12;
                                    levelObjects[i + 11] += 12;
                                    levelObjects[i + 2] += 12;
                                    levelObjects[i + 12] += 12;
                                }
                            }
                            

                            // When gameFlags[1] reaches 180, cells 238, 248, 258 and 268 get codes
                            // 220 to 223 and health 99, at this object's x and one cell below its
                            // top. From then on this branch stops running, and branches 33, 35 and
                            // 37 advance the count.
                            gameFlags[1] += 1;
                            if(gameFlags[1] > 179)
                            {
                                levelObjects[238] = 220;
                                levelObjects[248] = 221;
                                levelObjects[258] = 222;
                                levelObjects[268] = 223;
                                monsterHP[238] = 99;
                                monsterHP[248] = 99;
                                monsterHP[258] = 99;
                                monsterHP[268] = 99;
                                objectX[238] = objectX[i];
                                objectX[248] = objectX[i];
                                objectX[258] = objectX[i];
                                objectX[268] = objectX[i];
                                objectY[238] = objectY[i] + 62;
                                objectY[248] = objectY[i] + 62;
                                objectY[258] = objectY[i] + 62;
                                objectY[268] = objectY[i] + 62;
                            }
                        }

                        // Move type 29 mirrors type 28 upward: it rises to y 119 or less and
                        // subtracts 12 from its cells' codes. At 180 it places cells 238 and 248
                        // two cells below its top. They get codes 224 and 225 when the player is
                        // at or left of it, or 226 and 227 one cell further right otherwise.
                        if(objectMoveType[tempBlockType] == 29 && gameFlags[1] < 180)
                        {
                            if(objectY[i] > 119)
                            {
                                objectY[i] -= 7;
                            }

                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 4;
                            }

                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 4;
                            }                            

                            objectMove[i] += 1;
                            if(objectMove[i] > 60)
                            {
                                dice1 = generator.Next(30);
                                if(dice1 < 1)
                                {
                                    objectMove[i] = 0;
                                    objectDir[i] += 1;
                                    if(objectDir[i] > 1) objectDir[i] = 0;
                                }
                            }

                            gameFlags[0] += 1;
                            if(gameFlags[0] > 180)
                            {
                                dice1 = generator.Next(30);
                                if(dice1 < 1)
                                {
                                    objectMove[i] = 0;
                                    gameFlags[0] = 0;
                                    gameFlags[1] = 0;
                                    levelObjects[i] -= 12;
                                    levelObjects[i + 10] -= 12;
                                    levelObjects[i + 1] -= 12;
                                    levelObjects[i + 11] -= 12;
                                    levelObjects[i + 2] -= 12;
                                    levelObjects[i + 12] -= 12;
                                }
                            }

                            gameFlags[1] += 1;
                            if(gameFlags[1] > 179 && playerX <= objectX[i])
                            {
                                levelObjects[238] = 224;
                                levelObjects[248] = 225;
                                monsterHP[238] = 99;
                                monsterHP[248] = 99;
                                objectX[238] = objectX[i];
                                objectX[248] = objectX[i];
                                objectY[238] = objectY[i] + 124;
                                objectY[248] = objectY[i] + 124;
                            }
                            if(gameFlags[1] > 179 && playerX > objectX[i])
                            {
                                levelObjects[238] = 226;
                                levelObjects[248] = 227;
                                monsterHP[238] = 99;
                                monsterHP[248] = 99;
                                objectX[238] = objectX[i] + 62;
                                objectX[248] = objectX[i] + 62;
                                objectY[238] = objectY[i] + 124;
                                objectY[248] = objectY[i] + 124;
                            }
                        }

                        // Move types 30 to 33 spread apart while gameFlags[1] is 210 or less and
                        // come back after it. The step depends on whether the player is right of
                        // cell 217: type 30 moves +2 or -8, 31 +4 or -6, 32 +6 or -4, 33 +8 or -2.
                        // The return phase uses the opposite steps.
                        if(objectMoveType[tempBlockType] == 30)
                        {
                            if(gameFlags[1] < 211)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] += 2;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] -= 8;
                                }
                            }
                            if(gameFlags[1] > 210)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] -= 2;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] += 8;
                                }
                            }
                        }

                        if(objectMoveType[tempBlockType] == 31)
                        {
                            if(gameFlags[1] < 211)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] += 4;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] -= 6;
                                }
                            }
                            if(gameFlags[1] > 210)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] -= 4;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] += 6;
                                }
                            }
                        }

                        if(objectMoveType[tempBlockType] == 32)
                        {
                            if(gameFlags[1] < 211)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] += 6;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] -= 4;
                                }
                            }
                            if(gameFlags[1] > 210)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] -= 6;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] += 4;
                                }
                            }
                        }

                        if(objectMoveType[tempBlockType] == 33)
                        {
                            if(gameFlags[1] < 211)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] += 8;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] -= 2;
                                }
                            }
                            if(gameFlags[1] > 210)
                            {
                                if(playerX >= objectX[217])
                                {
                                    objectX[i] -= 8;
                                }
                                if(playerX < objectX[217])
                                {
                                    objectX[i] += 2;
                                }
                            }
                            // Type 33 advances gameFlags[1]. Past 242 it clears cells 238 to 268
                            // and restarts the count at a random 0 to 79, which lets types 28 and
                            // 29 run again. Counting from 180, the spread covers 180 to 210 and
                            // the return 211 to 242.
                            gameFlags[1] += 1;
                            if(gameFlags[1] > 242)
                            {
                                levelObjects[238] = 0;
                                levelObjects[248] = 0;
                                levelObjects[258] = 0;
                                levelObjects[268] = 0;
                                dice1 = generator.Next(80);
                                gameFlags[1] = dice1;
                            }
                        }

                        // Move types 34 to 37 move diagonally in the same two phases. Type 34 goes
                        // down-left 4 and returns up-right 3, and 36 goes down-right 4 and returns
                        // up-left 3. Types 35 and 37 move 2 each way and also advance and reset
                        // gameFlags[1] like type 33.
                        if(objectMoveType[tempBlockType] == 34)
                        {
                            if(gameFlags[1] < 211)
                            {
                                objectX[i] -= 4;
                                objectY[i] += 4;
                            }
                            if(gameFlags[1] > 210)
                            {
                                objectX[i] += 3;
                                objectY[i] -= 3;
                            }
                        }

                        if(objectMoveType[tempBlockType] == 35)
                        {
                            if(gameFlags[1] < 211)
                            {
                                objectX[i] -= 2;
                                objectY[i] += 2;
                            }
                            if(gameFlags[1] > 210)
                            {
                                objectX[i] += 2;
                                objectY[i] -= 2;
                            }
                            gameFlags[1] += 1;
                            if(gameFlags[1] > 242)
                            {
                                levelObjects[238] = 0;
                                levelObjects[248] = 0;
                                levelObjects[258] = 0;
                                levelObjects[268] = 0;
                                dice1 = generator.Next(80);
                                gameFlags[1] = dice1;
                            }
                        }

                        if(objectMoveType[tempBlockType] == 36)
                        {
                            if(gameFlags[1] < 211)
                            {
                                objectX[i] += 4;
                                objectY[i] += 4;
                            }
                            if(gameFlags[1] > 210)
                            {
                                objectX[i] -= 3;
                                objectY[i] -= 3;
                            }
                        }

                        if(objectMoveType[tempBlockType] == 37)
                        {
                            if(gameFlags[1] < 211)
                            {
                                objectX[i] += 2;
                                objectY[i] += 2;
                            }
                            if(gameFlags[1] > 210)
                            {
                                objectX[i] -= 2;
                                objectY[i] -= 2;
                            }

                            gameFlags[1] += 1;
                            if(gameFlags[1] > 242)
                            {
                                levelObjects[238] = 0;
                                levelObjects[248] = 0;
                                levelObjects[258] = 0;
                                levelObjects[268] = 0;
                                dice1 = generator.Next(80);
                                gameFlags[1] = dice1;
                            }
                        }

                        // Move type 38 moves horizontally, 4 pixels a frame over about 434 pixels,
                        // seven cells.
                        if(objectMoveType[tempBlockType] == 38)
                        {
                            
                            if(objectMove[i] > 434)
                            {
                                objectDir[i] = 1;
                            }
                            if(objectMove[i] < 0)
                            {
                                objectDir[i] = 0;
                            }
                             
                            if(objectDir[i] == 0)
                            {
                                objectX[i] += 4;
                                if(playerBlockContact == i && groundContact == false) playerX += 4;
                                objectMove[i] += 4;
                            }
                            if(objectDir[i] == 1)
                            {
                                objectX[i] -= 4;
                                if(playerBlockContact == i && groundContact == false)  playerX -= 4;
                                objectMove[i] -= 4;
                            }


                        }

                        // Move type 39 travels a square clockwise at 3 pixels a frame, about 372
                        // pixels per side: right, down, left, up. objectMove restarts after
                        // passing 1488. In the collision pass it pushes solid cells aside.
                        if(objectMoveType[tempBlockType] == 39)
                        {
                            
                            
                            if(objectMove[i] < 373)
                            {
                                objectMove[i] += 3;
                                objectX[i] += 3;
                            }

                            if(objectMove[i] > 372 && objectMove[i] < 745)
                            {
                                objectMove[i] += 3;
                                objectY[i] += 3;
                            }

                            if(objectMove[i] > 744 && objectMove[i] < 1117)
                            {
                                objectMove[i] += 3;
                                objectX[i] -= 3;
                            }

                            if(objectMove[i] > 1116 && objectMove[i] < 1489)
                            {
                                objectMove[i] += 3;
                                objectY[i] -= 3;
                            }

                            if(objectMove[i] > 1488)
                            {
                                objectMove[i] = 0;
                            }
            

                            objectDir[i] = 1;
                            if(playerX > objectX[i]) objectDir[i] = 0;
                        }

                        // Move type 40 pushes a player in contact with it 6 pixels right per frame
                        // while groundContact is false.
                        if(objectMoveType[tempBlockType] == 40)
                        {
                            if(playerBlockContact == i && groundContact == false) playerX += 6;
                        }

                        // Move type 41 is a projectile aimed at the object in cell 175, removed if
                        // the player has died. Its count in objectMove moves it, at 20, 40, 60, 80
                        // and 100, to a random height 329 + n*31 (n 0 to 5, so 329 to 484), with
                        // the warp sound. From 121 on it flies left 22 pixels a frame.
                        if(objectMoveType[tempBlockType] == 41 && monsterHP[i] > 0)
                        {
                            if(playerHP < 1) monsterHP[i] = 0;
                            objectMove[i] += 1;
                            if(objectMove[i] == 20 || objectMove[i] == 40 || objectMove[i] == 60 || objectMove[i] == 80 || objectMove[i] == 100)
                            {
                                dice1 = generator.Next(6);
                                dice1 = dice1 * 31;
                                objectY[i] = 329 + dice1;
                                objectDir[i] = 1;
                                warpSound.Play(volume, pitch, pan);
                            }

                            if(objectMove[i] > 120)
                            {
                                if(objectDir[i] == 0)
                                {
                                    objectX[i] += 22;
                                }
                                if(objectDir[i] == 1)
                                {
                                    objectX[i] -= 22;
                                }
                                // A hit inside cell 175's box (124 wide, from 46 above to 163
                                // below its y) while it isn't flashing costs it one health. If it
                                // survives, its six cells 175 to 177 and 185 to 187 flash for 35
                                // frames, and gameFlags[0] records the hit.
                                if(objectHitFlash[175] < 1 && objectX[i] > objectX[175] && objectX[i] < objectX[175] + 124 && objectY[i] > objectY[175] - 46 && objectY[i] < objectY[175] + 163)
                                {
                                    monsterHP[175] -= 1;
                                    bossCrySound.Play(volume2, pitch, pan);
                                    if(monsterHP[175] > 0)
                                    {
                                        gameFlags[0] = 1;

                                        objectHitFlash[175] = 35;
                                        objectHitFlash[185] = 35;

                                        objectHitFlash[176] = 35;
                                        objectHitFlash[186] = 35;

                                        objectHitFlash[177] = 35;
                                        objectHitFlash[187] = 35;
                                    }
                                    // When cell 175 runs out of health, all six cells move to
                                    // their next code with a count of 25, the projectile is
                                    // removed and endGameTimer starts. 75 frames later the ending
                                    // screen 90 is shown.
                                    if(monsterHP[175] < 1)
                                    {
                                        monsterHP[175] = 99;
                                        objectMove[175] = 25;
                                        levelObjects[175] += 1;
                                        objectMove[185] = 25;
                                        levelObjects[185] += 1;

                                        objectMove[176] = 25;
                                        levelObjects[176] += 1;
                                        objectMove[186] = 25;
                                        levelObjects[186] += 1;

                                        objectMove[177] = 25;
                                        levelObjects[177] += 1;
                                        objectMove[187] = 25;
                                        levelObjects[187] += 1;

                                        monsterHP[i] = 0;
                                        endGameTimer = 1;
                                    }
                                }
                                // On leaving the screen (x below 0 or above 1290), a shot that
                                // missed restarts its cycle at x 985 (674 + 311); a shot that hit
                                // raises its code by one instead. From x 985 it takes 45 frames at
                                // 22 pixels to pass x 0.
                                if(objectX[i] < 0 || objectX[i] > 1290)
                                {
                                    if(gameFlags[0] == 0)
                                    {
                                        objectMove[i] = 0;
                                        objectX[i] = 674 + 311;
                                        objectDir[i] = 1;
                                    }

                                    if(gameFlags[0] == 1)
                                    {
                                        objectMove[i] = 0;
                                        gameFlags[0] = 0;
                                        levelObjects[i] += 1;
                                        objectDir[i] = 1;
                                    }
                                }
                                
                            }
                        }

                        // Move type 42 works like type 41 but from the top. Its count moves it to
                        // y 55 and a random x 458 + n*31 (n 0 to 9, so 458 to 737). From 121 on it
                        // dives down and left 22 pixels a frame on each axis.
                        if(objectMoveType[tempBlockType] == 42 && monsterHP[i] > 0)
                        {
                            if(playerHP < 1) monsterHP[i] = 0;
                            objectMove[i] += 1;
                            if(objectMove[i] == 20 || objectMove[i] == 40 || objectMove[i] == 60 || objectMove[i] == 80 || objectMove[i] == 100)
                            {
                                objectY[i] = 55;

                                dice1 = generator.Next(10);
                                dice1 = dice1 * 31;
                                objectX[i] = 458 + dice1;

                                objectDir[i] = 1;

                                warpSound.Play(volume, pitch, pan);
                            }

                            if(objectMove[i] > 120)
                            {
                                if(objectDir[i] == 0)
                                {
                                    objectX[i] += 22;
                                    objectY[i] += 22;
                                }
                                if(objectDir[i] == 1)
                                {
                                    objectX[i] -= 22;
                                    objectY[i] += 22;
                                }
                                // Past y 610, or below 483 while left of x 303, a coin flip either
                                // restarts it at (422, 55) or lowers its code by one and moves it
                                // to x 980. Type 41 raises its code by one when it hits.
                                if(objectY[i] > 610 || (objectX[i] < 303 && objectY[i] > 483))
                                {
                                    dice2 = generator.Next(2);
                                    if(dice2 == 0)
                                    {
                                        objectMove[i] = 0;
                                        objectX[i] = 422;
                                        objectY[i] = 55;
                                        objectDir[i] = 1;
                                    }

                                    
                                    if(dice2 == 1)
                                    {
                                        objectMove[i] = 0;
                                        gameFlags[0] = 0;
                                        levelObjects[i] -= 1;
                                        objectDir[i] = 1;
                                        objectX[i] = 980;
                                    }
                                }
                                
                            }
                        }
                    }
                }

                // Sword hitbox: one cell wide and two tall, just beyond the player's 124-pixel box
                // on the facing side; a crouch lowers it by one cell. Facing right at playerX 300,
                // it spans x 424 to 486.
                if(swordSwing > 0)
                {
                    if(playerFacing == 1 && playerCrouching == false)
                    {
                        swordLeft = playerX + 124;
                        swordRight = playerX + 186;
                        swordTop = playerY;
                        swordBottom = playerY + 124;
                    }

                    if(playerFacing == 0 && playerCrouching == false)
                    {
                        swordLeft = playerX - 62;
                        swordRight = playerX;
                        swordTop = playerY;
                        swordBottom = playerY + 124;
                    }

                    if(playerFacing == 1 && playerCrouching == true)
                    {
                        swordLeft = playerX + 124;
                        swordRight = playerX + 186;
                        swordTop = playerY + 62;
                        swordBottom = playerY + 186;
                    }

                    if(playerFacing == 0 && playerCrouching == true)
                    {
                        swordLeft = playerX - 62;
                        swordRight = playerX;
                        swordTop = playerY + 62;
                        swordBottom = playerY + 186;
                    }

                    // Sword against cells. objectSize widens the target for multi-cell objects:
                    // size 1 is 124 wide, size 3 is 124 by 124, size 2 is 124 by 186. Only cells
                    // with health 1 to 97 that aren't flashing can be struck.
                    for (int i = 0; i < stageSize; i += 1)
                    {
                        int tempSize = objectSize[levelObjects[i]];
                        int extraWidth = 0;
                        int extraHeight = 0;
                        if(tempSize == 1) 
                        {
                            extraWidth = 62;
                        }
                        if(tempSize == 3) 
                        {
                            extraWidth = 62;
                            extraHeight = 62;
                        }
                        if(tempSize == 2) 
                        {
                            extraWidth = 62;
                            extraHeight = 124;
                        }

                        int tempObjectX = objectX[i];
                        int tempObjectY = objectY[i];
                        if(monsterHP[i] < 98 && monsterHP[i] > 0 && objectHitFlash[i] < 1 && swordRight > tempObjectX && swordLeft < tempObjectX + 62 + extraWidth && swordBottom > tempObjectY && swordTop < tempObjectY + 62 + extraHeight)
                        {
                            // Health of exactly 90 is armour: it gives a clash sound at most every
                            // 30 frames and no damage.
                            if(monsterHP[i] == 90)
                            {
                                if(swordClashTimer < 1 && pressedStart == false)
                                {
                                    swordClashSound.Play(volume2, pitch, pan);
                                    swordClashTimer = 30;
                                }
                            }
                            // Below 90 a hit costs 1 health, or 2 when swordStrength is above 58,
                            // which takes 59 frames without swinging to build. swordStrength is
                            // zeroed at the end of every swing frame, so only a hit on a swing's
                            // first frame gets the bonus.
                            if(monsterHP[i] < 90)
                            {
                                monsterHP[i] -= 1;
                                if(swordStrength > 58) monsterHP[i] -= 1;
                                if(enemyHitTimer < 1 && pressedStart == false)
                                {
                                    enemyHitSound.Play(volume, pitch, pan);
                                    enemyHitTimer = 30;
                                }

                                // A survivor flashes for 35 frames, and the flash is copied to
                                // every cell of its group so the whole sprite flashes. Flashing
                                // cells are skipped, so a 21-frame swing hits one object once.
                                if(monsterHP[i] > 0)
                                {
                                    
                                    objectHitFlash[i] = 35;
                                    if(tempSize == 1)
                                    {
                                        objectHitFlash[i + 10] = 35;
                                    }

                                    if(tempSize == 3)
                                    {
                                        if(scrollType > -1)
                                        {
                                            objectHitFlash[i + 10] = 35;
                                            objectHitFlash[i + 1] = 35;
                                            objectHitFlash[i + 11] = 35;
                                        }

                                        if(scrollType < 0)
                                        {
                                            objectHitFlash[i + 1] = 35;
                                            objectHitFlash[i + 20] = 35;
                                            objectHitFlash[i + 21] = 35;
                                        }
                                    }

                                    if(tempSize == 2)
                                    {
                                        if(scrollType > -1)
                                        {
                                            objectHitFlash[i + 10] = 35;
                                            objectHitFlash[i + 1] = 35;
                                            objectHitFlash[i + 11] = 35;
                                            objectHitFlash[i + 2] = 35;
                                            objectHitFlash[i + 12] = 35;
                                        }

                                        if(scrollType < 0)
                                        {
                                            objectHitFlash[i + 1] = 35;
                                            objectHitFlash[i + 20] = 35;
                                            objectHitFlash[i + 21] = 35;
                                            objectHitFlash[i + 40] = 35;
                                            objectHitFlash[i + 41] = 35;
                                        }
                                    }
                                    
                                }
                                

                                // Defeat moves the lead cell and its group to the next code and
                                // sets objectMove to 25, the count move type -1 runs down before
                                // emptying a cell. The lead takes its new code's base health, and
                                // the group cells take 99. The group offsets follow the layout
                                // described in the position step.
                                if(monsterHP[i] < 1)
                                {
                                    levelObjects[i] += 1;
                                    objectMove[i] = 25;
                                    monsterHP[i] = monsterBaseHP[levelObjects[i]];
                                    objectHitFlash[i] = 0;

                                    if(tempSize == 1)
                                    {
                                        levelObjects[i + 10] += 1;
                                        objectMove[i + 10] = 25;
                                        monsterHP[i + 10] = 99;
                                        objectHitFlash[i + 10] = 0;
                                    }

                                    if(tempSize == 3)
                                    {
                                        if(scrollType > -1)
                                        {
                                            levelObjects[i + 10] += 1;
                                            objectMove[i + 10] = 25;
                                            monsterHP[i + 10] = 99;
                                            objectHitFlash[i + 10] = 0;

                                            levelObjects[i + 1] += 1;
                                            objectMove[i + 1] = 25;
                                            monsterHP[i + 1] = 99;
                                            objectHitFlash[i + 1] = 0;

                                            levelObjects[i + 11] += 1;
                                            objectMove[i + 11] = 25;
                                            monsterHP[i + 11] = 99;
                                            objectHitFlash[i + 11] = 0;
                                        }

                                        if(scrollType < 0)
                                        {
                                            levelObjects[i + 1] += 1;
                                            objectMove[i + 1] = 25;
                                            monsterHP[i + 1] = 99;
                                            objectHitFlash[i + 1] = 0;

                                            levelObjects[i + 20] += 1;
                                            objectMove[i + 20] = 25;
                                            monsterHP[i + 20] = 99;
                                            objectHitFlash[i + 20] = 0;

                                            levelObjects[i + 21] += 1;
                                            objectMove[i + 21] = 25;
                                            monsterHP[i + 21] = 99;
                                            objectHitFlash[i + 21] = 0;
                                        }
                                    }

                                    if(tempSize == 2)
                                    {
                                        if(scrollType > -1)
                                        {
                                            levelObjects[i + 10] += 1;
                                            objectMove[i + 10] = 25;
                                            monsterHP[i + 10] = 99;
                                            objectHitFlash[i + 10] = 0;

                                            levelObjects[i + 1] += 1;
                                            objectMove[i + 1] = 25;
                                            monsterHP[i + 1] = 99;
                                            objectHitFlash[i + 1] = 0;

                                            levelObjects[i + 11] += 1;
                                            objectMove[i + 11] = 25;
                                            monsterHP[i + 11] = 99;
                                            objectHitFlash[i + 11] = 0;

                                            levelObjects[i + 2] += 1;
                                            objectMove[i + 2] = 25;
                                            monsterHP[i + 2] = 99;
                                            objectHitFlash[i + 2] = 0;

                                            levelObjects[i + 12] += 1;
                                            objectMove[i + 12] = 25;
                                            monsterHP[i + 12] = 99;
                                            objectHitFlash[i + 12] = 0;
                                        }

                                        if(scrollType < 0)
                                        {
                                            levelObjects[i + 1] += 1;
                                            objectMove[i + 1] = 25;
                                            monsterHP[i + 1] = 99;
                                            objectHitFlash[i + 1] = 0;

                                            levelObjects[i + 20] += 1;
                                            objectMove[i + 20] = 25;
                                            monsterHP[i + 20] = 99;
                                            objectHitFlash[i + 20] = 0;

                                            levelObjects[i + 21] += 1;
                                            objectMove[i + 21] = 25;
                                            monsterHP[i + 21] = 99;
                                            objectHitFlash[i + 21] = 0;

                                            levelObjects[i + 40] += 1;
                                            objectMove[i + 40] = 25;
                                            monsterHP[i + 40] = 99;
                                            objectHitFlash[i + 40] = 0;

                                            levelObjects[i + 41] += 1;
                                            objectMove[i + 41] = 25;
                                            monsterHP[i + 41] = 99;
                                            objectHitFlash[i + 41] = 0;
                                        }
                                    }

                                    // Defeating a cell whose new code is 42 to 53 clears cells 541
                                    // to 543 and places exit code 3 in cell 591 with health 99.
                                    if(levelObjects[i] > 41 && levelObjects[i] < 54)
                                    {
                                        levelObjects[543] = 0;
                                        levelObjects[542] = 0;
                                        levelObjects[541] = 0;
                                        levelObjects[591] = 3;
                                        monsterHP[591] = 99;
                                    }

                                    // New codes 196 to 219 clear cells 493 and 503 and the four
                                    // cells 238 to 268 that types 28 and 29 place.
                                    if(levelObjects[i] > 195 && levelObjects[i] < 220)
                                    {
                                        monsterHP[493] = 0;
                                        levelObjects[493] = 0;
                                        levelObjects[503] = 0;
                                        monsterHP[503] = 0;
                                        levelObjects[503] = 0;
                                        levelObjects[238] = 0;
                                        levelObjects[248] = 0;
                                        levelObjects[258] = 0;
                                        levelObjects[268] = 0;
                                    }

                                    // New code 100 in a row layout moves cell i+2 two cells to the
                                    // right of this cell.
                                    if(levelObjects[i] == 100)
                                    {
                                        if(scrollType < 0)
                                        {
                                            objectX[i + 2] = objectX[i] + 124;
                                            objectY[i + 2] = objectY[i];
                                        }
                                    }

                                    // New code 231 clears every code 234 in a 70-cell span that
                                    // starts two columns right of this cell's column. For cell 253
                                    // that span is cells 270 to 339, columns 27 to 33.
                                    if(levelObjects[i] == 231)
                                    {
                                        dice1 = i / 10;
                                        dice1 = (dice1 * 10) + 20;
                                        dice2 = dice1 + 70;
                                        for (int j = dice1; j < dice2; j += 1)
                                        {
                                            if(levelObjects[j] == 234)
                                            {
                                                levelObjects[j] = 0;
                                                monsterHP[j] = 0;
                                            }
                                        }
                                    }
                                    
                                }
                            }
                            
                        }

                        
                    }

                    swordStrength = 0;
                    
                }




                // Player contact pass. Each cell's box is shrunk by objectHitbox on every side
                // before testing. Everything in this pass, pickups and exits included, waits until
                // playerHitFlash has run out.
                for (int i = 0; i < stageSize; i += 1)
                {
                    int tempBlockType = levelObjects[i];
                    int tempHitbox = objectHitbox[tempBlockType];
                    int tempSolidtype = platformType[tempBlockType];
                    int tempDamage = objectDamageType[tempBlockType];
                    int tempObjectX = objectX[i];
                    int tempObjectY = objectY[i];
                    crouchMod = 0;
                    // crouchMod moves the player's top down by 62 when crouching, so the contact
                    // box is two cells tall instead of three.
                    if(playerCrouching == true) crouchMod = 62;

                    if(playerHitFlash < 1 && playerX + 124 - playerBBX > tempObjectX + tempHitbox && playerX + playerBBX < tempObjectX + 62 - tempHitbox && playerY + 186 > tempObjectY + tempHitbox && playerY + crouchMod < tempObjectY + 62 - tempHitbox)
                    {
                        // Solid cells with health above 89 that aren't held push the player out
                        // sideways. The player goes to the cell's left edge if its x is smaller
                        // than the cell's, or one pixel past the right edge if larger; equal x
                        // values push neither way.
                        if(monsterHP[i] > 89 && cursorBlock != i && tempSolidtype == 1)
                        {
                            if(playerX < tempObjectX)
                            {
                                playerX = tempObjectX - 124 + playerBBX;
                            }

                            if(playerX > tempObjectX)
                            {
                                playerX = tempObjectX + 63 - playerBBX;
                            }
                        }

                        // objectDamageType is the health lost on touching a live cell. In row
                        // layouts, touching code 112 or 116 also sets objectMove -2 on cell i-1 or
                        // i-21, the value the type 16 and 21 branches act on.
                        if(tempDamage > 0 && monsterHP[i] > 0 && playerDead == false)
                        {
                            if (tempBlockType == 112)
                            {
                                if(scrollType < 0)
                                {
                                    objectMove[i - 1] = -2;
                                }
                            }

                            if (tempBlockType == 116)
                            {
                                if(scrollType < 0)
                                {
                                    objectMove[i - 21] = -2;
                                }
                            }

                            // Above 0 health the player gets 35 frames of flashing, during which
                            // no contact counts. At 0 or below the player dies and menuTimer
                            // starts at -200; it then climbs 2 a frame and reaches 300 after 250
                            // frames.
                            playerHP -= tempDamage;
                            if (pressedStart == false)
                            {
                                playerHitSound.Play();
                            }
                            
                            if(playerHP > 0) playerHitFlash = 35;
                            if(playerHP < 1)
                            {
                                playerDead = true;
                                menuTimer = -200;
                            }
                        }

                        // Exit tiles 3 and 97 advance to the next stage and reset the death count,
                        // so the easier layout only applies to a stage the player keeps dying on.
                        // Only the first exit touched in a frame counts, so touching two exit
                        // cells at once advances one stage.
                        if((levelObjects[i] == 3 || levelObjects[i] == 97) && levelStart == false)
                        {
                            // levelStart is acted on at the top of the next frame, so the rest of
                            // this frame still runs on the old stage's cells.
                            currentStage += 1;
                            levelStart = true;
                            playerDeathCount = 0;
                            
                            // Entering the first stage of a group starts its music. A trial run
                            // stops at stage 10 on screen 60, and reaching stage 47 shows screen
                            // 200 first.
                            if(currentStage == 10)
                            {
                                MediaPlayer.Play(level2Theme);
                            }

                            if(currentStage == 20)
                            {
                                MediaPlayer.Play(level3Theme);
                            }

                            if(currentStage == 27)
                            {
                                MediaPlayer.Play(level4Theme);
                            }

                            if(currentStage == 35)
                            {
                                MediaPlayer.Play(level5Theme);
                            }
                            
                            if(currentStage == 10 && Guide.IsTrialMode == true) showScreen = 60;
                            if(currentStage == 47) showScreen = 200;
                        }

                        // Code 11 grants the sword, clears cells 55, 75 and 95 and shows screen
                        // 111.
                        if(levelObjects[i] == 11)
                        {
                            hasSword = true;
                            levelObjects[55] = 0;
                            levelObjects[75] = 0;
                            levelObjects[95] = 0;
                            showScreen = 111;
                        }

                        // Code 13 heals 2, capped at maxPlayerHP, and is removed. At 4 of 5
                        // health, it gives 5.
                        if(levelObjects[i] == 13)
                        {
                            playerHP += 2;
                            if(playerHP > maxPlayerHP) playerHP = maxPlayerHP;
                            levelObjects[i] = 0;
                            if(heartGetTimer < 1 && pressedStart == false)
                            {
                                heartGetSound.Play(volume2, pitch, pan);
                            }
                        }

                        // Code 16 grants the power used by the RB cursor, is removed, and shows
                        // screen 112.
                        if(levelObjects[i] == 16)
                        {
                            hasPower = true;
                            levelObjects[i] = 0;
                            showScreen = 112;
                        }

                        // Code 41 on stages 1 to 9 clears cells 510 to 519 and puts a dead code 55
                        // in cell 543, which the rule for 55 above turns into a waiting 54. It
                        // also revives the six cells zeroed on stage 9: cell 551 with 20 health,
                        // the rest with 99. On stage 34 it clears cell 24.
                        if(levelObjects[i] == 41)
                        {
                            if(currentStage < 10)
                            {
                                levelObjects[510] = 0;
                                levelObjects[511] = 0;
                                levelObjects[512] = 0;
                                levelObjects[513] = 0;
                                levelObjects[514] = 0;
                                levelObjects[515] = 0;
                                levelObjects[516] = 0;
                                levelObjects[517] = 0;
                                levelObjects[518] = 0;
                                levelObjects[519] = 0;

                                levelObjects[543] = 55;
                                monsterHP[543] = 0;

                                monsterHP[551] = 20;
                                monsterHP[552] = 99;
                                monsterHP[553] = 99;

                                monsterHP[561] = 99;
                                monsterHP[562] = 99;
                                monsterHP[563] = 99;

                                showScreen = 114;
                            }

                            if(currentStage == 34)
                            {
                                levelObjects[24] = 0;
                            }
                        }



                    }

                    
                }

                // Falling below y 820 kills the player.
                if(playerY > 820 && playerDead == false)
                {
                    playerDead = true;
                    menuTimer = -200;
                }

                // Horizontal scrolling keeps the player between x 549 and 585 by moving every cell
                // instead. With scroll 100 and playerX 590, tempMove is 5: the player goes back to
                // 585, every cell moves 5 left and scroll becomes 105. Forward scrolling is only
                // tried below maxScreenScroll, and backward only above 0.
                if(scrollType > -1)
                {
                    if(screenScroll < maxScreenScroll && playerX > 585)
                    {
                        int tempMove = playerX - 585;
                        playerX = playerX - tempMove;
                        for (int i = 0; i < stageSize; i += 1)
                        {
                            objectX[i] = objectX[i] - tempMove;
                        }
                        screenScroll += tempMove;
                    }
                }

                if(scrollType > -1)
                {
                    if(playerX < 549 && screenScroll > 0)
                    {
                        int tempMove = 549 - playerX;
                        playerX = playerX + tempMove;
                        for (int i = 0; i < stageSize; i += 1)
                        {
                            objectX[i] = objectX[i] + tempMove;
                        }
                        screenScroll -= tempMove;
                    }
                }

                // Vertical stages of type -1 keep the player's top between y 340 and 360 in the
                // same way, moving cells up or down.
                if(scrollType == -1)
                {
                    if(screenScroll < maxScreenScroll && playerY > 360)
                    {
                        int tempMove = playerY - 360;
                        playerY = playerY - tempMove;
                        for (int i = 0; i < stageSize; i += 1)
                        {
                            objectY[i] = objectY[i] - tempMove;
                        }
                        screenScroll += tempMove;
                    }
                }

                if(scrollType == -1)
                {
                    if(screenScroll > 0 && playerY < 340)
                    {
                        int tempMove = 340 - playerY;
                        playerY = playerY + tempMove;
                        for (int i = 0; i < stageSize; i += 1)
                        {
                            objectY[i] = objectY[i] + tempMove;
                        }
                        screenScroll -= tempMove;
                    }
                }

                // Type -2 uses a higher band, 240 to 260.
                if(scrollType == -2)
                {
                    if(screenScroll < maxScreenScroll && playerY > 260)
                    {
                        int tempMove = playerY - 260;
                        playerY = playerY - tempMove;
                        for (int i = 0; i < stageSize; i += 1)
                        {
                            objectY[i] = objectY[i] - tempMove;
                        }
                        screenScroll += tempMove;
                    }
                }

                if(scrollType == -2)
                {
                    if(screenScroll > 0 && playerY < 240)
                    {
                        int tempMove = 240 - playerY;
                        playerY = playerY + tempMove;
                        for (int i = 0; i < stageSize; i += 1)
                        {
                            objectY[i] = objectY[i] + tempMove;
                        }
                        screenScroll -= tempMove;
                    }
                }
                
                // The swing counter runs down once per frame.
                if(swordSwing > 0) swordSwing -= 1;

                // Per-cell upkeep: flashes count down, and animation timers cycle 0 to 59. When
                // its timer wraps, code 54 relaunches as 55 with health 98. It heads right
                // (objectMove 2) if the player is to its right, left (1) otherwise.
                for (int i = 0; i < stageSize; i += 1)
                {
                    int tempBlockType = levelObjects[i];
                    if(objectHitFlash[i] > 0) objectHitFlash[i] -= 1;
                    objectAnimationTimer[i] += 1;
                    if(objectAnimationTimer[i] > 59)
                    {
                        objectAnimationTimer[i] = 0;
                        if(tempBlockType == 54)
                        {
                            levelObjects[i] = 55;
                            monsterHP[i] = 98;
                            objectMove[i] = 1;
                            if(playerX > objectX[i]) objectMove[i] = 2;
                        }
                    }

                    // Move type -1 is a removal countdown. objectMove, set to 25 on defeat, drops
                    // each frame, and at 0 the cell is emptied. On stage 19 the cell becomes exit
                    // code 3 instead, and cells 170 to 172 and 180 to 182 are cleared. On stage
                    // 26, the end of cell 428 clears eight cells in columns 14 and 15 of rows 4 to
                    // 7.
                    if(objectMoveType[tempBlockType] == -1)
                    {
                        objectMove[i] -= 1;
                        if(objectMove[i] < 1)
                        {
                            levelObjects[i] = 0;
                            monsterHP[i] = 0;
                            if(currentStage == 19)
                            {
                                levelObjects[i] = 3;
                                monsterHP[i] = 99;
                                levelObjects[170] = 0;
                                levelObjects[180] = 0;
                                levelObjects[171] = 0;
                                levelObjects[181] = 0;
                                levelObjects[172] = 0;
                                levelObjects[182] = 0;
                            }
                            if(currentStage == 26 && i == 428)
                            {
                                levelObjects[94] = 0;
                                levelObjects[95] = 0;
                                levelObjects[114] = 0;
                                levelObjects[115] = 0;
                                levelObjects[134] = 0;
                                levelObjects[135] = 0;
                                levelObjects[154] = 0;
                                levelObjects[155] = 0;
                            }
                            
                        }
                        // Code 100 is caught one step before the end: at count 1 it becomes code
                        // 99 with 1 health. Starting from 25, that happens after 24 frames.
                        if(objectMove[i] == 1 && levelObjects[i] == 100)
                        {
                            levelObjects[i] = 99;
                            monsterHP[i] = 1;
                            objectMove[i] = 0;
                        }
                    }

                    // Cell-against-solid pass for every live cell below 99 health. Every other
                    // type 1 cell not held by the cursor is tested against the object's box,
                    // widened by its size. It is a full pair scan, so on a 600-cell stage one live
                    // object costs 600 tests a frame.
                    if(monsterHP[i] > 0 && monsterHP[i] < 99)
                    {
                        for (int j = 0; j < stageSize; j += 1)
                        {
                            bool hitBlock = false;
                            int tempSolidtype = platformType[levelObjects[j]];
                            // tempMoveType and tempObjectSize describe cell i, the object, while
                            // tempSolidtype describes cell j, the wall.
                            int tempMoveType = objectMoveType[levelObjects[i]];
                            int tempObjectSize = objectSize[levelObjects[i]];

                            int extraWidth = 0;
                            int extraHeight = 0;
                            if(tempObjectSize == 1) 
                            {
                                extraWidth = 62;
                            }
                            if(tempObjectSize == 2) 
                            {
                                extraWidth = 62;
                                extraHeight = 124;
                            }
                            if(tempObjectSize == 3) 
                            {
                                extraWidth = 62;
                                extraHeight = 62;
                            }

                            if(j != i && tempSolidtype == 1 && j != cursorBlock)
                        {
                            // Type 5 is nudged 3 pixels away from any wall it overlaps instead of
                            // snapping.
                            if(tempMoveType == 5)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] + 62 + extraWidth < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[i] = objectX[i] - 3;
                                }

                                if(objectX[i] > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[i] = objectX[i] + 3;
                                }

                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[i] + 3;
                                }

                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] + 62 + extraHeight < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[i] - 3;
                                }
                            }
                            // Patrolling types snap flush to the wall they hit and set hitBlock.
                            // The bounce toggle below then reverses them.
                            if(tempMoveType == 1 || tempMoveType == 3 || tempMoveType == 6 || tempMoveType == 16 || tempMoveType == 17 || tempMoveType == 25 || tempMoveType == 28 || tempMoveType == 29 || tempMoveType == 38 || tempMoveType == 41 || tempMoveType == 42)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] + 62 + extraWidth < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[i] = objectX[j] - 62 - extraWidth;
                                    hitBlock = true;
                                }

                                if(objectX[i] > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[i] = objectX[j] + 62;
                                    hitBlock = true;
                                }

                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[j] + 62;
                                    hitBlock = true;
                                }
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] + 62 + extraHeight < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[j] - 62 - extraHeight;
                                    hitBlock = true;
                                }

                                // For type 16, a hit also sets objectMove -2.
                                if(tempMoveType == 16 && hitBlock == true)
                                {
                                    objectMove[i] = -2;
                                }
                            }

                            // Vertical movers snap flush on top or underneath, then on the sides.
                            // Past y 680 they also get objectMove -2, and type 21 gets it on any
                            // hit.
                            if(tempMoveType == 2 || tempMoveType == 4 || tempMoveType == 12 || tempMoveType == 21)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[j] + 62;
                                    hitBlock = true;
                                }
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] + 62 + extraHeight < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[j] - 62 - extraHeight;
                                    hitBlock = true;
                                }
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] + 62 + extraWidth < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[i] = objectX[j] - 62 - extraWidth;
                                    hitBlock = true;
                                }
                                if(objectX[i] > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[i] = objectX[j] + 62;
                                    hitBlock = true;
                                }
                                if(screenScroll > -1 && objectY[i] > 680)
                                {
                                    hitBlock = true;
                                    objectMove[i] = -2;
                                }
                                if(tempMoveType == 21 && hitBlock == true)
                                {
                                    objectMove[i] = -2;
                                }
                            }

                            // Type 22 checks only the ceiling.
                            if(tempMoveType == 22)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectY[i] = objectY[j] + 62;
                                    hitBlock = true;
                                }
                            }

                            // Type 7 moves the solid cell rather than itself: a cell in its path
                            // is pushed to just past its far side.
                            if(tempMoveType == 7)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] + 62 + extraWidth < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[j] = objectX[i] + 124;
                                }

                                if(objectX[i] > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[j] = objectX[i] - 62;
                                }

                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectY[j] = objectY[i] - 62;
                                }

                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] + 62 + extraHeight < objectY[j] + 62)
                                {
                                    objectY[j] = objectY[i] + 186;
                                }
                            }

                            // Types 11 and 39 also push solid cells, placing them flush against
                            // the side they touched.
                            if(tempMoveType == 11 || tempMoveType == 39)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] + 62 + extraWidth < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[j] = objectX[i] + 62;
                                }
                                if(objectX[i] > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectX[j] = objectX[i] - 62;
                                }
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    objectY[j] = objectY[i] - 62;
                                }
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] + 62 + extraHeight < objectY[j] + 62)
                                {
                                    objectY[j] = objectY[i] + 62;
                                }
                            }
                            // These codes die on touching any solid cell, which drives the respawn
                            // rules for 55, 61 and the falling group headed by 88.
                            if(levelObjects[i] == 55 || levelObjects[i] == 61 || levelObjects[i] == 69 || levelObjects[i] == 80 || levelObjects[i] == 81 || (levelObjects[i] > 87 && levelObjects[i] < 93) || levelObjects[i] == 141)
                            {
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] + 62 + extraWidth < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    monsterHP[i] = 0;
                                }

                                if(objectX[i] > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    monsterHP[i] = 0;
                                }

                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] > objectY[j] && objectY[i] < objectY[j] + 62)
                                {
                                    monsterHP[i] = 0;
                                }
                                if(objectX[i] + 62 + extraWidth > objectX[j] && objectX[i] < objectX[j] + 62 && objectY[i] + 62 + extraHeight > objectY[j] && objectY[i] + 62 + extraHeight < objectY[j] + 62)
                                {
                                    monsterHP[i] = 0;
                                }
                            }
                            
                        }

                        // Each solid touched toggles objectDir once; types 5 and 6 never turn this
                        // way.
                        if(hitBlock == true && tempMoveType != 6 && tempMoveType != 5)
                        {
                            objectDir[i] += 1;
                            if(objectDir[i] > 1) objectDir[i] = 0;
                        }
                        
                        
                        }
                    }

                    // Multi-cell objects: after the lead cell moves, its group cells are placed
                    // around it and take its direction and animation timer, using the layout's
                    // neighbour offsets. Size 1 adds the cell to the right (i+10), size 3 a 2 by 2
                    // block, and size 2 a block two wide and three tall.
                    int tempSize = objectSize[levelObjects[i]];

                    if(tempSize == 1)
                    {
                        objectX[i + 10] = objectX[i] + 62;
                        objectY[i + 10] = objectY[i];
                        objectDir[i + 10] = objectDir[i];
                        objectAnimationTimer[i + 10] = objectAnimationTimer[i];
                    }

                    if(tempSize == 3)
                    {
                        if(scrollType > -1)
                        {
                            objectX[i + 10] = objectX[i] + 62;
                            objectY[i + 10] = objectY[i];
                            objectDir[i + 10] = objectDir[i];
                            objectAnimationTimer[i + 10] = objectAnimationTimer[i];

                            objectX[i + 1] = objectX[i];
                            objectY[i + 1] = objectY[i] + 62;
                            objectDir[i + 1] = objectDir[i];
                            objectAnimationTimer[i + 1] = objectAnimationTimer[i];

                            objectX[i + 11] = objectX[i] + 62;
                            objectY[i + 11] = objectY[i] + 62;
                            objectDir[i + 11] = objectDir[i];
                            objectAnimationTimer[i + 11] = objectAnimationTimer[i];
                        }

                        if(scrollType < 0)
                        {
                            objectX[i + 1] = objectX[i] + 62;
                            objectY[i + 1] = objectY[i];
                            objectDir[i + 1] = objectDir[i];
                            objectAnimationTimer[i + 1] = objectAnimationTimer[i];

                            objectX[i + 20] = objectX[i];
                            objectY[i + 20] = objectY[i] + 62;
                            objectDir[i + 20] = objectDir[i];
                            objectAnimationTimer[i + 20] = objectAnimationTimer[i];

                            objectX[i + 21] = objectX[i] + 62;
                            objectY[i + 21] = objectY[i] + 62;
                            objectDir[i + 21] = objectDir[i];
                            objectAnimationTimer[i + 21] = objectAnimationTimer[i];
                        }
                    }

                    if(tempSize == 2)
                    {
                        if(scrollType > -1)
                        {
                            objectX[i + 10] = objectX[i] + 62;
                            objectY[i + 10] = objectY[i];
                            objectDir[i + 10] = objectDir[i];
                            objectAnimationTimer[i + 10] = objectAnimationTimer[i];

                            objectX[i + 1] = objectX[i];
                            objectY[i + 1] = objectY[i] + 62;
                            objectDir[i + 1] = objectDir[i];
                            objectAnimationTimer[i + 1] = objectAnimationTimer[i];

                            objectX[i + 11] = objectX[i] + 62;
                            objectY[i + 11] = objectY[i] + 62;
                            objectDir[i + 11] = objectDir[i];
                            objectAnimationTimer[i + 11] = objectAnimationTimer[i];

                            objectX[i + 2] = objectX[i];
                            objectY[i + 2] = objectY[i] + 124;
                            objectDir[i + 2] = objectDir[i];
                            objectAnimationTimer[i + 2] = objectAnimationTimer[i];

                            objectX[i + 12] = objectX[i] + 62;
                            objectY[i + 12] = objectY[i] + 124;
                            objectDir[i + 12] = objectDir[i];
                            objectAnimationTimer[i + 12] = objectAnimationTimer[i];
                        }

                        if(scrollType < 0)
                        {
                            objectX[i + 1] = objectX[i] + 62;
                            objectY[i + 1] = objectY[i];
                            objectDir[i + 1] = objectDir[i];
                            objectAnimationTimer[i + 1] = objectAnimationTimer[i];

                            objectX[i + 20] = objectX[i];
                            objectY[i + 20] = objectY[i] + 62;
                            objectDir[i + 20] = objectDir[i];
                            objectAnimationTimer[i + 20] = objectAnimationTimer[i];

                            objectX[i + 21] = objectX[i] + 62;
                            objectY[i + 21] = objectY[i] + 62;
                            objectDir[i + 21] = objectDir[i];
                            objectAnimationTimer[i + 21] = objectAnimationTimer[i];

                            objectX[i + 40] = objectX[i];
                            objectY[i + 40] = objectY[i] + 124;
                            objectDir[i + 40] = objectDir[i];
                            objectAnimationTimer[i + 40] = objectAnimationTimer[i];

                            objectX[i + 41] = objectX[i] + 62;
                            objectY[i + 41] = objectY[i] + 124;
                            objectDir[i + 41] = objectDir[i];
                            objectAnimationTimer[i + 41] = objectAnimationTimer[i];
                        }
                    }
                }

                // Sound throttles and the player's flash count down to 0.
                if(laserShotTimer > 0) laserShotTimer -= 1;
                if(swordClashTimer > 0) swordClashTimer -= 1;
                if(playerHitFlash > 0) playerHitFlash -= 1;
                if(enemyHitTimer > 0) enemyHitTimer -= 1;
                if(laserBuzzTimer > 0) laserBuzzTimer -= 1;

                // cursorTimer cycles 0 to 79, and cursorState steps through 0 to 7 every 10
                // frames; timer 35 gives state 3.
                cursorTimer += 1;
                if(cursorTimer > 79) cursorTimer = 0;

                cursorState = cursorTimer / 10;

                // Once a boss defeat sets endGameTimer to 1, it rises each frame. At 76, after 75
                // frames, it switches to ending screen 90 and stops the music.
                if(endGameTimer > 0)
                {
                    endGameTimer += 1;
                    if(endGameTimer > 75)
                    {
                        showScreen = 90;
                        MediaPlayer.Stop();
                    }
                }

                // swordStrength charges by 1 per frame without a swing, up to 60.
                if(swordSwing < 1 && swordStrength < 60) swordStrength += 1;

                // playerY can't go above -115, and reaching that limit zeroes momentum.
                if(playerY < -115)
                {
                    playerY = -115;
                    playerMomentum = 0;
                }

                // playerAnimationTimer cycles 0 to 60 while walking and is held at 0 when standing
                // still.
                playerAnimationTimer += 1;
                if(playerAnimationTimer > 60) playerAnimationTimer = 0;

                standing = false;
                if(moveLeft == false && moveRight == false)
                {
                    standing = true;
                    playerAnimationTimer = 0;
                }

                // While dead, menuTimer climbs 2 a frame, capped at 300.
                if(playerDead == true)
                {
                    menuTimer += 2;
                    if(menuTimer > 300) menuTimer = 300;
                }

                // Walk frames from the timer: 0 to 10 gives phase 0, 11 to 20 phase 1, 21 to 30
                // phase 2, 31 to 40 phase 3, 41 to 50 phase 4, and 51 to 60 phase 2 again. Timer
                // 35 gives phase 3.
                playerAnimationPhase = 0;

                if(playerAnimationTimer > 10 && playerAnimationTimer < 21) playerAnimationPhase = 1;
                if(playerAnimationTimer > 20 && playerAnimationTimer < 31) playerAnimationPhase = 2;
                if(playerAnimationTimer > 30 && playerAnimationTimer < 41) playerAnimationPhase = 3;
                if(playerAnimationTimer > 40 && playerAnimationTimer < 51) playerAnimationPhase = 4;
                if(playerAnimationTimer > 50) playerAnimationPhase = 2;
            }

            // Lets the XNA base class update any registered game components.
            base.Update(gameTime);
        }
    }
}
