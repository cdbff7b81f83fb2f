/*
 * Saves and loads one value, savedLevel, as an XML-serialized SaveGameData file in a named storage
 * container, and also sets the window size and loads all game assets. Saving and loading each take
 * two steps: InitiateSave or InitiateLoad opens the storage device selector for the player in
 * aktiv, and the selector's callback opens the container, waits for it, and writes or reads the
 * file. The result is reported only through showScreen, which each callback sets to a fixed code
 * for success, a missing file or failure. The device field holds the chosen storage device between
 * calls. Initialize fixes the back buffer size before base.Initialize leads into LoadContent.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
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
        // Toggle variables
        string containerName = "ValisGFSaveDir";
        /// <summary>
        /// Save and load both use these container and file names, so if either changes,
        /// LoadFromDevice can no longer find files written under the old names.
        /// </summary>
        string filename = "AGGSaveData.sav";

        /// <summary>
        /// Passed to BeginShowSelector, so it decides which player's storage selector opens for
        /// both save and load.
        /// </summary>
        PlayerIndex aktiv;

        /// <summary>
        /// Screen code shared with the rest of the game. The save callback writes 515 or 520 here
        /// and the load callback writes 40, 41 or 42. LoadFromDevice also reads it to decide
        /// whether to read the file.
        /// </summary>
        int showScreen;

        // High score variables
        int savedLevel;

        #region Save/Load backend

        /// <summary>
        /// Starts a save. Nothing happens while the Guide is visible, and any exception is
        /// swallowed, so a start that fails leaves showScreen unchanged.
        /// </summary>
        void InitiateSave()
        {
            try
            {
                // Stop the signin from interfering.
                if (!Guide.IsVisible)
                {
                    device = null;
                    // SaveToDevice runs later as the selector's callback, so this call returns
                    // before anything is written.
                    StorageDevice.BeginShowSelector(aktiv, SaveToDevice, null);
                }
            }
            catch
            {
                // Error of some sort.
            }
        }

        void SaveToDevice(IAsyncResult result)
        {
            StorageContainer container = null;
            Stream stream = null;
            try
            {
                device = StorageDevice.EndShowSelector(result);

                // If no device was picked or it has been removed, the callback ends without
                // setting showScreen, so no outcome code appears.
                if ((device != null) && (device.IsConnected))
                {
                    // Data to save
                    SaveGameData sgd = new SaveGameData();
                    // Only savedLevel is stored, in the savedHighScore field.
                    sgd.savedHighScore = savedLevel;

                    // Initialize the IAsyncResult object.
                    IAsyncResult containerResult;
                    // The container opens asynchronously, but the wait below blocks this callback
                    // until it is ready, so the file steps that follow run in order.
                    containerResult = device.BeginOpenContainer(
                        containerName, null, null);
                    // Wait for the IAsyncResult to finish.
                    containerResult.AsyncWaitHandle.WaitOne();
                    // Get the StorageContainer object.
                    container =
                        device.EndOpenContainer(containerResult);

                    // Check for a file, deleting it if found.  Normally you don't need to do this...
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    // Create the file.
                    stream = container.CreateFile(filename);

                    // Do the actual save
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                    // The earlier delete means the new file holds only this serialization and
                    // never leftovers from an older save.
                    serializer.Serialize(stream, sgd);
                    stream.Close();

                    // Release the resource
                    container.Dispose();
                    containerResult.AsyncWaitHandle.Close();

                    // Set only after the stream is closed and the container disposed, so 515 means
                    // every step of the save completed.
                    showScreen = 515;
                }
            }
            catch
            {
                // Any failure in the save path ends here, from a lost device to a failed
                // serialize. The file and container are closed and the device is cleared, so the
                // next save starts with a fresh selector.
                if (stream != null) stream.Close();
                if (container != null) container.Dispose();
                showScreen = 520;

                device = null;
                result = null;
            }
        }

        /// <summary>
        /// Starts a load. Unlike InitiateSave it does not clear device first, because
        /// LoadFromDevice overwrites device from the selector result anyway.
        /// </summary>
        void InitiateLoad()
        {
            try
            {
                // Stop the signin from interfering.
                if (!Guide.IsVisible)
                {
                    StorageDevice.BeginShowSelector(aktiv, LoadFromDevice, null);
                }
            }
            catch
            {
                // Error of some sort.
            }
        }

        /// <summary>
        /// There is no null or connection check here. If the selector returns no device, the call
        /// on device throws, and the catch sets showScreen to 42.
        /// </summary>
        void LoadFromDevice(IAsyncResult result)
        {
            StorageContainer container = null;
            Stream stream = null;
            try
            {
                device = StorageDevice.EndShowSelector(result);

                // Initialize the IAsyncResult object.
                IAsyncResult containerResult;
                containerResult = device.BeginOpenContainer(
                    containerName, null, null);
                // Wait for the IAsyncResult to finish.
                containerResult.AsyncWaitHandle.WaitOne();
                // Get the StorageContainer object.
                container =
                    device.EndOpenContainer(containerResult);

                // Release the resource
                containerResult.AsyncWaitHandle.Close();

                // Check if we have the save clutching at our game yet.
                if (!container.FileExists(filename))
                {
                    // 41 marks a missing save file. Because 41 differs from 11, the read below is
                    // skipped and the container is not disposed a second time.
                    showScreen = 41;
                    container.Dispose();
                }

                // The file is read only if showScreen is still 11 when the callback runs, so the
                // game must be on that screen code before calling InitiateLoad. Otherwise
                // savedLevel stays unchanged.
                if (showScreen == 11 && container.FileExists(filename))
                {
                    stream = container.OpenFile(filename, FileMode.Open);
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                    SaveGameData sgd = (SaveGameData)serializer.Deserialize(stream);
                    stream.Close();
                    container.Dispose();

                    // savedLevel changes only after a full, successful deserialize, so malformed
                    // or unreadable XML leaves the old value in place.
                    savedLevel = sgd.savedHighScore;
                    showScreen = 40;
                }
            }
            catch
            {
                if (stream != null) stream.Close();
                if (container != null) container.Dispose();
                // Every failure in the load path leads here, from a missing device to bad XML, and
                // all of them share the single code 42.
                showScreen = 42;

                device = null;
                result = null;
            }
        }

        #endregion

        protected override void Initialize()
        {
            // Set the display to 1280x720.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // ApplyChanges comes before base.Initialize, which calls LoadContent, so content loads
            // while the device is already at 1280x720.
            graphics.ApplyChanges();

            base.Initialize();
        }

        protected override void LoadContent()
        {

            // Created from GraphicsDevice, which exists by the time LoadContent runs.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Each Content.Load throws if no asset of that name was built into the content
            // project, which stops startup. Names must match exactly, spaces included.
            logoScreen = Content.Load<Texture2D>("DorsaLiaLogo");
            coverScreen = Content.Load<Texture2D>("Game Cover v2 temp");
            mainMenuScreenP = Content.Load<Texture2D>("Game Menu v2");
            mainMenuScreenD = Content.Load<Texture2D>("Game Menu demo v2");
            mainMenuState1 = Content.Load<Texture2D>("Game Menu state 1 temp");
            mainMenuState2 = Content.Load<Texture2D>("Game Menu state 2 temp");
            mainMenuState3 = Content.Load<Texture2D>("Game Menu state 3 temp");
            mainMenuState4 = Content.Load<Texture2D>("Game Menu state 4 temp");
            mainMenuState5 = Content.Load<Texture2D>("Game Menu state 5 temp");
            storyScreen1 = Content.Load<Texture2D>("Story Board 01");
            storyScreen2 = Content.Load<Texture2D>("Story Board 02");
            gameEndScreen01 = Content.Load<Texture2D>("Story Board Final 01");
            gameEndScreen02 = Content.Load<Texture2D>("Story Board Final 02");
            gameEndScreenFinal = Content.Load<Texture2D>("End Game Screen");
            creditsScreen = Content.Load<Texture2D>("Credits screen");
            instructionsScreen1 = Content.Load<Texture2D>("HowToPlay screen");
            purchaseFailScreen = Content.Load<Texture2D>("Purchase Failed temp");
            pauseScreen = Content.Load<Texture2D>("Pause Screen parent");
            pauseState1 = Content.Load<Texture2D>("Pause Screen state 1");
            pauseState2 = Content.Load<Texture2D>("Pause Screen state 2");
            pauseState3 = Content.Load<Texture2D>("Pause Screen state 3");
            exitConfirmScreen = Content.Load<Texture2D>("Pause Screen Exit parent");
            exitConfirmState1 = Content.Load<Texture2D>("Pause Screen Exit state 1");
            exitConfirmState2 = Content.Load<Texture2D>("Pause Screen Exit state 2");
            demoEndScreen = Content.Load<Texture2D>("End of Demo Screen");
            demoEndState1 = Content.Load<Texture2D>("End of Demo state 1");
            demoEndState2 = Content.Load<Texture2D>("End of Demo state 2");
            saveConfirmScreen1 = Content.Load<Texture2D>("Pause Screen Save 1 parent");
            saveConfirmScreen2 = Content.Load<Texture2D>("Pause Screen Save 2");
            saveFailScreen = Content.Load<Texture2D>("Save Error Screen 1");
            loadGameScreen = Content.Load<Texture2D>("Load Success temp");
            loadFailScreen1 = Content.Load<Texture2D>("Load Fail 1");
            loadFailScreen2 = Content.Load<Texture2D>("Load Fail 2");
            saveGameStrikeout = Content.Load<Texture2D>("SaveGame strikeout");
            gameBorder = Content.Load<Texture2D>("Game Border3");
            gameBG01 = Content.Load<Texture2D>("Sky Field 02 BG");
            gameBG02 = Content.Load<Texture2D>("Factory 02 BGb");
            gameBG03 = Content.Load<Texture2D>("Stone Wall 01 BG");
            gameBG03b = Content.Load<Texture2D>("Skybox 3 bossfight");
            gameBG04 = Content.Load<Texture2D>("Dead Forest 01 BG");
            gameBG05 = Content.Load<Texture2D>("Star Field 01 BG");
            towerClose = Content.Load<Texture2D>("Tower closer");
            towerFar = Content.Load<Texture2D>("Tower far");
            gameCard01 = Content.Load<Texture2D>("Game Card 1v2");
            gameCard02 = Content.Load<Texture2D>("Game Card 2v2");
            gameCard03 = Content.Load<Texture2D>("Game Card 3v2");
            gameCard04 = Content.Load<Texture2D>("Game Card 4v2");
            gameCard05 = Content.Load<Texture2D>("Game Card 5v2");
            gameCardEndBoss = Content.Load<Texture2D>("Game Card Final");

            objectsSpriteSheet = Content.Load<Texture2D>("object spritesheet1 A");
            objectsSpriteSheet2 = Content.Load<Texture2D>("object spritesheet1 B");
            objectsSpriteSheet3 = Content.Load<Texture2D>("object spritesheet2 A");
            objectsSpriteSheet4 = Content.Load<Texture2D>("object spritesheet2 B");
            objectsSpriteSheet5 = Content.Load<Texture2D>("object spritesheet3 A");
            objectsSpriteSheet6 = Content.Load<Texture2D>("object spritesheet3 B");
            objectsSpriteSheet7 = Content.Load<Texture2D>("object spritesheet4 A");
            objectsSpriteSheet8 = Content.Load<Texture2D>("object spritesheet4 B");
            objectsSpriteSheet9 = Content.Load<Texture2D>("object spritesheet5 A");
            objectsSpriteSheet10 = Content.Load<Texture2D>("object spritesheet5 B");
            objectsSpriteSheet11 = Content.Load<Texture2D>("object spritesheet6 A");
            objectsSpriteSheet12 = Content.Load<Texture2D>("object spritesheet6 B");

            playerSpriteSheet = Content.Load<Texture2D>("test sprite 3c");
            playerSpriteSheetSword = Content.Load<Texture2D>("test sprite 3c swordswing");
            playerSpriteSheetCrouch = Content.Load<Texture2D>("test sprite 3 crouch");
            playerSpriteSheetCrouchSword = Content.Load<Texture2D>("test sprite 3 crouch swordswing");
            playerSpriteSheetJumping = Content.Load<Texture2D>("test sprite 3 jumping");
            playerSpriteSheetRunning = Content.Load<Texture2D>("test sprite 3b running");
            playerSpriteSheetJumpingSword = Content.Load<Texture2D>("test sprite 3 swordswing jumping");
            playerSpriteSheetDead = Content.Load<Texture2D>("test sprite 3 dead");

            standardBars = Content.Load<Texture2D>("standard bars");
            standardLifebar = Content.Load<Texture2D>("standard lifebar");
            standardSwordbar = Content.Load<Texture2D>("standard sword bar");

            liftCursorFree = Content.Load<Texture2D>("lift cursor free A");
            liftCursorClutched1 = Content.Load<Texture2D>("lift cursor clutched A");
            redX = Content.Load<Texture2D>("red ex");
            greenO = Content.Load<Texture2D>("green ex");

            deathPanel = Content.Load<Texture2D>("Death Panel");

            // Sound effects are loaded whole and can be played many times. The songs below are for
            // MediaPlayer instead.
            psyPowerOn = Content.Load<SoundEffect>("PsychicPowerOn");
            psyPowerOff = Content.Load<SoundEffect>("PsychicPowerOff");
            playerHitSound = Content.Load<SoundEffect>("CrySound02");
            heartGetSound = Content.Load<SoundEffect>("Powerup Sound 2");
            swordClashSound = Content.Load<SoundEffect>("SwordClashSound01");
            enemyHitSound = Content.Load<SoundEffect>("Enemy Hit Sound 01");
            laserShot = Content.Load<SoundEffect>("directional shot");
            laserBuzzSound = Content.Load<SoundEffect>("Laser Buzz Sound 01");
            bossCrySound = Content.Load<SoundEffect>("CrySoundReverse");
            warpSound = Content.Load<SoundEffect>("Warp In 2");

            mainTheme = Content.Load<Song>("PsychicWarriorSusanThemeV3");
            level1Theme = Content.Load<Song>("PsychicWarriorSusanLevel1v2");
            level2Theme = Content.Load<Song>("PsychicWarriorSusanLevel2v1");
            level3Theme = Content.Load<Song>("PsychicWarriorSusanLevel3v1");
            level4Theme = Content.Load<Song>("PsychicWarriorSusanLevel4v2");
            level5Theme = Content.Load<Song>("PsychicWarriorSusanLevel5v1");
            // Same asset name as level1Theme, and ContentManager caches assets by name, so both
            // fields hold the same Song. The first current theme is therefore the level 1 music.
            currentTheme = Content.Load<Song>("PsychicWarriorSusanLevel1v2");
        }

        /// <summary>
        /// Nothing is released here. Everything loaded above comes from Content, except
        /// spriteBatch.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
