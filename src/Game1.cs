/*
 * Holds the state of an XNA game class whose declaration is split across partial parts. That state
 * covers graphics handles, textures, sound effects and songs, save-storage handles, menu and stage
 * values, fixed-size parallel arrays for level objects, and fields for the player, sword, psychic
 * cursor and button latches. The constructor only creates the graphics device manager and points
 * content loading at the Content folder. The texture, sound, song and storage fields start null,
 * and numeric fields start at their initializers or zero. A separate public class gives
 * XmlSerializer the shape of a save file, which is a single integer.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace ValisGF
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Assigned once in the constructor. XNA needs the GraphicsDeviceManager to exist before
        /// the game starts running so it can create the graphics device.
        /// </summary>
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// Starts null. A SpriteBatch needs a ready GraphicsDevice, and XNA does not provide one
        /// during the constructor, so the batch cannot be created alongside graphics there.
        /// </summary>
        private SpriteBatch spriteBatch;

        //textures
        private Texture2D logoScreen;
        /// <summary>
        /// Every texture field stays null until it is loaded through Content. SpriteBatch.Draw
        /// throws ArgumentNullException on a null texture, so none of these can be drawn before
        /// loading.
        /// </summary>
        private Texture2D coverScreen;
        private Texture2D mainMenuScreenP;
        private Texture2D mainMenuScreenD;
        private Texture2D mainMenuState1;
        private Texture2D mainMenuState2;
        private Texture2D mainMenuState3;
        private Texture2D mainMenuState4;
        private Texture2D mainMenuState5;
        private Texture2D storyScreen1;
        private Texture2D storyScreen2;
        private Texture2D creditsScreen;
        private Texture2D instructionsScreen1;
        private Texture2D purchaseFailScreen;
        private Texture2D pauseScreen;
        private Texture2D pauseState1;
        private Texture2D pauseState2;
        private Texture2D pauseState3;
        private Texture2D exitConfirmScreen;
        private Texture2D exitConfirmState1;
        private Texture2D exitConfirmState2;
        private Texture2D demoEndScreen;
        private Texture2D demoEndState1;
        private Texture2D demoEndState2;
        private Texture2D saveConfirmScreen1;
        private Texture2D saveConfirmScreen2;
        private Texture2D saveFailScreen;
        private Texture2D loadGameScreen;
        private Texture2D loadFailScreen1;
        private Texture2D loadFailScreen2;
        private Texture2D saveGameStrikeout;
        private Texture2D gameBorder;
        private Texture2D gameBG01;
        private Texture2D gameBG02;
        private Texture2D gameBG03;
        private Texture2D gameBG03b;
        private Texture2D gameBG04;
        private Texture2D gameBG05;
        private Texture2D towerFar;
        private Texture2D towerClose;
        private Texture2D gameCard01;
        private Texture2D gameCard02;
        private Texture2D gameCard03;
        private Texture2D gameCard04;
        private Texture2D gameCard05;
        private Texture2D gameCardEndBoss;
        private Texture2D gameEndScreen01;
        private Texture2D gameEndScreen02;
        private Texture2D gameEndScreenFinal;

        private Texture2D objectsSpriteSheet;
        private Texture2D objectsSpriteSheet2;
        private Texture2D objectsSpriteSheet3;
        private Texture2D objectsSpriteSheet4;
        private Texture2D objectsSpriteSheet5;
        private Texture2D objectsSpriteSheet6;
        private Texture2D objectsSpriteSheet7;
        private Texture2D objectsSpriteSheet8;
        private Texture2D objectsSpriteSheet9;
        private Texture2D objectsSpriteSheet10;
        private Texture2D objectsSpriteSheet11;
        private Texture2D objectsSpriteSheet12;
        private Texture2D playerSpriteSheet;
        private Texture2D playerSpriteSheetSword;
        private Texture2D playerSpriteSheetCrouch;
        private Texture2D playerSpriteSheetCrouchSword;
        private Texture2D playerSpriteSheetRunning;
        private Texture2D playerSpriteSheetJumping;
        private Texture2D playerSpriteSheetJumpingSword;
        private Texture2D playerSpriteSheetDead;
        private Texture2D standardBars;
        private Texture2D standardLifebar;
        private Texture2D standardSwordbar;
        private Texture2D liftCursorFree;
        private Texture2D liftCursorClutched1;
        private Texture2D redX;
        private Texture2D greenO;
        private Texture2D deathPanel;

        //sounds
        private SoundEffect psyPowerOn;
        private SoundEffect psyPowerOff;
        private SoundEffect laserShot;
        private SoundEffect playerHitSound;
        private SoundEffect swordClashSound;
        private SoundEffect enemyHitSound;
        private SoundEffect heartGetSound;
        private SoundEffect laserBuzzSound;
        private SoundEffect bossCrySound;
        private SoundEffect warpSound;

        //music
        private Song mainTheme;
        private Song currentTheme;
        private Song level1Theme;
        private Song level2Theme;
        private Song level3Theme;
        private Song level4Theme;
        private Song level5Theme;

        //save and load
        private StorageDevice device;
        private IAsyncResult result;

        //sound settings
        private float volume = 1f;
        /// <summary>
        /// The defaults sit inside the ranges XNA's SoundEffect.Play accepts: 0 to 1 for volume,
        /// and -1 to 1 for pitch and pan, where 0 means no pitch shift and a centred pan. Play
        /// throws ArgumentOutOfRangeException outside those ranges, so volume 1 is already the
        /// ceiling and volume2 at 0.5 is half of it.
        /// </summary>
        private float volume2 = 0.5f;
        private float pitch = 0f;
        private float pan = 0f;

        //screen positions
        private Vector2 BGposition = new Vector2(0, 0);
        /// <summary>
        /// The sword bar is placed 22 pixels below the life bar (52 minus 30) at the same x of 60.
        /// </summary>
        private Vector2 lifebarPosition = new Vector2(60, 30);
        private Vector2 swordbarPosition = new Vector2(60, 52);

        //game state
        private bool gameStart;
        private bool levelStart;
        private int currentStage;
        private int checkpointStage;
        private int stageSize;
        private int scrollType;
        private int screenScroll;
        private int maxScreenScroll;
        private int menuTimer;
        private int endGameTimer;
        private int endGameTimerBuffer;
        private bool purchaseFail;
        private bool clearOK;
        /// <summary>
        /// Three slots, indices 0 to 2, all zero when the game object is built. Index 3 or above
        /// throws IndexOutOfRangeException.
        /// </summary>
        private int[] gameFlags = new int[3];
        /// <summary>
        /// One shared Random is kept instead of creating a new one per roll. On the .NET Framework,
        /// a parameterless Random is seeded from the clock, so instances created within the same
        /// tick repeat the same sequence.
        /// </summary>
        private Random generator = new Random();
        private int dice1;
        private int dice2;

        //level objects, one cell each
        private int[] levelObjects = new int[1200];
        /// <summary>
        /// All eight of these arrays have length 1200, and the same index names the same cell in
        /// each. Changing the size of one without the others breaks that pairing, and any index
        /// from 1200 upward throws IndexOutOfRangeException.
        /// </summary>
        private int[] objectX = new int[1200];
        private int[] objectY = new int[1200];
        private int[] objectMove = new int[1200];
        private int[] objectDir = new int[1200];
        private int[] monsterHP = new int[1200];
        private int[] objectHitFlash = new int[1200];
        private int[] objectAnimationTimer = new int[1200];

        //player
        private int playerX;
        private int playerY;
        private int playerBBX = 30;
        private int playerFacing;
        private int playerSpeed;
        private int playerMomentum;
        /// <summary>
        /// Gravity starts at 1 with a ceiling of 15.
        /// </summary>
        private int gravitySpeed = 1;
        private int maxGravitySpeed = 15;
        private int playerHP;
        private int maxPlayerHP;
        private int playerHitFlash;
        private int playerDeathCount;
        private bool playerDead;
        private int playerAnimationTimer;
        private int playerAnimationPhase;
        private int playerBlockContact;
        private bool playerCrouching;
        private int crouchMod;
        private bool groundContact;
        private bool standing;
        private bool moveLeft;
        private bool moveRight;

        //sword
        private bool hasSword;
        private int swordSwing;
        private int swordStrength;
        private int swordLeft;
        private int swordRight;
        private int swordTop;
        private int swordBottom;

        //psychic power
        private bool hasPower;
        private bool cursorActive;
        private bool cursorClear;
        private int cursorBlock;
        private int cursorX;
        private int cursorY;
        private int cursorTimer;
        private int cursorState;

        //sound timers
        private int laserShotTimer;
        private int laserBuzzTimer;
        private int swordClashTimer;
        private int enemyHitTimer;
        private int heartGetTimer;

        //buttons held since the last press
        private bool pressedA;
        private bool pressedB;
        private bool pressedX;
        private bool pressedRB;
        private bool pressedStart;
        private bool pressedUp;
        private bool pressedDown;
        private bool pressedJump;

        /// <summary>
        /// Creating the GraphicsDeviceManager here registers it with the Game, which is how XNA
        /// finds its graphics service. Setting RootDirectory to "Content" makes asset names passed
        /// to Content.Load resolve inside that folder, so a name like "x" maps to Content/x.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
    }

    /// <summary>
    /// What a save file holds: the stage reached, written and read by XmlSerializer.
    /// </summary>
    public class SaveGameData
    {
        /// <summary>
        /// XmlSerializer writes and reads only public fields and properties, so this field must
        /// stay public. The class also relies on its implicit parameterless constructor, which the
        /// serializer needs. Renaming the field changes its XML element name. Files holding the old
        /// name would then be read without error but leave the value at 0.
        /// </summary>
        public int savedHighScore;
    }
}
