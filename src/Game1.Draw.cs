/*
 * Draws one frame of the game as a stack of sprite batches, where each later batch paints over the
 * earlier ones. The stage background is picked by currentStage and shifted by screenScroll, then
 * come the live level objects, the player pose, the lift cursor and its X/O marker, the border,
 * the life and sword bars, and last any full-screen card or menu picked by showScreen. Everything
 * it reads lives in fields of this partial class that are set elsewhere. It only writes one of
 * them: playerAnimationPhase, which a sword swing overwrites. The play layers are drawn whatever
 * showScreen holds, so menus and cards land on top of the running scene.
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per frame by the XNA game loop. The game layers are always drawn and the
        /// overlays come after them, so the position of each block in this method decides what ends
        /// up on top. During a sword swing this method also overwrites playerAnimationPhase, which
        /// the running pose reads as its frame row.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            // Every Begin/End pair here is a separate layer. Sprites use the default depth, and
            // BackToFront does not keep the call order for equal depths, so only ending a batch
            // or a greater depth (drawn further back) fixes which sprite ends up on top.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // These stages scroll gameBG01 at a quarter of screenScroll. With screenScroll 800 the
            // background sits at x = -200, so it drifts slower than the play field and reads as
            // distant scenery.
            if (currentStage == 1 || currentStage == 2 || currentStage == 4 || currentStage == 5 || currentStage == 6 || currentStage == 8 || currentStage == 9)
            {
                if (currentStage == 1)
                {
                    // The tower moves at half of screenScroll from a start of 2700, so it scrolls
                    // faster than the background behind it. With screenScroll 2000 it is drawn at
                    // x = 1700.
                    Vector2 farVector = new Vector2(2700 - (screenScroll / 2), 0);
                    spriteBatch.Draw(towerFar, farVector, Color.White);
                }
                if (currentStage == 2)
                {
                    // Stage 2 uses the same half-speed rule with a different image and a later
                    // start of 3035.
                    Vector2 farVector = new Vector2(3035 - (screenScroll / 2), 0);
                    spriteBatch.Draw(towerClose, farVector, Color.White);
                }
                Vector2 BGvector = new Vector2(0 - (screenScroll / 4), 0);
                // Depth 1 keeps the quarter-speed background behind the nearer tower.
                spriteBatch.Draw(gameBG01, BGvector, null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            }

            // Stages 3 and 7 draw gameBG01 fixed at the origin, with no scrolling.
            if (currentStage == 3 || currentStage == 7)
            {
                Vector2 BGvector = new Vector2(0, 0);
                spriteBatch.Draw(gameBG01, BGvector, Color.White);
            }
            // Stages 10 to 18, except 13, scroll gameBG02 at quarter speed from a base of -500.
            // With screenScroll 400 it is drawn at x = -600.
            if (currentStage > 9 && currentStage < 19 && currentStage != 13)
            {
                Vector2 BGvector = new Vector2(-500 - (screenScroll / 4), 0);
                spriteBatch.Draw(gameBG02, BGvector, Color.White);
            }
            // Stages 13 and 19 pin gameBG02 at x = -1000 and ignore screenScroll.
            if (currentStage == 13 || currentStage == 19)
            {
                Vector2 BGvector = new Vector2(-1000, 0);
                spriteBatch.Draw(gameBG02, BGvector, Color.White);
            }
            // In stages 20 to 26 the scroll is vertical: screenScroll moves gameBG03 up by a
            // quarter of its value, so 400 gives y = -100.
            if (currentStage > 19 && currentStage < 27)
            {
                // Stage 26 lays gameBG03b under gameBG03 in the same batch, at depth 1 so that
                // it is drawn first.
                if (currentStage == 26)
                {
                    Vector2 bossBGvector = new Vector2(0, 0);
                    spriteBatch.Draw(gameBG03b, bossBGvector, null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 1f);
                }
                // gameBG03 uses the default depth 0, which puts it in front of the depth-1 image
                // that stage 26 draws under it.
                Vector2 BGvector = new Vector2(0, 0 - (screenScroll / 4));
                spriteBatch.Draw(gameBG03, BGvector, Color.White);
            }
            // Stages 27 to 34 use gameBG04 with the same -500 base and quarter-speed horizontal
            // scroll as the gameBG02 stages.
            if (currentStage > 26 && currentStage < 35)
            {
                Vector2 BGvector = new Vector2(-500 - (screenScroll / 4), 0);
                spriteBatch.Draw(gameBG04, BGvector, Color.White);
            }
            // Stage 35 and every stage above it share gameBG05. A stage value of 0 or less matches
            // no branch, so only the black clear shows through.
            if (currentStage > 34)
            {
                Vector2 BGvector = new Vector2(-500 - (screenScroll / 4), 0);
                spriteBatch.Draw(gameBG05, BGvector, Color.White);
            }
            // Ending this batch here makes every object drawn below sit over the whole background,
            // whatever the sprite depths.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            
            // Walks the first stageSize slots of the parallel object arrays, so each of them needs
            // at least that many entries. A slot is drawn only when it holds a positive type in
            // levelObjects and its monsterHP is still above zero.
            for (int i = 0; i < stageSize; i++)
            {
                if (levelObjects[i] > 0 && monsterHP[i] > 0)
                {
                    Vector2 objectVector = new Vector2(objectX[i], objectY[i]);
                    int objecttype = levelObjects[i];
                    // Integer division turns the animation timer into a frame row, one row per 15
                    // ticks. A timer of 31 gives row 2, which is a source y of 124.
                    int animate = objectAnimationTimer[i] / 15;
                    // Makes a damaged object blink. It is hidden while objectHitFlash is in 1-5,
                    // 10-15 or 20-25, or is 30 or more. It is drawn at 0, at 6-9, 16-19 and 26-29,
                    // and at any negative value.
                    if (objectHitFlash[i] >= 1 && objectHitFlash[i] <= 5 || objectHitFlash[i] >= 10 && objectHitFlash[i] <= 15 || objectHitFlash[i] >= 20 && objectHitFlash[i] <= 25 || objectHitFlash[i] >= 30)
                    { }
                    else
                    {
                        // Each range of type ids maps to a pair of sheets, and the column is the
                        // type minus the start of its range, in 62-pixel cells. In this first
                        // range the column is the type itself, because type 0 means an empty slot.
                        // Type 60 falls in the next range and reads column 4, at x = 248.
                        if (objecttype > 0 && objecttype < 56)
                        {
                            Rectangle source = new Rectangle(objecttype * 62, animate * 62, 62, 62);
                            // objectDir 1 selects the odd-numbered sheet of the pair and 0 selects
                            // the even one. Any other direction value draws nothing for that
                            // object.
                            if (objectDir[i] == 1)
                            {
                                spriteBatch.Draw(objectsSpriteSheet, objectVector, source, Color.White);
                            }
                            if (objectDir[i] == 0)
                            {
                                spriteBatch.Draw(objectsSpriteSheet2, objectVector, source, Color.White);
                            }
                        }
                        if (objecttype > 55 && objecttype < 96)
                        {
                            Rectangle source = new Rectangle((objecttype - 56) * 62, animate * 62, 62, 62);
                            if (objectDir[i] == 1)
                            {
                                spriteBatch.Draw(objectsSpriteSheet3, objectVector, source, Color.White);
                            }
                            if (objectDir[i] == 0)
                            {
                                spriteBatch.Draw(objectsSpriteSheet4, objectVector, source, Color.White);
                            }
                        }
                        if (objecttype > 95 && objecttype < 143)
                        {
                            Rectangle source = new Rectangle((objecttype - 96) * 62, animate * 62, 62, 62);
                            if (objectDir[i] == 1)
                            {
                                spriteBatch.Draw(objectsSpriteSheet5, objectVector, source, Color.White);
                            }
                            if (objectDir[i] == 0)
                            {
                                spriteBatch.Draw(objectsSpriteSheet6, objectVector, source, Color.White);
                            }
                        }
                        if (objecttype > 142 && objecttype < 196)
                        {
                            Rectangle source = new Rectangle((objecttype - 143) * 62, animate * 62, 62, 62);
                            if (objectDir[i] == 1)
                            {
                                spriteBatch.Draw(objectsSpriteSheet7, objectVector, source, Color.White);
                            }
                            if (objectDir[i] == 0)
                            {
                                spriteBatch.Draw(objectsSpriteSheet8, objectVector, source, Color.White);
                            }
                        }
                        if (objecttype > 195 && objecttype < 253)
                        {
                            Rectangle source = new Rectangle((objecttype - 196) * 62, animate * 62, 62, 62);
                            if (objectDir[i] == 1)
                            {
                                spriteBatch.Draw(objectsSpriteSheet9, objectVector, source, Color.White);
                            }
                            if (objectDir[i] == 0)
                            {
                                spriteBatch.Draw(objectsSpriteSheet10, objectVector, source, Color.White);
                            }
                        }
                        // This last range has no upper bound, so every type from 253 up reads from
                        // sheets 11/12. Type 260 reads column 7.
                        if (objecttype > 252)
                        {
                            Rectangle source = new Rectangle((objecttype - 253) * 62, animate * 62, 62, 62);
                            if (objectDir[i] == 1)
                            {
                                spriteBatch.Draw(objectsSpriteSheet11, objectVector, source, Color.White);
                            }
                            if (objectDir[i] == 0)
                            {
                                spriteBatch.Draw(objectsSpriteSheet12, objectVector, source, Color.White);
                            }
                        }
                    }
                }
            }
            // The player gets a batch of its own, so it always covers the level objects.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // At zero or negative HP only the dead pose is drawn. It uses a 186-pixel frame chosen
            // by playerFacing and is shifted 62 left and 10 down from the player position.
            if (playerHP < 1)
            {
                Vector2 playerVector = new Vector2(playerX - 62, playerY + 10);
                Rectangle source = new Rectangle(playerFacing * 186, 0, 186, 186);
                spriteBatch.Draw(playerSpriteSheetDead, playerVector, source, Color.White);
            }
            // The player blinks with the same pattern as the objects. The same test also skips
            // every living pose once HP is below 1.
            if (playerHP < 1 || playerHitFlash >= 1 && playerHitFlash <= 5 || playerHitFlash >= 10 && playerHitFlash <= 15 || playerHitFlash >= 20 && playerHitFlash <= 25 || playerHitFlash >= 30)
            { }
            else
            {
                // The pose branches are chosen by swordSwing, playerCrouching, groundContact and
                // standing. This one is the airborne pose with no swing, in a 124x186 frame whose
                // column is playerFacing.
                if (swordSwing == 0 && !playerCrouching && !groundContact)
                {
                    Vector2 playerVector = new Vector2(playerX, playerY);
                    Rectangle source = new Rectangle(playerFacing * 124, 0, 124, 186);
                    spriteBatch.Draw(playerSpriteSheetJumping, playerVector, source, Color.White);
                }
                // The standing frame is 193 pixels tall, seven more than the other 124-wide poses,
                // and is drawn from the same top-left point.
                if (swordSwing == 0 && !playerCrouching && groundContact && standing)
                {
                    Vector2 playerVector = new Vector2(playerX, playerY);
                    Rectangle source = new Rectangle(playerFacing * 124, 0, 124, 193);
                    spriteBatch.Draw(playerSpriteSheet, playerVector, source, Color.White);
                }
                // The running pose steps down the sheet by playerAnimationPhase, 186 pixels per
                // row.
                if (swordSwing == 0 && !playerCrouching && groundContact && !standing)
                {
                    Vector2 playerVector = new Vector2(playerX, playerY);
                    Rectangle source = new Rectangle(playerFacing * 124, playerAnimationPhase * 186, 124, 186);
                    spriteBatch.Draw(playerSpriteSheetRunning, playerVector, source, Color.White);
                }
                // A crouch frame is 124 tall and drawn 62 lower, so its bottom edge lands at
                // playerY + 186, the same as the bottom of a 186-tall pose.
                if (swordSwing == 0 && playerCrouching)
                {
                    Vector2 playerVector = new Vector2(playerX, playerY + 62);
                    Rectangle source = new Rectangle(playerFacing * 124, 0, 124, 124);
                    spriteBatch.Draw(playerSpriteSheetCrouch, playerVector, source, Color.White);
                }
                // Swing frames are 186 wide, 62 wider than a plain pose. When playerFacing is 0
                // the sprite moves 62 left, so the extra width extends on that side.
                if (swordSwing > 0 && !playerCrouching && groundContact)
                {
                    Vector2 playerVector = new Vector2(playerX, playerY);
                    if (playerFacing == 0)
                        playerVector = new Vector2(playerX - 62, playerY);
                    // The frame row follows the countdown of swordSwing: above 15 gives row 0, 6
                    // to 15 gives row 1, and 1 to 5 gives row 2. A swing of 20 shows row 0 and a
                    // swing of 3 shows row 2. The value is stored in the shared
                    // playerAnimationPhase field.
                    playerAnimationPhase = 2;
                    if (swordSwing > 5 && swordSwing < 16)
                        playerAnimationPhase = 1;
                    if (swordSwing > 15)
                        playerAnimationPhase = 0;
                    Rectangle source = new Rectangle(playerFacing * 186, playerAnimationPhase * 186, 186, 186);
                    spriteBatch.Draw(playerSpriteSheetSword, playerVector, source, Color.White);
                }
                // The airborne swing uses the same offsets and the same swordSwing-to-row mapping
                // as the grounded swing, but takes its frames from the jumping-sword sheet.
                if (swordSwing > 0 && !playerCrouching && !groundContact)
                {
                    Vector2 playerVector = new Vector2(playerX, playerY);
                    if (playerFacing == 0)
                        playerVector = new Vector2(playerX - 62, playerY);
                    playerAnimationPhase = 2;
                    if (swordSwing > 5 && swordSwing < 16)
                        playerAnimationPhase = 1;
                    if (swordSwing > 15)
                        playerAnimationPhase = 0;
                    Rectangle source = new Rectangle(playerFacing * 186, playerAnimationPhase * 186, 186, 186);
                    spriteBatch.Draw(playerSpriteSheetJumpingSword, playerVector, source, Color.White);
                }
                // Crouching swing frames are 248 wide, and the sprite is drawn 62 left of playerX
                // for both facings. Its top stays at playerY because the frame is a full 186 tall.
                if (swordSwing > 0 && playerCrouching)
                {
                    Vector2 playerVector = new Vector2(playerX - 62, playerY);
                    if (playerFacing == 0)
                        playerVector = new Vector2(playerX - 62, playerY);
                    playerAnimationPhase = 2;
                    if (swordSwing > 5 && swordSwing < 16)
                        playerAnimationPhase = 1;
                    if (swordSwing > 15)
                        playerAnimationPhase = 0;
                    Rectangle source = new Rectangle(playerFacing * 248, playerAnimationPhase * 186, 248, 186);
                    spriteBatch.Draw(playerSpriteSheetCrouchSword, playerVector, source, Color.White);
                }
            }
            // Closes the player layer, so the cursor drawn next always appears over the player.
            spriteBatch.End();
           
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            #region Spotlight Cursor
            // The lift cursor is a 62x62 frame whose row is cursorState. A negative cursorBlock
            // draws the free image, and 0 or more draws the clutched one.
            if (cursorActive)
            {
                Vector2 cursorVector = new Vector2(cursorX, cursorY);
                Rectangle sourceRec = new Rectangle(0, cursorState * 62, 62, 62);
                if (cursorBlock < 0)
                    spriteBatch.Draw(liftCursorFree, cursorVector, sourceRec, Color.White);
                if (cursorBlock > -1)
                    spriteBatch.Draw(liftCursorClutched1, cursorVector, sourceRec, Color.White);
            }
            #endregion Spotlight Cursor
            #region X and O Cursor
            // A new batch puts the X/O marker over the spotlight cursor, since both are drawn at
            // the same spot.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // A red X shows while a block is held and cursorClear is false. A green O shows while
            // nothing is held and cursorClear is true. The two mixed cases draw no marker.
            if (cursorActive && cursorBlock > -1 && !cursorClear)
            {
                Vector2 xyCursorVector = new Vector2(cursorX, cursorY);
                spriteBatch.Draw(redX, xyCursorVector, Color.White);
            }
            if (cursorActive && cursorBlock < 0 && cursorClear)
            {
                Vector2 xyCursorVector = new Vector2(cursorX, cursorY);
                spriteBatch.Draw(greenO, xyCursorVector, Color.White);
            }
            #endregion XandO Cursor
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // The border is drawn at BGposition over all play layers and under the bars drawn
            // after it.
            spriteBatch.Draw(gameBorder, BGposition, Color.White);
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            #region Lifebar
            // The life bar crops standardLifebar to 53 pixels per hit point plus 4. With 3 HP the
            // visible width is 163, and with 0 HP it is 4.
            Rectangle currentLife = new Rectangle(0, 0, (playerHP * 53) + 4, 11);
            spriteBatch.Draw(standardLifebar, lifebarPosition, currentLife, Color.White);
            // The sword bar shows 4 pixels per point of swordStrength plus 29, so a strength of 10
            // shows 69 pixels. It is drawn only once hasSword is set.
            Rectangle currentStrength = new Rectangle(0, 0, (swordStrength * 4) + 29, 11);
            
            if (hasSword)
            {
                spriteBatch.Draw(standardSwordbar, swordbarPosition, currentStrength, Color.White);
            }
            #endregion Lifebar
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // standardBars is drawn in its own batch after the bar fills, so it covers them.
            spriteBatch.Draw(standardBars, BGposition, Color.White);
            #region Screens & Menus
            spriteBatch.End();
            // Each overlay below opens and closes its own batch. When more than one matches the
            // same showScreen value, the one later in this method is drawn on top.
            if (playerDead && showScreen == 100)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                // The death panel's vertical position is menuTimer, so changing that value slides
                // the panel up or down the screen.
                Vector2 pausePanelPosition = new Vector2(0, menuTimer);
                spriteBatch.Draw(deathPanel, pausePanelPosition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 110)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameCard01, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 111)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameCard02, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 112)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameCard03, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 113)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameCard04, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 114)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameCard05, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 200)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameCardEndBoss, BGposition, Color.White);
                spriteBatch.End();
            }
            // Values 500 to 504 all draw the pause base image. Only 500, 501 and 502 add a
            // highlight image over it, so 503 and 504 show the base alone.
            if (showScreen > 499 && showScreen < 505)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(pauseScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 500)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(pauseState1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 501)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(pauseState2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 502)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(pauseState3, BGposition, Color.White);
                spriteBatch.End();
            }
            // While the game runs as a trial, as reported by Guide.IsTrialMode, an extra image is
            // laid over whichever pause state is showing.
            if (showScreen > 499 && showScreen < 505 && Guide.IsTrialMode)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(saveGameStrikeout, BGposition, Color.White);
                spriteBatch.End();
            }
            // The save confirm (510/511) and the exit confirm (550/551) have their own base images
            // but share two highlight images. Values ending in 0 use state 1 and values ending in
            // 1 use state 2.
            if (showScreen == 510 || showScreen == 511)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(saveConfirmScreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 550 || showScreen == 551)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(exitConfirmScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 510 || showScreen == 550)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(exitConfirmState1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 511 || showScreen == 551)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(exitConfirmState2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 515)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(saveConfirmScreen2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 520)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(saveFailScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            // showScreen 0 and 1 draw the logo screen and the cover screen over the scene.
            if (showScreen == 0)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(logoScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 1)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(coverScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            // Values 10 to 14 draw mainMenuScreenP and 15 to 19 draw mainMenuScreenD. The
            // highlight blocks after them pick mainMenuState1 to mainMenuState5 by the value's
            // offset within its range of five. For example, 17 gives the D screen with state 3.
            if (showScreen > 9 && showScreen < 15)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuScreenP, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen > 14 && showScreen < 20)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuScreenD, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 1
            if (showScreen == 10 || showScreen == 15)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuState1, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 2
            if (showScreen == 11 || showScreen == 16)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuState2, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 3
            if (showScreen == 12 || showScreen == 17)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuState3, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 4
            if (showScreen == 13 || showScreen == 18)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuState4, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 5
            if (showScreen == 14 || showScreen == 19)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainMenuState5, BGposition, Color.White);
                spriteBatch.End();
            }
            // The single-image screens that follow are matched one value at a time: 20
            // instructions, 25 credits, 30 purchase fail, and 40 to 42 the load screen and two
            // load failures.
            if (showScreen == 20)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(instructionsScreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 25)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(creditsScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 30)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(purchaseFailScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 40)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(loadGameScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 41)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(loadFailScreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 42)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(loadFailScreen2, BGposition, Color.White);
                spriteBatch.End();
            }
            // Values 60 and 61 share the demo-end base image. A highlight follows for each, the
            // same way the pause and menu states work.
            if (showScreen == 60 || showScreen == 61)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(demoEndScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 1
            if (showScreen == 60)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(demoEndState1, BGposition, Color.White);
                spriteBatch.End();
            }
            //Menu State 2
            if (showScreen == 61)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(demoEndState2, BGposition, Color.White);
                spriteBatch.End();
            }
            // Value 62 reuses the same purchaseFailScreen image as value 30.
            if (showScreen == 62)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(purchaseFailScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            // Values 80 and 81 draw the two story screens, and 90, 91 and 95 draw the ending
            // screens, each as a full image at BGposition.
            if (showScreen == 80)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(storyScreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 81)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(storyScreen2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 90)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameEndScreen01, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 91)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameEndScreen02, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 95)
            {
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(gameEndScreenFinal, BGposition, Color.White);
                spriteBatch.End();
            }
            #endregion Screens & Menus
            // Passes the frame on to the base Game.Draw once every batch above has been ended.
            base.Draw(gameTime);
        }
    }
}
