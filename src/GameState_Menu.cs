/*
 * Runs the game's front end as one long-lived state object: a black opening, a white logo screen,
 * an animated city-and-launch-pad scene, a main menu, a three-slot load or new-game screen, a
 * character picker, an options screen with key rebinding, an exit prompt, and an intro text crawl
 * during which the ship lifts off. customLoadContent loads textures and seeds random car and smoke
 * arrays. customUpdate moves those animations and a numeric menuState machine forward on each
 * tick, and customDraw renders from the same fields without writing any of them. A shared fade
 * built from fadeOut, fadeAlpha and fadeNextState gates the transitions: when a fade-out reaches
 * 255 it starts a new game, loads a slot, quits, or switches menuState. Reset puts the fields back
 * so the whole sequence plays again when the player returns to the menu.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    /// <summary>
    /// The single instance keeps all menu, scene and crawl state in instance fields. The object
    /// outlives each visit to the menu, so values carry over between visits unless Reset is called.
    /// The car and smoke arrays are built only in customLoadContent, and Reset does not touch them,
    /// so those animations continue from where they stopped.
    /// </summary>
    public class GameState_Menu : GameState
    {
        #region init
        //singelton
        static GameState_Menu instance;

        //structs
        public struct SmokeFall
        {
            /// <summary>
            /// Top-left screen position of the puff. It is drawn at scale 2, so a 13x21 source
            /// frame covers 26x42 pixels on screen.
            /// </summary>
            public Vector2 position;
            /// <summary>
            /// Column in the smoke sheet, 13 pixels per column. A value of -1 marks a retired puff:
            /// the update loop leaves it alone and the draw loop skips it.
            /// </summary>
            public int frame;
            /// <summary>
            /// Milliseconds gathered toward the next frame step. The update loop steps the frame
            /// once this passes 120 and then sets it back to 0, discarding the remainder.
            /// </summary>
            public int timer;
        }
        /// <summary>
        /// A plain value type, so the update loop writes through thecars[i] directly. Copying an
        /// element into a local and changing the copy would leave the stored car where it was.
        /// </summary>
        public struct Car
        {
            /// <summary>
            /// Screen position. Between respawns only X changes. Y is chosen from 360..499 when the
            /// car spawns and stays fixed until the car leaves the screen.
            /// </summary>
            public Vector2 position;
            /// <summary>
            /// Despite the name, this is the number of pixels added to position.X on each update,
            /// not per millisecond. Its sign also sets the draw direction: cars with a negative
            /// value are drawn flipped horizontally.
            /// </summary>
            public float yvelocity;
            /// <summary>
            /// Sprite-sheet row 0..2, which also sets the depth layer in customDraw. Row 2 is drawn
            /// before the city background, row 1 between the background and the foreground, and row
            /// 0 after the foreground.
            /// </summary>
            public int row;
            /// <summary>
            /// Sprite-sheet column 0..6. The source rectangle starts at col * 10, so col 3 reads
            /// pixels 30..39 of its row.
            /// </summary>
            public int col;
        }

        //variables
        private bool showControls;
        /// <summary>
        /// Index 1..12 of the key binding being captured on the controls screen. It counts up as
        /// keys are accepted, and capture stops when it reaches 13. customDraw uses the same
        /// numbering to pick the highlighted row and the prompt text.
        /// </summary>
        public int keyChoice;
        /// <summary>
        /// Milliseconds that the "Can't use that key!" line stays on screen after a refused key. It
        /// is set to 1000 on refusal and counted down only while capture is active.
        /// </summary>
        int cantdoittimer;
        /// <summary>
        /// True while the controls screen reads keys for one binding after another. Space sets it.
        /// It is cleared after binding 12 is taken, or by F4 or MenuBack during capture.
        /// </summary>
        bool waitingForKeyInput;
        /// <summary>
        /// Blink clock that wraps from 1000 back to 0 during capture. customDraw shows the prompt
        /// and the bracket marker only while it is under 700, so they appear for 700 ms and vanish
        /// for 300 ms.
        /// </summary>
        float waitingForInputTimer;

        /// <summary>
        /// Zero-based slot whose box shows the corrupt-file notice. It matches the loop index i in
        /// the load-screen draw loop. -1 means no box shows the notice.
        /// </summary>
        int corruptFileNum = -1;
        /// <summary>
        /// While this is set, the load screen ignores navigation, delete and back, and handles only
        /// MenuSelect, which dismisses the notice.
        /// </summary>
        bool corruptFileMessage;
        //Konami Code!!!
        private bool konamiCodeActivated;
        /// <summary>
        /// Holds the most recent direction, A and B presses made on the menu, newest first, because
        /// each press is added at the front. Whenever it grows past ten characters it is cut back
        /// to ten.
        /// </summary>
        string konamiCode = "";
       
        //graphics
        Texture2D darkBG;
        /// <summary>
        /// Drawn over darkBG with its color scaled by titlealpha. As titlealpha swings between 0.7
        /// and 1.3, the bright sky fades in and out over the dark one.
        /// </summary>
        Texture2D lightBG;
        /// <summary>
        /// Car sheet read in 10x10 cells. The row picks both the look and the depth layer; the
        /// column picks the look.
        /// </summary>
        Texture2D cars;
        Texture2D cityBG;
        Texture2D cityFG;
        Texture2D ground;
        Texture2D montana;
        /// <summary>
        /// Title banner drawn at (420, 180) with its color scaled by rextitlealpha. That value
        /// begins to fall once a character is confirmed and the crawl starts.
        /// </summary>
        Texture2D rexrocket;
        Texture2D littleflag;
        /// <summary>
        /// Used by both smoke arrays. Frames are 13 pixels wide. The two arrays wrap at different
        /// frame counts: 15 frames for smokefall and 10 for smokefallnog.
        /// </summary>
        Texture2D smokefallsprite;
        /// <summary>
        /// Thruster flame sheet. customDraw picks one of three 13-pixel frames at random on each
        /// draw, which makes the flames flicker.
        /// </summary>
        Texture2D jetsprite;
        Texture2D thrusterParticle;
        Texture2D genderRex;
        Texture2D genderRexanna;
        /// <summary>
        /// Frame index into genderRex, 26 pixels per frame. While Rexford is picked it climbs to 13
        /// and holds there. When the other character is picked, it runs on to 14 and then rests at
        /// 0.
        /// </summary>
        int rexFrame;
        /// <summary>
        /// Frame index into genderRexanna. While Rexanna is picked it holds at 12; otherwise it
        /// runs to 14 and rests at 0.
        /// </summary>
        int rexannaFrame;
        /// <summary>
        /// Milliseconds toward the next pose frame. Frames step after 60 ms, and the counter
        /// restarts at 0.
        /// </summary>
        int genderTimer;
        /// <summary>
        /// Frame 0..13 of the ship. customDraw reads frames 0..6 from the sheet's top row and
        /// frames 7..13 from the row below it.
        /// </summary>
        int shipframe;
        int shiptimer;
        /// <summary>
        /// Top-left of the ship, drawn at scale 2. Scene stages 4 to 8 move it up and to the right,
        /// and Reset puts it back at this point.
        /// </summary>
        Vector2 shipposition = new Vector2(420, 290);
        Car[] thecars;
        /// <summary>
        /// Length of thecars. The loops in both update and draw run to this count, so it must match
        /// the array built in customLoadContent.
        /// </summary>
        int totalcars = 20;
        SmokeFall[] smokefall;
        /// <summary>
        /// Length of smokefall. The twelve puffs are spread over three spawn columns taken from
        /// smokefallxs.
        /// </summary>
        int totalsmokefall = 12;
        /// <summary>
        /// Base X positions of 496, 560 and 618. Each spawn adds -2..2, so puffs from the same
        /// column do not sit exactly on top of each other.
        /// </summary>
        int[] smokefallxs = new int[] { 1024 - 528, 1024 - 464, 1024 - 406 };
        SmokeFall[] smokefallnog;
        /// <summary>
        /// Length of smokefallnog. These 32 puffs spawn at the nine points in smokefallnogs.
        /// </summary>
        int totalsmokefallnog = 32;
        /// <summary>
        /// Nine spawn points. Both spawn sites pick one with Next(9), so adding or removing a point
        /// also means changing that bound in both places.
        /// </summary>
        Vector2[] smokefallnogs = new Vector2[] { new Vector2(730, 480), new Vector2(740, 480), new Vector2(765, 490) //left two
                                      ,new Vector2(456, 434), new Vector2(476, 434)//mid
                                      ,new Vector2(650, 400), new Vector2(660, 400), new Vector2(670, 400), new Vector2(680, 400)};//right two
        /// <summary>
        /// Four separate flag animations. customLoadContent gives them staggered starting frames so
        /// the flags do not wave in step.
        /// </summary>
        int[] flagframe, flagtimer;
        /// <summary>
        /// Scene progress. It is -1 while the menu is showing, 0 once a character is confirmed, and
        /// then 1..8 as the liftoff runs. customDraw draws menu text only while it is negative and
        /// adds thruster flames as it rises.
        /// </summary>
        int scenestage = -1;
        int scenetimer;
        /// <summary>
        /// Starts above 1 so the fade test, which needs a value strictly between 0 and 1, is false
        /// and the banner stays fully lit. Setting it to 0.99 starts the fade.
        /// </summary>
        float rextitlealpha = 1.1f;
        /// <summary>
        /// Swings between about 0.7 and 1.3, moving by titlevelocity on each update. It starts at
        /// 0.9 and rises first.
        /// </summary>
        float titlealpha = 0.9f;
        /// <summary>
        /// Step added on each update. Its sign flips at either bound, so one 0.6 sweep takes about
        /// 600 updates.
        /// </summary>
        float titlevelocity = .001f;
        /// <summary>
        /// True while the current crawl line fades out. When the alpha bottoms out, this clears and
        /// the next line starts fading in.
        /// </summary>
        bool copyfadingout;
        /// <summary>
        /// Opacity of the crawl line. It rises by 0.02 per update until it reaches 1, and falls by
        /// 0.02 per update until it drops below -0.1.
        /// </summary>
        float copyalpha;
        /// <summary>
        /// Milliseconds that a fully visible crawl line has been held on screen.
        /// </summary>
        int copytimer;
        int copyline = -1, bgAlpha = 200, bgChange = 2;
        /// <summary>
        /// True while the load screen is asking the player to confirm deleting the selected slot.
        /// </summary>
        bool shouldDeleteState;
        /// <summary>
        /// Set by the first MenuSelect during the crawl. A second press while it is set fades out
        /// and starts the game. skipMenuTimer clears it after 3000 ms.
        /// </summary>
        bool skipMenu;
        int skipMenuTimer;
        /// <summary>
        /// False until the player presses left, right or MenuSelect on the character screen. The
        /// first MenuSelect only sets this flag; the second confirms the choice.
        /// </summary>
        bool selectedGender;

        //hue shift
        Texture2D logo;
        /// <summary>
        /// Hue strip read one column at a time. The white opening screen draws column 9 stretched
        /// across the full width.
        /// </summary>
        Texture2D gradient;
        Texture2D flag;
        /// <summary>
        /// Frame 0..3 of the small flag drawn next to the logo on the opening screen.
        /// </summary>
        int flagFrame;
        /// <summary>
        /// Milliseconds toward the next logo-flag frame. Frames step after 150 ms.
        /// </summary>
        float flagTimer;

        //main menu
        Vector2 blackBoxPosition = new Vector2(640, 580), blackBoxSize = new Vector2(290, 160);
        /// <summary>
        /// menuOption is the main-menu cursor 0..2, matching MenuOptions. menuState is the state
        /// machine listed below; value 8 runs the intro crawl.
        /// </summary>
        int menuOption, menuState;
        /// <summary>
        /// menuTimer wraps at 1000 ms and drives the blinking highlight, which shows while it is
        /// under 700. stateTimer drives the opening screens and the first full-screen overlay in
        /// customDraw.
        /// </summary>
        float menuTimer, stateTimer;
        /// <summary>
        /// Ensures the opening sound cue plays only once per pass through state 0.
        /// </summary>
        bool playedbing;
        /// <summary>
        /// Target value for bgAlpha. After Reset it is 0, so the value falls first. Afterwards it
        /// becomes a random 180..299 each time bgAlpha drops to 150 or below.
        /// </summary>
        int desBGAlpha;
        //state 0 = black
        //state 1 = finish hue shift
        //state 2 = main menu
        //state 3 = load screen
        //state 4 = select character
        //state 5 = options
        //state 6 = exit confirm

        //screen transitions
        private enum MenuOptions
        {
            /// <summary>
            /// These values are cast to int and compared with menuOption, so their order must match
            /// the on-screen order: first entry, Options, Exit.
            /// </summary>
            NewGame,
            Options,
            Exit
        }
        /// <summary>
        /// Says where a finished fade-out leads. 8 slows the fade to a third of normal speed, 99
        /// quits the program, and any other value becomes the new menuState when neither the start
        /// branch nor the load branch applies.
        /// </summary>
        int fadeNextState;
        /// <summary>
        /// fadeOut gives the fade direction. fadeAlpha is the overlay alpha, and the fade logic
        /// runs only while it is strictly between 0 and 255, which is why starting a fade sets it
        /// to 1.
        /// </summary>
        bool fadeOut;int fadeAlpha;
        /// <summary>
        /// Chooses a black overlay instead of a white one, for both the fade and the opening
        /// overlay. Reset clears it, so the next opening uses white again.
        /// </summary>
        bool fadeBlack;
        /// <summary>
        /// Cursor shared by the exit prompt (0 Yes, 1 Cancel) and the options list (0..3). Entering
        /// either screen sets it to 0.
        /// </summary>
        int exitChoice;
        #endregion

        /// <summary>
        /// Returns the single menu instance, creating it on first use
        /// </summary>
        public static GameState_Menu GetInstance(Game1 game)
        {
            // Creates the instance on the first call. Later calls return the same object and
            // ignore the game argument they are given.
            if (instance == null)
            {
                // The constructor is private, so this is the only place an instance is created.
                instance = new GameState_Menu(game);
            }
            return instance;
        }

        //constructor (private for singleton)
        private GameState_Menu(Game1 game)
            : base(game)
        {
            
        }

        #region content

        /// <summary>
        /// Loads GameState specific XNA Content
        /// </summary>
        public override void customLoadContent()
        {
            // Asset names are relative to the root of Game1.content. Most scene textures are drawn
            // with point sampling at scale 2 in customDraw, so a 640-wide layer fills the
            // 1280-wide view.
            darkBG = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/baseSky-640x360");
            lightBG = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/brightSky-640x360");
            cars = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/cars-Row1 Foreground - Row 2 Mid Ground - Row 3 - background10x10-8");
            cityBG = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/cityBackground-640x81");
            cityFG = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/cityForeground-640x71");
            ground = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/ground-640x116");
            montana = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/ship-229x114-15");
            rexrocket = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/titleText-225x34");
            littleflag = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/flag-11x13-4");
            smokefallsprite = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/smokeFall-13x21-15");
            jetsprite = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/thruster-13x16");
            thrusterParticle = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/thruster-particle-7x22-9");

            #region cars
            // Cars start anywhere across the width so the street is already busy on the first
            // frame, instead of filling in from the edges.
            thecars = new Car[totalcars];
            for (int i = 0; i < totalcars; i++)
            {
                // Next's upper bound is exclusive, so X falls in 0..1279 and Y in 360..499.
                thecars[i].position = new Vector2(Game1.RandomNumber.Next(0, 1280), Game1.RandomNumber.Next(360, 500));
                // Gives a speed between -4.00 and 3.99 pixels per update, in steps of 0.01.
                thecars[i].yvelocity = Game1.RandomNumber.Next(-400, 400) / 100f;
                // Speeds close to zero would leave a car almost still. Any value strictly between
                // -0.5 and 0.5 becomes -0.5, so a rolled 0.2 ends up moving left at 0.5. Exactly
                // 0.5 and -0.5 are kept.
                if (thecars[i].yvelocity < 0.5f && thecars[i].yvelocity > -0.5f)
                {
                    thecars[i].yvelocity = -0.5f;
                }

                // Row 0..2 sets the depth layer and sprite row; column 0..6 sets the sprite
                // column.
                thecars[i].row = Game1.RandomNumber.Next(3);
                thecars[i].col = Game1.RandomNumber.Next(7);
            }
            #endregion

            #region smoke
            smokefall = new SmokeFall[totalsmokefall];
            for (int i = 0; i < totalsmokefall; i++)
            {
                // X is one of 496, 560 or 618 plus a jitter of -2..2, and Y is 476..480.
                smokefall[i].position = new Vector2(smokefallxs[Game1.RandomNumber.Next(3)] + Game1.RandomNumber.Next(-2, 3), 478 + Game1.RandomNumber.Next(-2, 3));
                // Random start timers and frames keep the twelve puffs out of step. The frame is
                // 0..13, inside the 0..14 cycle the update loop uses.
                smokefall[i].timer = Game1.RandomNumber.Next(80);
                smokefall[i].frame = Game1.RandomNumber.Next(14);
            }

            smokefallnog = new SmokeFall[totalsmokefallnog];
            for (int i = 0; i < totalsmokefallnog; i++)
            {
                // Starting points are taken without jitter. Respawns in customUpdate add -2..2 on
                // both axes.
                smokefallnog[i].position = smokefallnogs[Game1.RandomNumber.Next(9)];
                smokefallnog[i].timer = Game1.RandomNumber.Next(80);
                // Frames start at 0..11 here, but the update loop wraps these puffs after frame 9.
                // A puff that starts at 10 or 11 therefore wraps on its first step.
                smokefallnog[i].frame = Game1.RandomNumber.Next(12);
            }
            #endregion
            #region flags
            // Staggered starting frames for the four ground flags.
            flagframe = new int[] { 0, 2, 4, 3 };
            // Timers start at 0, since new int arrays are zero-filled.
            flagtimer = new int[4];
            #endregion


            // Loaded after the scene assets. These are used by the opening screens and the
            // character picker.
            logo = Game1.content.Load<Texture2D>("Sprites/Menu/logo");
            gradient = Game1.content.Load<Texture2D>("Sprites/Menu/hueshift-1x33-10");
            flag = Game1.content.Load<Texture2D>("Sprites/Menu/flag-5x5-4");
            genderRex = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/genderPoses-rexford-24x24-15");
            genderRexanna = Game1.content.Load<Texture2D>("Sprites/Menu/NewMenu/genderPoses-rexanna-24x24-15");
        }
        #endregion

        /// <summary>
        /// Reset stuff so it plays when you hit back or the main menu again.
        /// </summary>
        public void Reset()
        {
            //reset konami!!!
            konamiCode = "";
            // Clearing the code here means it must be entered again on each visit to the menu to
            // earn the extra lives at game start.
            konamiCodeActivated = false;

            // With bgAlpha at 200 and desBGAlpha at 0, the flicker falls to 150 before its first
            // random rise; at a step of 2 that takes 25 updates.
            bgAlpha = 200;
            desBGAlpha = 0;
            bgChange = 2;
            blackBoxPosition = new Vector2(640, 580);
            blackBoxSize = new Vector2(290, 160);
            // Back to state 0, so the black opening plays again, followed by state 1's logo screen
            // and its setup steps.
            menuState = 0;
            // With stateTimer at 0, the first overlay in customDraw computes 500, which Color
            // clamps to 255, so the screen starts fully covered again.
            stateTimer = 0;
            // With fadeAlpha at 0, the fade logic in customUpdate stays idle until something sets
            // it to 1.
            fadeNextState = 0;
            fadeOut = false; fadeAlpha = 0;
            fadeBlack = false;
            exitChoice = 0;
            #region flags
            flagFrame = 0;
            flagTimer = 0;
            #endregion
            menuOption = 0; menuTimer = 0;
            playedbing = false;

            // -1 brings the menu text back and stops the liftoff stages from running.
            scenestage = -1;
            scenetimer = 0;

            // Back above 1, so the banner is lit and not fading.
            rextitlealpha = 1.1f;
            titlealpha = 0.9f;
            titlevelocity = .001f;

            // The crawl returns to inactive; with copyline at -1 the crawl block does not run.
            copyfadingout = false;
            copyalpha = 0;
            copytimer = 0;
            copyline = -1;

            // The ship animation and position restart. The car, smoke and flag arrays keep running
            // from their current values.
            shipframe = 0;
            shiptimer = 0;
            shipposition = new Vector2(420, 290);

            // Clears the skip prompt and its timer so a leftover prompt does not appear in the
            // next crawl.
            skipMenu = false;
            skipMenuTimer = 0;
            // Clears the character choice. Game1.GENDER itself is set again when a slot is picked
            // on the load screen.
            selectedGender = false;

            // Clears the controls view and capture state so Options opens on its list.
            showControls = false;
            keyChoice = 0;
            cantdoittimer = 0;
            waitingForKeyInput = false;
            waitingForInputTimer = 0;

            // The global slot cursor goes back to 1, so the load screen opens on the first box.
            Game1.SaveSlotSelected = 1;
        }

        #region update
        /// <summary>
        /// Updates GameState specific logic.
        /// </summary>
        public override void customUpdate(GameTime gameTime)
        {
            // Written on each menu update, so shared code that reads this flag sees the game as
            // not playing for as long as this state is running.
            Game1.IN_GAMESTATE_PLAYING = false;

            //flag
            flagTimer += gameTime.ElapsedGameTime.Milliseconds;
            // The frame steps once more than 150 ms have built up, and the remainder is dropped.
            // At a steady 16 ms per update, each frame therefore lasts 160 ms.
            if (flagTimer > 150)
            {
                flagTimer = 0;
                flagFrame++;
                if (flagFrame > 3)
                {
                    flagFrame = 0;
                }
            }

            ////////////////////////////////
            //START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES START POSES 
            if (menuState > 1)
            {

                /////////////////////
                //KONAMI CODE
                if (Input.PressedAnyDownKey())
                {
                    // Each press adds its letter at the front. Several presses in one update, such
                    // as Down and A together, add several letters in the order of these checks.
                    konamiCode = "D" + konamiCode;
                }
                if (Input.PressedAnyUpKey())
                {
                    konamiCode = "U" + konamiCode;
                }
                if (Input.PressedAnyLeftKey())
                {
                    konamiCode = "L" + konamiCode;
                }
                if (Input.PressedAnyRightKey())
                {
                    konamiCode = "R" + konamiCode;
                }
                // Counts both the controller button and the keyboard A key; B below works the same
                // way.
                if (Input.PressedA() || Input.KeyPressed(Keys.A))
                {
                    konamiCode = "A" + konamiCode;
                }
                if (Input.PressedB() || Input.KeyPressed(Keys.B))
                {
                    konamiCode = "B" + konamiCode;
                }
                //only a string of 10
                if (konamiCode.Length > 10)
                {
                    // Keeps the first ten characters, which are the newest presses because new
                    // letters go at the front.
                    konamiCode = konamiCode.Substring(0, 10);
                }
                //check for the code
                if (konamiCodeActivated == false && konamiCode == "ABRLRLDDUU")
                {
                    // The buffer is newest first, so reading this string from its end gives the
                    // order of presses: Up, Up, Down, Down, Left, Right, Left, Right, B, A. The
                    // flag makes the cue play once; later matches do nothing until Reset clears
                    // it.
                    konamiCodeActivated = true;
                    Game1.playSoundCue("ZenbeDorIntro", Game1.Camera.Center);
                }

                //car loop
                for (int i = 0; i < totalcars; i++)
                {
                    // Speed is added once per update and is not scaled by elapsed time.
                    thecars[i].position.X += thecars[i].yvelocity;
                    // A 50-pixel margin on each side lets a car leave the screen completely before
                    // it respawns.
                    if (thecars[i].position.X < -50 || thecars[i].position.X > 1350)
                    {
                        // Coin flip that decides which side the car comes back from.
                        if (Game1.RandomNumber.Next(2) == 0)
                        {
                            // Left-side entry: X is -100..-31 and the car moves right at
                            // 0.50..3.99 pixels per update.
                            thecars[i].position = new Vector2(Game1.RandomNumber.Next(-100, -30), Game1.RandomNumber.Next(360, 500));
                            thecars[i].yvelocity = Game1.RandomNumber.Next(50, 400) / 100f;
                        }
                        else
                        {
                            // Right-side entry: X is 1300..1349 and the car moves left at
                            // 1.01..4.00 pixels per update.
                            thecars[i].position = new Vector2(Game1.RandomNumber.Next(1300, 1350), Game1.RandomNumber.Next(360, 500));
                            thecars[i].yvelocity = Game1.RandomNumber.Next(-400, -100) / 100f;
                        }
                        // A respawned car gets a new look and may change depth layer.
                        thecars[i].row = Game1.RandomNumber.Next(3);
                        thecars[i].col = Game1.RandomNumber.Next(7);
                    }
                }

                //title loop
                titlealpha += titlevelocity;
                // The bound is checked after the step, so the value can go one step past 1.3 or
                // 0.7 before it turns around.
                if (titlealpha > 1.3f || titlealpha < 0.7f)
                {
                    titlevelocity *= -1;
                }

                //ship loop
                shiptimer += gameTime.ElapsedGameTime.Milliseconds;
                // Ship frames step after 150 ms and wrap from 13 to 0, giving fourteen frames in
                // all.
                if (shiptimer > 150)
                {
                    shiptimer = 0;
                    shipframe++;
                    if (shipframe > 13)
                    {
                        shipframe = 0;
                    }
                }

                //flags
                for (int i = 0; i < 4; i++)
                {
                    // Ground flags step faster than the logo flag, after 100 ms, and wrap through
                    // four frames.
                    flagtimer[i] += gameTime.ElapsedGameTime.Milliseconds;
                    if (flagtimer[i] > 100)
                    {
                        flagtimer[i] = 0;
                        flagframe[i]++;
                        if (flagframe[i] > 3)
                        {
                            flagframe[i] = 0;
                        }
                    }
                }

                //smoke loop
                for (int i = 0; i < totalsmokefall; i++)
                {
                    // Retired puffs, marked with -1, neither animate nor respawn.
                    if (smokefall[i].frame > -1)
                    {
                        smokefall[i].timer += gameTime.ElapsedGameTime.Milliseconds;
                        // Puffs step after 120 ms of accumulated time.
                        if (smokefall[i].timer > 120)
                        {
                            smokefall[i].timer = 0;
                            smokefall[i].frame++;
                            // After frame 14, a puff restarts at 0 while scenestage is below 2.
                            // From stage 2 on it is retired instead, so the smoke dies away as the
                            // liftoff runs.
                            if (smokefall[i].frame > 14)
                            {
                                if (scenestage < 2)
                                    smokefall[i].frame = 0;
                                else
                                    smokefall[i].frame = -1;
                                // A new spawn spot is chosen even when the puff is retired,
                                // although a retired puff is not drawn.
                                smokefall[i].position = new Vector2(smokefallxs[Game1.RandomNumber.Next(3)] + Game1.RandomNumber.Next(-2, 3), 478 + Game1.RandomNumber.Next(-2, 3));
                            }
                        }
                    }
                }
                // The second smoke set works the same way, but it wraps after frame 9 and respawns
                // around the nine points in smokefallnogs.
                for (int i = 0; i < totalsmokefallnog; i++)
                {
                    if (smokefallnog[i].frame > -1)
                    {
                        smokefallnog[i].timer += gameTime.ElapsedGameTime.Milliseconds;
                        if (smokefallnog[i].timer > 120)
                        {
                            smokefallnog[i].timer = 0;
                            smokefallnog[i].frame++;
                            if (smokefallnog[i].frame > 9)
                            {
                                if (scenestage < 2)
                                    smokefallnog[i].frame = 0;
                                else
                                    smokefallnog[i].frame = -1;
                                // A spawn point plus -2..2 on both axes.
                                smokefallnog[i].position = smokefallnogs[Game1.RandomNumber.Next(9)] + new Vector2(Game1.RandomNumber.Next(-2, 3), Game1.RandomNumber.Next(-2, 3));
                            }
                        }
                    }
                }

                //Title alpha
                if (rextitlealpha < 1 && rextitlealpha > 0)
                {
                    // Runs only after the banner alpha has been set to 0.99. At 0.005 per update
                    // it reaches 0 after about 198 updates and then stops changing.
                    rextitlealpha -= 0.005f;
                }

                ///////////////////////
                //SCENE STATES
                //scene1 (allignment)
                if (scenestage == 1)
                {
                    // Stage 1 lasts a little over 200 ms and then moves to stage 2.
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 200)
                    {
                        scenetimer = 0;
                        scenestage++;
                        // scenestage is at least 2 at this point, so the cue plays on this
                        // advance. Stages 2, 3, 5, 6 and 7 use the same pattern.
                        if (scenestage > 1)
                        {//ship start
                            Game1.playSoundCue("blank003", Game1.Camera.Center);
                        }
                    }
                }
                //scene2 (allignment)
                else if (scenestage == 2)
                {
                    // Stage 2, another hold of just over 200 ms. customDraw adds one more thruster
                    // flame for each stage from here on.
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 200)
                    {
                        scenetimer = 0;
                        scenestage++;
                        if (scenestage > 1)
                        {//ship start
                            Game1.playSoundCue("blank003", Game1.Camera.Center);
                        }
                    }
                }
                //scene3 (allignment)
                else if (scenestage == 3)
                {
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 200)
                    {
                        scenetimer = 0;
                        scenestage++;
                        if (scenestage > 1)
                        {//ship start
                            Game1.playSoundCue("blank003", Game1.Camera.Center);
                        }
                    }
                }
                //scene4 (allignment)
                else if (scenestage == 4)
                {
                    // Stage 4 holds for just over one second while the ship creeps upward by 0.2
                    // pixels per update.
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 1000)
                    {
                        scenetimer = 0;
                        scenestage++;
                        Game1.playSoundCue("blank003", Game1.Camera.Center);
                    }
                    //ship start
                    shipposition.Y -= 0.2f;
                }
                //scene5 (allignment)
                else if (scenestage == 5)
                {
                    // Stages 5 to 7 move the ship up 0.5 and right 0.2 pixels per update, for just
                    // over 200 ms each.
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 200)
                    {
                        scenetimer = 0;
                        scenestage++;
                        if (scenestage > 1)
                        {//ship start
                            Game1.playSoundCue("blank003", Game1.Camera.Center);
                        }
                    }
                    shipposition.Y -= 0.5f;
                    shipposition.X += 0.2f;
                } //scene6 (allignment)
                else if (scenestage == 6)
                {
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 200)
                    {
                        scenetimer = 0;
                        scenestage++;
                        if (scenestage > 1)
                        {//ship start
                            Game1.playSoundCue("blank003", Game1.Camera.Center);
                        }
                    }
                    shipposition.Y -= 0.5f;
                    shipposition.X += 0.2f;
                }
                //scene7 (allignment)
                else if (scenestage == 7)
                {
                    scenetimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (scenetimer > 200)
                    {
                        scenetimer = 0;
                        scenestage++;
                        if (scenestage > 1)
                        {//ship start
                            Game1.playSoundCue("blank003", Game1.Camera.Center);
                        }
                    }
                    // Skips the move on the update that has just advanced to stage 8, so the ship
                    // does not move on that update.
                    if (scenestage == 7)
                    {
                        shipposition.Y -= 0.5f;
                        shipposition.X += 0.2f;
                    }
                }
                //scene8 (fly away)
                else if (scenestage == 8)
                {
                    //ship start fly away
                    shipposition.Y -= 1.0f;
                    // Stage 8 has no timer. The ship climbs 1 pixel and drifts right 0.5 pixels
                    // per update until it leaves the top of the screen.
                    shipposition.X += 0.5f;
                    // Once the crawl has finished (copyline 5), the climb doubles to 2 pixels per
                    // update.
                    if (copyline > 4)
                    {
                        shipposition.Y -= 1.0f;
                    }
                    // The first update with the ship above the top edge starts a slow black fade.
                    // menuState is 8 at this point, so the fade's end calls StartNewGame.
                    if (shipposition.Y < 0 && fadeOut == false)
                    {
                        // 8 makes the fade add only a third of the elapsed milliseconds on each
                        // update.
                        fadeNextState = 8;
                        fadeOut = true;
                        fadeAlpha = 1;
                        fadeBlack = true;
                    }
                }

                ///////////////////////
                //COPY FADE SCROLLER
                if (copyline < 5 && copyline > -1)
                {
                    //if fading out
                    if (copyfadingout)
                    {
                        // Fades to just below 0 so the text has fully disappeared before the next
                        // line starts.
                        if (copyalpha > -0.1f)
                        {
                            copyalpha -= 0.02f;
                        }
                        else
                        {
                            copyfadingout = false;
                            copyline++;
                            // Sound cue when the fourth line (index 3) appears.
                            if (copyline == 3)
                            {
                                Game1.playSoundCue("blank071", Game1.Camera.Center);
                            }
                            // The last line starts the liftoff: stage 1 begins the scene sequence
                            // above, and a cue plays.
                            if (copyline == 4)
                            {
                                scenestage = 1;
                                Game1.playSoundCue("blank003", Game1.Camera.Center);
                            }
                        }
                    }
                    //if not fading out
                    else
                    {
                        // Fades in at 0.02 per update. Starting from 0.01, it reaches 1 after 50
                        // updates.
                        if (copyalpha < 1)
                        {//fade text in
                            copyalpha += 0.02f;
                        }
                        else
                        {//start timer
                            // The hold timer runs only once the line is fully shown.
                            copytimer += gameTime.ElapsedGameTime.Milliseconds;
                            int maxcopytimer = 1900;
                            if (copyline == 1)
                            {
                                maxcopytimer = 2400;
                            }
                            else if (copyline == 3)
                            {
                                maxcopytimer = 3000;
                            }
                            else if (copyline == 4)
                            {
                                maxcopytimer = 2100;
                            }
                            if (copytimer > maxcopytimer)
                            {
                                copytimer = 0;
                                copyfadingout = true;
                                // The fade-out starts from 0.99 and falls 0.02 per update.
                                copyalpha = .99f;
                            }
                        }
                    }
                }
            }

            ////////////////////////////////
            //STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!! STATES!!
            //black
            if (menuState == 0)
            {
                // State 0 counts stateTimer up at half speed to 1300, about 2.6 seconds of game
                // time. The overlay in customDraw clears as this value grows.
                if (stateTimer < 1300)
                {
                    stateTimer += gameTime.ElapsedGameTime.Milliseconds / 2f;
                    // The cue plays once stateTimer passes 500, about one second in. playedbing
                    // stops it from repeating.
                    if(stateTimer>500f&&playedbing==false)
                    {
                        playedbing = true;
                        Game1.playSoundCue("ZenbeDorIntro", Game1.Camera.Center);
                    }
                }
                else
                {
                    menuState = 1;
                }
            }
            //hue shift
            else if (menuState == 1)
            {
                // State 1 counts stateTimer back down at 1.5 times the elapsed time until it is
                // 200 or less. From 1300 that takes about 733 ms.
                if (stateTimer > 200)
                {
                    stateTimer -= gameTime.ElapsedGameTime.Milliseconds*1.5f;
                }
                else
                {
                    // Reaching the main menu runs one-time setup: initial values, a new Player
                    // object, the HUD and menu-control flags, an achievement check, and then the
                    // menu music.
                    menuState = 2;

                    //Load everything
                    Game1.LoadInitialValues();
                    // Replaces Game1.player, so the character choice made later in the menu
                    // applies to this new object.
                    Game1.player = new Player();
                    Game1.ShowHud = true;
                    Game1.RemoveMenuControls = false;
                    Game1.Achievementer.CheckAchievementActivation();

                    // Starts the menu music cue. StartNewGame and a successful load stop and
                    // dispose this cue before starting the game music.
                    Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_000");
                    Game1.CurrentMusic.Play();
                }
            }
            //main menu
            else if (menuState == 2 || menuState == 3 || menuState == 4 || menuState == 5
                || menuState == 6 || menuState == 7 || menuState == 9 || menuState == 10 || menuState == 11)
            {
                #region size
                //black box size
                if (menuState == 2)
                {
                    // State 2 shrinks the panel by 40x20 per update toward 290x160 and slides it
                    // down by 20 toward Y 612. The input gate below waits until the width is under
                    // 291.
                    if (blackBoxSize.X > 290)
                        blackBoxSize.X -= 40;
                    if (blackBoxSize.Y > 160)
                        blackBoxSize.Y -= 20;
                    if (blackBoxPosition.Y < 630 - 18)
                        blackBoxPosition.Y += 20;
                }
                else if (menuState == 3)
                {
                    // The load-screen panel grows by 40x20 per update and rises by 20. From a
                    // width of 290 it stops at 1170, which is past the 1139 input gate.
                    if (blackBoxSize.X < 1140)
                        blackBoxSize.X += 40;
                    if (blackBoxSize.Y < 580f)
                        blackBoxSize.Y += 20f;
                    if (blackBoxPosition.Y > 370f)
                        blackBoxPosition.Y -= 20f;
                }
                else if (menuState == 4)
                {
                    // The character panel narrows from the load screen's 1170 to 970 in steps of
                    // 40, below the 1000 input gate. Its height can only grow here, so it keeps
                    // the load screen's height.
                    if (blackBoxSize.X > 1000)
                        blackBoxSize.X -= 40;
                    if (blackBoxSize.Y < 500f)
                        blackBoxSize.Y += 20f;
                    if (blackBoxPosition.Y > 370f)
                        blackBoxPosition.Y -= 20f;
                }
                else if (menuState == 5)
                {
                    // The controls view needs a larger panel. From 290x160 it grows to 1130 wide
                    // and 640 high.
                    if (showControls)
                    {
                        if (blackBoxSize.X < 1100)
                            blackBoxSize.X += 40;
                        if (blackBoxSize.Y < 600+30)
                            blackBoxSize.Y += 30;
                    }
                    else
                    {
                        // On the options list, the width settles between 840 and 880 and the
                        // height between 500 and 530, growing or shrinking in whole steps. For
                        // example, coming back from the controls view at 1130, the width steps
                        // down through 1090, 1050 and so on, and stops at 850.
                        if (blackBoxSize.X < 840)
                            blackBoxSize.X += 40;
                        if (blackBoxSize.Y < 500)
                            blackBoxSize.Y += 30;

                        if (blackBoxSize.X > 880)
                            blackBoxSize.X -= 40;
                        if (blackBoxSize.Y > 500 + 30)
                            blackBoxSize.Y -= 30;
                    }

                    // Rises by 30 per update until Y is 380 or less.
                    if (blackBoxPosition.Y > 380f)
                        blackBoxPosition.Y -= 30f;
                }
                else if (menuState == 6)
                {
                    // The exit panel grows to at least 840x500 and rises toward Y 380. The
                    // 800-wide input gate opens partway through this growth.
                    if (blackBoxSize.X < 840)
                        blackBoxSize.X += 40;
                    if (blackBoxSize.Y < 500f)
                        blackBoxSize.Y += 30f;
                    if (blackBoxPosition.Y > 380f)
                        blackBoxPosition.Y -= 30f;
                }
                #endregion

                #region bg flicker
                // bgAlpha climbs by bgChange toward its target; when it gets there, the target
                // becomes 150 so the value falls back. Once it is at 150 or below, a new random
                // target (180..299) and step (1..4) are chosen. For example, rising from 150 to
                // 230 at a step of 4 takes 20 updates, and falling back takes another 20.
                if (bgAlpha < desBGAlpha)
                {
                    bgAlpha += bgChange;
                    if (bgAlpha >= desBGAlpha)
                        desBGAlpha = 150;
                }
                else if (bgAlpha > 150)
                    bgAlpha -= bgChange;
                else
                {
                    desBGAlpha = Game1.RandomNumber.Next(180, 300);
                    bgChange = Game1.RandomNumber.Next(1, 5);
                }
                #endregion

                //update times
                if (stateTimer < 1000)
                    stateTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Wraps at 1000, so the blinking highlight shows for 700 ms of each second. Moving
                // a cursor sets it to 0 so the highlight appears at once.
                menuTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (menuTimer > 1000)
                    menuTimer = 0;

                //enter state
                switch (menuState)
                {
                    #region main menu
                    //main menu selection
                    case 2:
                        // Main-menu input waits until this state's fade and Game1's fade are both
                        // idle and the panel has finished shrinking.
                        if (fadeAlpha < 1 && Game1.fadeAlpha < 1 && blackBoxSize.X < 291)
                        {
                            if (Input.MenuSelect())
                            {
                                // The first entry also covers loading. customDraw labels it Load
                                // Game when any slot holds a save, and either way it leads to the
                                // load screen.
                                if (menuOption == (int)MenuOptions.NewGame)
                                {
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                    menuState = 3;
                                    // The load screen opens on slot 1.
                                    Game1.SaveSlotSelected = 1;
                                }
                                else if (menuOption == (int)MenuOptions.Options)
                                {
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                    menuState = 5;
                                    exitChoice = 0;
                                }
                                else if (menuOption == (int)MenuOptions.Exit)
                                {
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                    menuState = 6;
                                    exitChoice = 0;
                                }
                            }
                            // Escape opens the exit prompt. A second Escape on that prompt quits
                            // at once.
                            if (Input.KeyPressed(Keys.Escape))
                            {
                                Game1.playSoundCue("blank001", Game1.Camera.Center);
                                menuState = 6;
                                exitChoice = 0;
                            }
                            // The cursor wraps through 0..2 in both directions.
                            if (Input.PressedAnyDownKey())
                            {
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                menuTimer = 0;
                                menuOption++;
                                if (menuOption > 2)
                                    menuOption = 0;
                            }
                            if (Input.PressedAnyUpKey())
                            {
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                menuTimer = 0;
                                menuOption--;
                                if (menuOption < 0)
                                    menuOption = 2;
                            }
                        }
                        break;
                    #endregion

                    #region load screen
                    //load screen
                    case 3:
                        // Load-screen input waits until the panel is at least 1140 wide.
                        if (blackBoxSize.X > 1140 - 1)
                        {
                            // The delete confirmation is checked before the corrupt notice and
                            // normal input.
                            if (shouldDeleteState)
                            {
                                #region delete state

                                // DELETE STATE
                                if (Input.MenuSelect())
                                {
                                    // Cleared first, so the prompt closes even when no file is
                                    // deleted.
                                    shouldDeleteState = false;
                                    // Save files live in Game1.SaveDir (under LocalApplicationData),
                                    // as save_file_N.txt with N being the 1-based slot.
                                    string mydocpath = Game1.SaveDir;

                                    // Slot 1 maps to save_file_1.txt, slot 2 to save_file_2.txt,
                                    // and so on. The name is appended to Game1.SaveDir with no
                                    // separator added, so that path must already end in one.
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                    string filename = "save_file_1.txt";
                                    if (Game1.SaveSlotSelected == 2)
                                    {
                                        filename = "save_file_2.txt";
                                    }
                                    if (Game1.SaveSlotSelected == 3)
                                    {
                                        filename = "save_file_3.txt";
                                    }

                                    // Checked first so that a missing file is simply skipped.
                                    if (System.IO.File.Exists(mydocpath + filename))
                                    {
                                        System.IO.File.Delete(mydocpath + filename);
                                    }

                                    // SaveSlotSelected counts from 1, while the SaveSlot array
                                    // counts from 0.
                                    Game1.SaveSlot[Game1.SaveSlotSelected - 1].exists = false;
                                }

                                if (Input.MenuBack())
                                {
                                    Game1.playSoundCue("blank001", Game1.Camera.Center);
                                    shouldDeleteState = false;
                                }

                                #endregion
                            }
                            else if (corruptFileMessage)
                            {
                                #region corrupt file response
                                // Dismissing the notice also clears the global load-failure flag,
                                // so the next load starts clean.
                                if (Input.MenuSelect())
                                {
                                    Game1.DidntCompleteLoad = false;
                                    corruptFileMessage = false;
                                    corruptFileNum = -1;
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                }
                                #endregion
                            }
                            else
                            {
                                #region load state
                                //delete
                                if (Input.KeyPressed(Keys.Y) || (Input.gps.Buttons.Y == ButtonState.Pressed && Input.pgps.Buttons.Y == ButtonState.Released))
                                {
                                    // The Y key, or the controller Y button pressed this update
                                    // and released on the previous one, asks to delete. This works
                                    // only for a slot that holds a save.
                                    if (Game1.SaveSlot[Game1.SaveSlotSelected - 1].exists)
                                    {
                                        shouldDeleteState = true;
                                        Game1.playSoundCue("blank007", Game1.Camera.Center);
                                    }
                                }

                                //selection
                                if (Input.MenuSelect() && fadeOut == false)
                                {
                                    // The fadeOut guard stops a second press from restarting a
                                    // fade that is already running.
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);

                                    //Set default gender
                                    Game1.GENDER = true;
                                    // The character choice restarts with Rexford as the default
                                    // and both pose animations at frame 0.
                                    selectedGender = false;
                                    rexannaFrame = 0;
                                    rexFrame = 0;

                                    // A slot with a save starts a black fade-out; menuState stays
                                    // 3, so the fade's end runs the load branch. An empty slot
                                    // goes to the character picker instead. Slots 2 and 3 below
                                    // follow the same rule.
                                    if (Game1.SaveSlotSelected == 1)
                                    {
                                        if (Game1.SaveSlot[0].exists)
                                        {
                                            fadeOut = true;
                                            fadeAlpha = 1;
                                            fadeBlack = true;
                                        }
                                        else
                                        {
                                            menuState = 4;
                                        }
                                    }
                                    if (Game1.SaveSlotSelected == 2)
                                    {
                                        if (Game1.SaveSlot[1].exists)
                                        {
                                            fadeOut = true;
                                            fadeAlpha = 1;
                                            fadeBlack = true;
                                        }
                                        else
                                        {
                                            menuState = 4;
                                        }
                                    }
                                    if (Game1.SaveSlotSelected == 3)
                                    {
                                        if (Game1.SaveSlot[2].exists)
                                        {
                                            fadeOut = true;
                                            fadeAlpha = 1;
                                            fadeBlack = true;
                                        }
                                        else
                                        {
                                            menuState = 4;
                                        }
                                    }
                                }

                                // Left and right move between boxes. The two checks below wrap 0
                                // to 3 and 4 to 1.
                                if (Input.PressedAnyLeftKey())
                                {
                                    Game1.SaveSlotSelected--;
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                }
                                if (Input.PressedAnyRightKey())
                                {
                                    Game1.SaveSlotSelected++;
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                }
                                if (Game1.SaveSlotSelected < 1)
                                    Game1.SaveSlotSelected = 3;
                                if (Game1.SaveSlotSelected > 3)
                                    Game1.SaveSlotSelected = 1;

                                //back
                                if (Input.MenuBack())
                                {
                                    // Back returns to the main menu, where the panel shrinks
                                    // again.
                                    Game1.playSoundCue("blank001", Game1.Camera.Center);
                                    menuState = 2;
                                }
                                #endregion
                            }
                        }
                        break;
                    #endregion

                    #region options
                    //options
                    case 5:
                        // Options input waits until the panel is wider than 800.
                        if (blackBoxSize.X > 800)
                        {
                            // While the credits are showing, they handle the whole update and no
                            // options input is read.
                            if (Game1.Crediter.isShowing)
                            {
                                #region credits state
                                //credit screen
                                Game1.Crediter.update(gameTime);
                                #endregion
                            }
                            else if (showControls)
                            {
                                #region controls state
                                //controls screen

                                //toggle
                                if (Input.UsingController && Input.PressedY())
                                {
                                    // On a controller, Y switches between thumbstick and D-pad
                                    // movement. customDraw shows which one is active.
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                    if (Input.UsingThumbstick)
                                        Input.UsingThumbstick = false;
                                    else
                                        Input.UsingThumbstick = true;
                                }

                                // Capture mode reads one new key per update, checks it against the
                                // refused keys and the earlier bindings, and stores it in the
                                // binding numbered keyChoice.
                                if (waitingForKeyInput)
                                {
                                    // Blink clock for the prompt, wrapping at 1000 ms.
                                    waitingForInputTimer += gameTime.ElapsedGameTime.Milliseconds;
                                    if (waitingForInputTimer > 1000)
                                        waitingForInputTimer = 0;
                                    if (cantdoittimer > 0)
                                        cantdoittimer -= gameTime.ElapsedGameTime.Milliseconds;

                                    // Acts only when some key is down that was not down on the
                                    // previous update, so a held key is captured just once.
                                    if (Input.kbs.GetPressedKeys().Length > 0 && Input.pkbs.GetPressedKeys().Contains(Input.GetKeyboardState().GetPressedKeys().ElementAt(0)) == false)
                                    {
                                        // A value of true means the key was refused.
                                        bool back = false;
                                        //check if cant use
                                        Keys keypressed = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                        // Only the first pressed key is considered. Escape,
                                        // Backspace, Space, Enter, B, P and F4 are refused for
                                        // every binding.
                                        if (keypressed == Keys.Escape)
                                            back = true;
                                        else if (keypressed == Keys.Back)
                                            back = true;
                                        else if (keypressed == Keys.Space)
                                            back = true;
                                        else if (keypressed == Keys.Enter)
                                            back = true;
                                        else if (keypressed == Keys.B)
                                            back = true;
                                        else if (keypressed == Keys.P)
                                            back = true;
                                        else if (keypressed == Keys.F4)
                                            back = true;
                                        else //check other binds
                                            for (int i = keyChoice - 1; i > 0; i--)
                                            {
                                                // The loop walks the bindings already set in this
                                                // pass, from keyChoice - 1 down to 1, so a key taken
                                                // earlier in the pass is refused. Bindings after the
                                                // current one are not checked. For keyChoice 5 it
                                                // checks right, down, left and up.
                                                if (i == 1)
                                                {
                                                    if (keypressed == Input.upKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 2)
                                                {
                                                    if (keypressed == Input.leftKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 3)
                                                {
                                                    if (keypressed == Input.downKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 4)
                                                {
                                                    if (keypressed == Input.rightKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 5)
                                                {
                                                    if (keypressed == Input.jumpKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 6)
                                                {
                                                    if (keypressed == Input.shootKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 7)
                                                {
                                                    if (keypressed == Input.secondaryShootKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 8)
                                                {
                                                    if (keypressed == Input.grenadeKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 9)
                                                {
                                                    if (keypressed == Input.showGunSwitcherKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 10)
                                                {
                                                    if (keypressed == Input.dashKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 11)
                                                {
                                                    if (keypressed == Input.placeTeleportBeaconKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                                else if (i == 12)
                                                {
                                                    if (keypressed == Input.teleportKey)
                                                    {
                                                        back = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        //not the keys we are using
                                        if (back == false)
                                        {
                                            // An accepted key goes to the binding numbered
                                            // keyChoice, in the same order as the prompts: up,
                                            // left, down, right, jump, shoot, secondary, grenade,
                                            // gun menu, dash, beacon, teleport.
                                            if (keyChoice == 1)
                                            {
                                                Input.upKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 2)
                                            {
                                                Input.leftKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 3)
                                            {
                                                Input.downKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 4)
                                            {
                                                Input.rightKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 5)
                                            {
                                                Input.jumpKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 6)
                                            {
                                                Input.shootKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 7)
                                            {
                                                Input.secondaryShootKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 8)
                                            {
                                                Input.grenadeKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 9)
                                            {
                                                Input.showGunSwitcherKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 10)
                                            {
                                                Input.dashKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 11)
                                            {
                                                Input.placeTeleportBeaconKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                            else if (keyChoice == 12)
                                            {
                                                Input.teleportKey = Input.GetKeyboardState().GetPressedKeys().ElementAt(0);
                                            }
                                        }

                                        // A refused key leaves keyChoice unchanged, so the same
                                        // binding is asked for again, and the warning shows for
                                        // one second.
                                        if (back)
                                        {
                                            Game1.playSoundCue("blank001", Game1.Camera.Center);
                                            cantdoittimer = 1000;
                                        }
                                        else
                                        {
                                            // After binding 12 is taken, keyChoice becomes 13 and
                                            // capture ends.
                                            keyChoice++;
                                            Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                            if (keyChoice == 13)
                                                waitingForKeyInput = false;
                                        }
                                    }

                                    //reset key
                                    if (Input.KeyPressed(Keys.F4))
                                    {
                                        // F4 during capture stops it and restores every default,
                                        // including the interact key, which capture never asks
                                        // for.
                                        waitingForKeyInput = false;
                                        Game1.playSoundCue("blank001", Game1.Camera.Center);
                                        Input.jumpKey = Input.DEFAULTjumpKey;
                                        Input.shootKey = Input.DEFAULTshootKey;
                                        Input.secondaryShootKey = Input.DEFAULTsecondaryShootKey;
                                        Input.grenadeKey = Input.DEFAULTgrenadeKey;
                                        Input.showGunSwitcherKey = Input.DEFAULTshowGunSwitcherKey;
                                        Input.interactKey = Input.DEFAULTinteractKey;
                                        Input.placeTeleportBeaconKey = Input.DEFAULTplaceTeleportBeaconKey;
                                        Input.teleportKey = Input.DEFAULTteleportKey;
                                        Input.dashKey = Input.DEFAULTdashKey;

                                        Input.upKey = Input.DEFAULTupKey;
                                        Input.leftKey = Input.DEFAULTleftKey;
                                        Input.downKey = Input.DEFAULTdownKey;
                                        Input.rightKey = Input.DEFAULTrightKey;
                                    }

                                    //back
                                    if (Input.MenuBack())
                                    {
                                        // Back during capture leaves the controls view and
                                        // restores the defaults, dropping any keys set in this
                                        // pass.
                                        showControls = false;
                                        Game1.playSoundCue("blank001", Game1.Camera.Center);
                                        waitingForKeyInput = false;
                                        Input.jumpKey = Input.DEFAULTjumpKey;
                                        Input.shootKey = Input.DEFAULTshootKey;
                                        Input.secondaryShootKey = Input.DEFAULTsecondaryShootKey;
                                        Input.grenadeKey = Input.DEFAULTgrenadeKey;
                                        Input.showGunSwitcherKey = Input.DEFAULTshowGunSwitcherKey;
                                        Input.interactKey = Input.DEFAULTinteractKey;
                                        Input.placeTeleportBeaconKey = Input.DEFAULTplaceTeleportBeaconKey;
                                        Input.teleportKey = Input.DEFAULTteleportKey;
                                        Input.dashKey = Input.DEFAULTdashKey;

                                        Input.upKey = Input.DEFAULTupKey;
                                        Input.leftKey = Input.DEFAULTleftKey;
                                        Input.downKey = Input.DEFAULTdownKey;
                                        Input.rightKey = Input.DEFAULTrightKey;
                                    }
                                }
                                else
                                {
                                    //input
                                    if (Input.KeyPressed(Keys.Space))
                                    {
                                        // Capture starts at binding 1. Space is on the refused
                                        // list, so the press that starts capture cannot become a
                                        // binding.
                                        Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                        waitingForKeyInput = true;
                                        keyChoice = 1;
                                    }
                                    //reset key
                                    if (Input.KeyPressed(Keys.F4))
                                    {
                                        // F4 outside capture restores the defaults and stays on
                                        // the controls view.
                                        Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                        Input.jumpKey = Input.DEFAULTjumpKey;
                                        Input.shootKey = Input.DEFAULTshootKey;
                                        Input.secondaryShootKey = Input.DEFAULTsecondaryShootKey;
                                        Input.grenadeKey = Input.DEFAULTgrenadeKey;
                                        Input.showGunSwitcherKey = Input.DEFAULTshowGunSwitcherKey;
                                        Input.interactKey = Input.DEFAULTinteractKey;
                                        Input.placeTeleportBeaconKey = Input.DEFAULTplaceTeleportBeaconKey;
                                        Input.teleportKey = Input.DEFAULTteleportKey;
                                        Input.dashKey = Input.DEFAULTdashKey;

                                        Input.upKey = Input.DEFAULTupKey;
                                        Input.leftKey = Input.DEFAULTleftKey;
                                        Input.downKey = Input.DEFAULTdownKey;
                                        Input.rightKey = Input.DEFAULTrightKey;
                                    }

                                    //back
                                    if (Input.MenuBack())
                                    {
                                        // Back from the controls view keeps the current bindings
                                        // and returns to the options list.
                                        showControls = false;
                                        Game1.playSoundCue("blank001", Game1.Camera.Center);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                #region choice state
                                //choice screen
                                if (Input.PressedAnyUpKey())
                                {
                                    // The options cursor wraps through 0..3: full screen, music,
                                    // sound effects, controls.
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                    menuTimer = 0;
                                    exitChoice--;
                                    if (exitChoice < 0)
                                        exitChoice = 3;
                                }
                                if (Input.PressedAnyDownKey())
                                {
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                    menuTimer = 0;
                                    exitChoice++;
                                    if (exitChoice > 3)
                                        exitChoice = 0;
                                }

                                // Rows 0..2 change with left and right. Row 3 opens the controls
                                // view with MenuSelect.
                                if (exitChoice < 3)
                                {
                                    if (Input.PressedAnyLeftKey())
                                    {
                                        menuTimer = 0;
                                        Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                        // Either direction toggles full screen.
                                        if (exitChoice == 0)
                                        {
                                            Game1.graphics.ToggleFullScreen();
                                        }
                                        else if (exitChoice == 1)
                                        {
                                            // Music volume moves in steps of 10 and stops at 0.
                                            // The audio category is updated on each press, even
                                            // when the value is already at its limit.
                                            if (Game1.MASTER_MusicVolume > 0)
                                            {
                                                Game1.MASTER_MusicVolume -= 10;
                                            }
                                            Game1.MusicCategory.SetVolume(Game1.MASTER_MusicVolume / 100);
                                        }
                                        else if (exitChoice == 2)
                                        {
                                            // The sound-effect level also sets the menu category,
                                            // so menu cues follow it.
                                            if (Game1.MASTER_SFXVolume > 0)
                                            {
                                                Game1.MASTER_SFXVolume -= 10;
                                            }
                                            Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100);
                                            Game1.MenuCategory.SetVolume(Game1.MASTER_SFXVolume / 100);
                                        }
                                    }
                                    if (Input.PressedAnyRightKey())
                                    {
                                        menuTimer = 0;
                                        Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                        if (exitChoice == 0)
                                        {
                                            Game1.graphics.ToggleFullScreen();
                                        }
                                        else if (exitChoice == 1)
                                        {
                                            // Music volume stops rising at 100.
                                            if (Game1.MASTER_MusicVolume < 100)
                                            {
                                                Game1.MASTER_MusicVolume += 10;
                                            }
                                            Game1.MusicCategory.SetVolume(Game1.MASTER_MusicVolume / 100);
                                        }
                                        else if (exitChoice == 2)
                                        {
                                            if (Game1.MASTER_SFXVolume < 100)
                                            {
                                                Game1.MASTER_SFXVolume += 10;
                                            }
                                            Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100);
                                            Game1.MenuCategory.SetVolume(Game1.MASTER_SFXVolume / 100);
                                        }
                                    }
                                }
                                else
                                {
                                    // Opens the controls view. Its panel then grows to the larger
                                    // controls size.
                                    if (Input.MenuSelect())
                                    {
                                        showControls = true;
                                    }
                                }

                                //back
                                if (Input.MenuBack())
                                {
                                    // Back leaves options for the main menu, from any row.
                                    menuState = 2;
                                    Game1.playSoundCue("blank001", Game1.Camera.Center);
                                }
                                #endregion
                            }
                        }
                        break;
                    #endregion

                    #region exit
                    //exit
                    case 6:
                        // Exit-prompt input waits until the panel is wider than 800.
                        if (blackBoxSize.X > 800)
                        {
                            //choice
                            if (Input.PressedAnyUpKey())
                            {
                                // Two choices, wrapping in both directions.
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                menuTimer = 0;
                                exitChoice--;
                                if (exitChoice < 0)
                                    exitChoice = 1;
                            }
                            if (Input.PressedAnyDownKey())
                            {
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                menuTimer = 0;
                                exitChoice++;
                                if (exitChoice > 1)
                                    exitChoice = 0;
                            }

                            //selection
                            if (Input.MenuSelect())
                            {
                                if (exitChoice == 0)
                                {
                                    //yes
                                    fadeBlack = true;
                                    // Yes starts a black fade. fadeNextState 99 makes its end call
                                    // Game1.Instance.Exit.
                                    fadeAlpha = 1;
                                    fadeOut = true;
                                    fadeNextState = 99;
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                }
                                else if (exitChoice == 1)
                                {
                                    // Cancel and MenuBack both return to the main menu.
                                    menuState = 2;
                                    Game1.playSoundCue("blank001", Game1.Camera.Center);
                                }
                            }
                            //back
                            if (Input.MenuBack())
                            {
                                menuState = 2;
                                Game1.playSoundCue("blank001", Game1.Camera.Center);
                            }

                            // Escape here quits at once, without the fade.
                            if (Input.KeyPressed(Keys.Escape))
                                game.Exit();
                        }
                        break;
                    #endregion

                    #region gender
                    //gender
                    case 4:
                        // Character input waits until the panel has narrowed below 1000.
                        if (blackBoxSize.X < 1000)
                        {
                            // The pose animation runs only after a character has been picked.
                            if (selectedGender)
                            {
                                //update animation
                                genderTimer += gameTime.ElapsedGameTime.Milliseconds;
                                // With Rexford picked, his frames climb to 13 and hold. Rexanna's
                                // frames, if she was mid-animation, run on to 14 and then rest at
                                // 0, because they only step while above 0.
                                if (Game1.GENDER)
                                {
                                    if (genderTimer > 60)
                                    {
                                        genderTimer = 0;
                                        rexFrame++;
                                        if (rexFrame > 13)
                                        {
                                            rexFrame = 13;
                                        }
                                        if (rexannaFrame > 0)
                                        {
                                            rexannaFrame++;
                                            if (rexannaFrame > 14)
                                            {
                                                rexannaFrame = 0;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The mirror case for Rexanna, whose frames hold at 12.
                                    if (genderTimer > 60)
                                    {
                                        genderTimer = 0;
                                        rexannaFrame++;
                                        if (rexannaFrame > 12)
                                        {
                                            rexannaFrame = 12;
                                        }
                                        if (rexFrame > 0)
                                        {
                                            rexFrame++;
                                            if (rexFrame > 14)
                                            {
                                                rexFrame = 0;
                                            }
                                        }
                                    }
                                }
                            }

                            //choice
                            if (Input.PressedAnyLeftKey())
                            {
                                // Left picks Rexford (GENDER true) and right picks Rexanna
                                // (false). Either one marks a choice as made.
                                selectedGender = true;
                                Game1.GENDER = true;
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                            if (Input.PressedAnyRightKey())
                            {
                                selectedGender = true;
                                Game1.GENDER = false;
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                            //back
                            if (Input.MenuBack())
                            {
                                // Back returns to the load screen, and the panel widens again.
                                menuState = 3;
                                Game1.playSoundCue("blank001", Game1.Camera.Center);
                            }

                            //selection
                            if (Input.MenuSelect())
                            {
                                // With nothing picked yet, the first MenuSelect picks the default
                                // set on the load screen. The next one confirms.
                                if (selectedGender == false)
                                {
                                    selectedGender = true;
                                    Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                                }
                                else
                                {
                                    Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                                    // Female is called on the existing Player when Rexanna is
                                    // chosen, before the crawl starts.
                                    if (Game1.GENDER == false)
                                        Game1.player.Female();

                                    if (Game1.SaveSlotSelected == 1)
                                    {
                                        menuState = 8;
                                        copyfadingout = false;
                                        copyalpha = 0.01f;
                                        rextitlealpha = 0.99f;
                                        copyline = 0;
                                        scenestage = 0;
                                    }
                                    if (Game1.SaveSlotSelected == 2)
                                    {
                                        menuState = 8;
                                        copyfadingout = false;
                                        copyalpha = 0.01f;
                                        rextitlealpha = 0.99f;
                                        copyline = 0;
                                        scenestage = 0;
                                    }
                                    if (Game1.SaveSlotSelected == 3)
                                    {
                                        menuState = 8;
                                        copyfadingout = false;
                                        copyalpha = 0.01f;
                                        rextitlealpha = 0.99f;
                                        copyline = 0;
                                        scenestage = 0;
                                    }
                                }
                            }
                        }
                        break;
                    #endregion
                }
            }

            ////////////////////////////////
            //START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME START GAME 
            else if (menuState == 8)
            {
                // During the crawl the panel shrinks to nothing and slides down. customDraw stops
                // drawing it once it is 10 or fewer pixels wide.
                if (blackBoxSize.X > 0)
                    blackBoxSize.X -= 60;
                if (blackBoxSize.Y > 0)
                    blackBoxSize.Y -= 20;
                if (blackBoxPosition.Y < 720 - 120)
                    blackBoxPosition.Y += 30;

                //skipping
                if (Input.MenuSelect() && fadeOut == false)
                {
                    // The first MenuSelect shows the Skip prompt. A second press within its 3
                    // seconds starts a black fade-out whose end calls StartNewGame. The fade speed
                    // depends on fadeNextState, which this path leaves unchanged.
                    if (skipMenu == false)
                    {
                        skipMenu = true;
                    }
                    else
                    {
                        Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                        fadeOut = true;
                        fadeAlpha = 1;
                        fadeBlack = true;
                    }
                }

            }

            // The skip timer is checked in every state, but skipMenu is set only during the crawl.
            if (skipMenu)
            {
                // The prompt disappears after 3000 ms, and the first press must then be made
                // again.
                skipMenuTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (skipMenuTimer > 3000)
                {
                    skipMenuTimer = 0;
                    skipMenu = false;
                }
            }

            ////////////////////////////////
            //FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! FADE!! 
            if (fadeAlpha > 0 && fadeAlpha < 255)
            {
                //fadeout
                if (fadeOut)
                {
                    //fade
                    if (fadeNextState == 8)
                        fadeAlpha += gameTime.ElapsedGameTime.Milliseconds / 3;
                    else
                        fadeAlpha += gameTime.ElapsedGameTime.Milliseconds;

                    //fadeout end
                    if (fadeAlpha >= 255)
                    {
                        //new game start
                        if (menuState == 8)
                        {
                            // On each update the fade adds the elapsed milliseconds to fadeAlpha,
                            // or a third of them when fadeNextState is 8. At 16 ms per update it
                            // goes from 1 to 255 in 16 updates, or 51 for the slow fade. Here the
                            // crawl's fade has finished, and the return skips the rest of this
                            // update because the game state has changed.
                            fadeAlpha = 255;
                            StartNewGame();

                            return;
                        }
                        //load screen => fadeout => next state
                        else if(menuState == 3)
                        {
                            #region load state
                            // The load screen's fade has finished. The selected slot is read, or a
                            // new game starts if that slot is empty.
                            fadeAlpha = 255;
                            //file1
                            if (Game1.SaveSlotSelected == 1)
                            {
                                // Starter values are written before LoadStuff, so anything the
                                // save does not set keeps these values. Slots 2 and 3 below repeat
                                // this with their own index and file name.
                                if (Game1.SaveSlot[0].exists)
                                {
                                    //load file1
                                    //default the stuff in case it does not load some values
                                    Game1.Globals.infoNodes.Clear();
                                    // Collections are emptied so data left from an earlier session
                                    // does not mix with the save.
                                    Game1.Globals.discoveredLevels.Clear();
                                    Game1.Globals.inventory.Clear();
                                    Game1.Globals.Objects_Status.Clear();
                                    Game1.Globals.BeamDoor_Status.Clear();
                                    
                                    // Story flags go back to false before loading.
                                    Game1.Globals.watched_bubblesConvo = false;
                                    Game1.Globals.guardSaying = 0;
                                    Game1.Globals.readPoem = false;
                                    Game1.Globals.talked_to_quarter_master = false;
                                    Game1.Globals.talked_to_jump_guard = false;
                                    Game1.Globals.beatBarracksLaser = false;
                                    Game1.Globals.talked_to_mech_scientist = false;
                                    Game1.Globals.talked_to_med_scientist = false;

                                    // Counters go back to 0 before loading.
                                    Game1.Globals.a_PlayerDeaths = 0;
                                    Game1.Globals.a_PlayerBeforeHealth = 0;
                                    Game1.Globals.a_OozKills = 0;
                                    Game1.Globals.a_BotKills = 0;
                                    Game1.Globals.a_GameOvers = 0;
                                    Game1.Globals.a_Energons = 0;
                                    Game1.Globals.a_ChargeJumps = 0;
                                    Game1.Globals.a_TalkNPCs = 0;

                                    // The credits and pause screens are closed, and the game-over
                                    // state is cleared.
                                    Game1.Crediter.isShowing = false;
                                    Game1.pauser.isPaused = false;
                                    Game1.GameOver = 0; Game1.GameOverTimer = 11000;

                                    Game1.player.regenerateTimer = 0;
                                    Game1.player.damageTimer = 0;
                                    Game1.player.deathTimer = 0;

                                    // Starter stats: 15 lives, 4 ammo, 10 health, 3 bombs.
                                    Game1.player.Lives = 15;
                                    Game1.player.Energy = 0;
                                    Game1.player.MaxAmmo = 4;
                                    Game1.player.Ammo = 4;
                                    Game1.player.MaxHealth = 10;
                                    Game1.player.Health = 10;
                                    Game1.player.MaxBombs = 3;
                                    Game1.player.Bombs = 3;
                                    Game1.player.jetpackState = 0;
                                    Game1.player.hasChargeShot = false;
                                    Game1.player.hasTeleport = false;
                                    Game1.player.RemoveControls = false;
                                    Game1.player.pauseplayer = false;
                                    Game1.player.GunsHas.Clear();
                                    // Default objective, level and door 42. A successful load
                                    // replaces the level and door further down.
                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAda;
                                    Game1.fadeNewLevelName = "captains-quarters.tmx";
                                    Game1.fadeNewDoorNumber = 42;
                                    // A new array of eight locked locations.
                                    Game1.HyperTuber.locationUnlocked = new bool[8] { false, false, false, false, false, false, false, false };

                                    // After LoadStuff returns, Game1.DidntCompleteLoad decides
                                    // between the failure path and the success path.
                                    Game1.LoadStuff();

                                    //if load broke
                                    if (Game1.DidntCompleteLoad)
                                    {
                                        // On failure, zeroing fadeAlpha cancels the fade, so the
                                        // load screen stays up.
                                        fadeOut = false;
                                        fadeAlpha = 0;

                                        // The slot is shown as empty and its file is removed, so
                                        // the same save is not offered again.
                                        Game1.SaveSlot[0].exists = false;

                                        // Same path rule as the delete path: the file name is
                                        // appended directly to SaveDir.
                                        string mydocpath = Game1.SaveDir + "save_file_1.txt";
                                        Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);

                                        //DELETE FILE
                                        if (System.IO.File.Exists(mydocpath))
                                        {
                                            System.IO.File.Delete(mydocpath);
                                        }

                                        // Index 0 puts the notice on the first box. Load-screen
                                        // input then waits for the notice to be dismissed.
                                        corruptFileNum = 0;
                                        corruptFileMessage = true;
                                    }
                                    else//EVERYTHING LOADED FINE!!!!!
                                    {
                                        // Door -1 together with the saved level name replaces the
                                        // start level and door set above.
                                        Game1.fadeNewDoorNumber = -1;
                                        Game1.fadeNewLevelName = Game1.Globals.lastSavedLevel;

                                        // Switches to the playing state first, then swaps the
                                        // music.
                                        game.ChangeGameState(GameState_Playing.GetInstance(game));
                                        // Objectives above 9 start the cutscene controller and one
                                        // music cue; lower objectives play a different cue.
                                        if ((int)Game1.Globals.CurrentObjective > 9)
                                        {
                                            Game1.CutSceneController.Reset();
                                            Game1.CutSceneController.PLAYING = true;
                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                            Game1.CurrentMusic.Dispose();
                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
                                            Game1.CurrentMusic.Play();
                                        }
                                        else
                                        {
                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                            Game1.CurrentMusic.Dispose();
                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_001");
                                            Game1.CurrentMusic.Play();
                                        }

                                        //add a life for the konami!!!!!
                                        if (konamiCodeActivated && Game1.player.Lives < 30)
                                        {
                                            // With the code entered, lives rise to at least 30
                                            // before the extra life below.
                                            Game1.player.Lives = 30;
                                        }
                                        // Each successful load adds one life. A save with 12 lives
                                        // opens with 13, or with 31 if the code was entered; a
                                        // save with 40 opens with 41 either way.
                                        Game1.player.Lives ++;
                                        
                                        // Ends this update after the state change.
                                        return;
                                    }

                                }
                                else
                                {
                                    //make new game
                                    StartNewGame();
                                }
                            }
                            else if (Game1.SaveSlotSelected == 2)
                            {
                                // Second slot: the same steps using SaveSlot[1], save_file_2.txt
                                // and notice index 1.
                                if (Game1.SaveSlot[1].exists)
                                {
                                    //load file2
                                    //default the stuff in case it does not load some values
                                    Game1.Globals.infoNodes.Clear();
                                    // The same starter values as slot 1 are written before this
                                    // slot's data is read.
                                    Game1.Globals.discoveredLevels.Clear();
                                    Game1.Globals.inventory.Clear();
                                    Game1.Globals.Objects_Status.Clear();
                                    Game1.Globals.BeamDoor_Status.Clear();
                                    
                                    Game1.Globals.watched_bubblesConvo = false;
                                    Game1.Globals.guardSaying = 0;
                                    Game1.Globals.readPoem = false;
                                    Game1.Globals.talked_to_quarter_master = false;
                                    Game1.Globals.talked_to_jump_guard = false;
                                    Game1.Globals.beatBarracksLaser = false;
                                    Game1.Globals.talked_to_mech_scientist = false;
                                    Game1.Globals.talked_to_med_scientist = false;

                                    Game1.Globals.a_PlayerDeaths = 0;
                                    Game1.Globals.a_PlayerBeforeHealth = 0;
                                    Game1.Globals.a_OozKills = 0;
                                    Game1.Globals.a_BotKills = 0;
                                    Game1.Globals.a_GameOvers = 0;
                                    Game1.Globals.a_Energons = 0;
                                    Game1.Globals.a_ChargeJumps = 0;
                                    Game1.Globals.a_TalkNPCs = 0;

                                    Game1.Crediter.isShowing = false;
                                    Game1.pauser.isPaused = false;
                                    Game1.GameOver = 0; Game1.GameOverTimer = 11000;

                                    Game1.player.regenerateTimer = 0;
                                    Game1.player.damageTimer = 0;
                                    Game1.player.deathTimer = 0;

                                    Game1.player.Lives = 15;
                                    Game1.player.Energy = 0;
                                    Game1.player.MaxAmmo = 4;
                                    Game1.player.Ammo = 4;
                                    Game1.player.MaxHealth = 10;
                                    Game1.player.Health = 10;
                                    Game1.player.MaxBombs = 3;
                                    Game1.player.Bombs = 3;
                                    Game1.player.jetpackState = 0;
                                    Game1.player.hasChargeShot = false;
                                    Game1.player.hasTeleport = false;
                                    Game1.player.RemoveControls = false;
                                    Game1.player.pauseplayer = false;
                                    Game1.player.GunsHas.Clear();
                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAda;
                                    Game1.fadeNewLevelName = "captains-quarters.tmx";
                                    Game1.fadeNewDoorNumber = 42;
                                    Game1.HyperTuber.locationUnlocked = new bool[8] { false, false, false, false, false, false, false, false };

                                    Game1.LoadStuff();

                                    //if load broke
                                    if (Game1.DidntCompleteLoad)
                                    {
                                        // Failure handling identical to slot 1, for index 1.
                                        fadeOut = false;
                                        fadeAlpha = 0;

                                        Game1.SaveSlot[1].exists = false;

                                        string mydocpath = Game1.SaveDir + "save_file_2.txt";
                                        Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);

                                        //DELETE FILE
                                        if (System.IO.File.Exists(mydocpath))
                                        {
                                            System.IO.File.Delete(mydocpath);
                                        }

                                        corruptFileNum = 1;
                                        corruptFileMessage = true;
                                    }
                                    else//EVERYTHING LOADED FINE!!!!!
                                    {
                                        // Success handling identical to slot 1.
                                        Game1.fadeNewDoorNumber = -1;
                                        Game1.fadeNewLevelName = Game1.Globals.lastSavedLevel;

                                        game.ChangeGameState(GameState_Playing.GetInstance(game));
                                        if ((int)Game1.Globals.CurrentObjective > 9)
                                        {
                                            Game1.CutSceneController.Reset();
                                            Game1.CutSceneController.PLAYING = true;
                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                            Game1.CurrentMusic.Dispose();
                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
                                            Game1.CurrentMusic.Play();
                                        }
                                        else
                                        {
                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                            Game1.CurrentMusic.Dispose();
                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_001");
                                            Game1.CurrentMusic.Play();
                                        }

                                        //add a life for the konami!!!!!
                                        if (konamiCodeActivated && Game1.player.Lives < 30)
                                        {
                                            Game1.player.Lives = 30;
                                        }
                                        Game1.player.Lives ++;

                                        return;
                                    }
                                }
                                else
                                {
                                    //make new game
                                    StartNewGame();
                                }
                            }
                            else if (Game1.SaveSlotSelected == 3)
                            {
                                // Third slot: SaveSlot[2], save_file_3.txt and notice index 2.
                                if (Game1.SaveSlot[2].exists)
                                {
                                    //load file3
                                    //default the stuff in case it does not load some values
                                    Game1.Globals.infoNodes.Clear();
                                    Game1.Globals.discoveredLevels.Clear();
                                    Game1.Globals.inventory.Clear();
                                    Game1.Globals.Objects_Status.Clear();
                                    Game1.Globals.BeamDoor_Status.Clear();
                                    
                                    Game1.Globals.watched_bubblesConvo = false;
                                    Game1.Globals.guardSaying = 0;
                                    Game1.Globals.readPoem = false;
                                    Game1.Globals.talked_to_quarter_master = false;
                                    Game1.Globals.talked_to_jump_guard = false;
                                    Game1.Globals.beatBarracksLaser = false;
                                    Game1.Globals.talked_to_mech_scientist = false;
                                    Game1.Globals.talked_to_med_scientist = false;

                                    Game1.Globals.a_PlayerDeaths = 0;
                                    Game1.Globals.a_PlayerBeforeHealth = 0;
                                    Game1.Globals.a_OozKills = 0;
                                    Game1.Globals.a_BotKills = 0;
                                    Game1.Globals.a_GameOvers = 0;
                                    Game1.Globals.a_Energons = 0;
                                    Game1.Globals.a_ChargeJumps = 0;
                                    Game1.Globals.a_TalkNPCs = 0;

                                    Game1.Crediter.isShowing = false;
                                    Game1.pauser.isPaused = false;
                                    Game1.GameOver = 0; Game1.GameOverTimer = 11000;

                                    Game1.player.regenerateTimer = 0;
                                    Game1.player.damageTimer = 0;
                                    Game1.player.deathTimer = 0;

                                    Game1.player.Lives = 15;
                                    Game1.player.Energy = 0;
                                    Game1.player.MaxAmmo = 4;
                                    Game1.player.Ammo = 4;
                                    Game1.player.MaxHealth = 10;
                                    Game1.player.Health = 10;
                                    Game1.player.MaxBombs = 3;
                                    Game1.player.Bombs = 3;
                                    Game1.player.jetpackState = 0;
                                    Game1.player.hasChargeShot = false;
                                    Game1.player.hasTeleport = false;
                                    Game1.player.RemoveControls = false;
                                    Game1.player.pauseplayer = false;
                                    Game1.player.GunsHas.Clear();
                                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAda;
                                    Game1.fadeNewLevelName = "captains-quarters.tmx";
                                    Game1.fadeNewDoorNumber = 42;
                                    Game1.HyperTuber.locationUnlocked = new bool[8] { false, false, false, false, false, false, false, false };

                                    // Reads this slot after the same starter values as the other
                                    // slots.
                                    Game1.LoadStuff();

                                    //if load broke
                                    if (Game1.DidntCompleteLoad)
                                    {
                                        fadeOut = false;
                                        fadeAlpha = 0;

                                        Game1.SaveSlot[2].exists = false;

                                        string mydocpath = Game1.SaveDir + "save_file_3.txt";
                                        Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);

                                        //DELETE FILE
                                        if (System.IO.File.Exists(mydocpath))
                                        {
                                            System.IO.File.Delete(mydocpath);
                                        }

                                        // Puts the notice on the third box.
                                        corruptFileNum = 2;
                                        corruptFileMessage = true;
                                    }
                                    else//EVERYTHING LOADED FINE!!!!!
                                    {
                                        Game1.fadeNewDoorNumber = -1;
                                        Game1.fadeNewLevelName = Game1.Globals.lastSavedLevel;

                                        game.ChangeGameState(GameState_Playing.GetInstance(game));
                                        if ((int)Game1.Globals.CurrentObjective > 9)
                                        {
                                            Game1.CutSceneController.Reset();
                                            Game1.CutSceneController.PLAYING = true;
                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                            Game1.CurrentMusic.Dispose();
                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
                                            Game1.CurrentMusic.Play();
                                        }
                                        else
                                        {
                                            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                                            Game1.CurrentMusic.Dispose();
                                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_001");
                                            Game1.CurrentMusic.Play();
                                        }

                                        //add a life for the konami!!!!!
                                        if (konamiCodeActivated && Game1.player.Lives < 30)
                                        {
                                            Game1.player.Lives = 30;
                                        }
                                        Game1.player.Lives ++;

                                        return;
                                    }
                                }
                                else
                                {
                                    //make new game
                                    StartNewGame();
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            //exit
                            if (fadeNextState == 99)
                            {
                                // The exit fade has finished.
                                Game1.Instance.Exit();
                                return;
                            }

                            // Other fades end by switching menuState and reversing direction.
                            // fadeAlpha 254 with fadeOut false makes the logic above fade back in,
                            // subtracting the elapsed milliseconds on each update; at 16 ms it
                            // clears in 16 updates.
                            fadeAlpha = 254;
                            fadeOut = false;
                            menuState = fadeNextState;
                        }
                    }
                }
                //fadein
                else
                {
                    // The fade-in stops once fadeAlpha reaches 0 or below, which takes it out of
                    // the 0..255 window the fade logic checks.
                    fadeAlpha -= gameTime.ElapsedGameTime.Milliseconds;
                }
            }
        }
        /// <summary>
        /// Resets the globals for a fresh game, switches to the playing state and writes starter
        /// stats. It is called when the crawl's fade ends and from the load branch when the slot
        /// turns out to be empty.
        /// </summary>
        private void StartNewGame()
        {
            // The menu cue is stopped and disposed before the game music replaces it.
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_001");
            Game1.CurrentMusic.Play();

            // Play time starts again from zero.
            Game1.Globals.TotalTimePlayed_Days = 0;
            Game1.Globals.TotalTimePlayed_Hours = 0;
            Game1.Globals.TotalTimePlayed_Minutes = 0;
            Game1.Globals.TotalTimePlayed_Seconds = 0;

            // Clears the same collections as the load path.
            Game1.Globals.infoNodes.Clear();
            Game1.Globals.inventory.Clear();
            Game1.Globals.discoveredLevels.Clear();
            Game1.Globals.Objects_Status.Clear();
            Game1.Globals.BeamDoor_Status.Clear();
            Game1.Globals.watched_bubblesConvo = false;
            Game1.Globals.guardSaying = 0;
            Game1.Globals.readPoem = false;
            Game1.Globals.beatBarracksLaser = false;
            Game1.Globals.talked_to_mech_scientist = false;
            Game1.Globals.talked_to_quarter_master = false;
            Game1.Globals.talked_to_jump_guard = false;
            Game1.Globals.talked_to_med_scientist = false;

            // Extra conversation flags that the load path leaves for the save to set.
            Game1.Globals.talk_to_rgbClone1 = false;
            Game1.Globals.talk_to_rgbClone2 = false;
            Game1.Globals.talk_to_rgbClone3 = false;
            Game1.Globals.barracks_Gunny = false;
            Game1.Globals.blownSpeaker = false;
            Game1.Globals.goombaTalk = false;
            Game1.Globals.zappyTalk = false; 
            Game1.Globals.final25GreetingTalk = false; 
            Game1.Globals.ld151GuardTalk = false;

            // Stat counters go back to zero.
            Game1.Globals.a_PlayerDeaths = 0;
            Game1.Globals.a_PlayerBeforeHealth = 0;
            Game1.Globals.a_OozKills = 0;
            Game1.Globals.a_BotKills = 0;
            Game1.Globals.a_GameOvers = 0;
            Game1.Globals.a_Energons = 0;
            Game1.Globals.a_ChargeJumps = 0;
            Game1.Globals.a_TalkNPCs = 0;

            // Closes credits and pause and clears the game-over state, as the load path does.
            Game1.Crediter.isShowing = false;
            Game1.pauser.isPaused = false;
            Game1.GameOver = 0; Game1.GameOverTimer = 11000;

            // Clears the player's timers.
            Game1.player.regenerateTimer = 0;
            Game1.player.damageTimer = 0;
            Game1.player.deathTimer = 0;

            // The state is switched before the player stats below are written; they are still set
            // within this same call.
            game.ChangeGameState(GameState_Playing.GetInstance(game));
            // Starts Game1's own fade at 1. The main menu's input gate treats a Game1.fadeAlpha of
            // 1 or more as busy.
            Game1.fadeAlpha = 1;

            // A new game starts with 15 lives, or 30 with the code and no extra life, unlike a
            // load, which adds one.
            Game1.player.Lives = 15;
            //add a life for the konami!!!!!
            if (konamiCodeActivated && Game1.player.Lives < 30)
            {
                Game1.player.Lives = 30;
            }
            Game1.player.Energy = 0;
            // A new game starts with no ammo, bombs, grenades or blaster, whereas the load path
            // starts from 4 ammo and 3 bombs.
            Game1.player.MaxAmmo = 0;
            Game1.player.Ammo = 0;
            Game1.player.MaxHealth = 10;
            Game1.player.Health = 10;
            Game1.player.MaxBombs = 0;
            Game1.player.Bombs = 0;
            Game1.player.jetpackState = 0;
            Game1.player.hasGrenades = false;
            Game1.player.hasChargeShot = false;
            Game1.player.hasTeleport = false;
            Game1.player.RemoveControls = false;
            Game1.player.pauseplayer = false;
            Game1.player.GunsHas.Clear();
            Game1.player.blasterWeapon = null;
            // Start objective, start level and door 42.
            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.intro_TalkToAda;
            Game1.fadeNewLevelName = "captains-quarters.tmx";
            Game1.fadeNewDoorNumber = 42;
            Game1.HyperTuber.locationUnlocked = new bool[8] { false, false, false, false, false, false, false, false };
        }
        #endregion

        #region draw
        /// <summary>
        /// Clears the screen, then draws in one sprite batch: the scene layers, the opening screen,
        /// the crawl line, the panel, the current menu screen, and finally the overlays.
        /// </summary>
        public override void customDraw(SpriteBatch spriteBatch)
        {
            // The black clear shows through wherever nothing else is drawn.
            game.GraphicsDevice.Clear(Color.Black);
            
            // BackToFront draws sprites with higher layer depth first, so the scene at depth 1
            // sits behind the menu sprites at depth 0. NonPremultiplied lets plain colors fade
            // through their alpha, and PointClamp keeps the scaled pixel art sharp.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
            /*
             *
             * 
             * HUE SHIFT
             * 
             * 
             */
            
            if (menuState < 2)
            {
                // The opening screens cover the whole view at depth 0 until menuState reaches 2.
                spriteBatch.Draw(Game1.whiteSquare, new Rectangle(0, 0, 1280, 720), Color.White);
                // Column 9 of the strip is 1x33 pixels. Stretched to 1280 wide and 4 times taller,
                // it becomes a band 132 pixels high starting at Y 296.
                spriteBatch.Draw(gradient, new Vector2(0, 640 / 2 - 4 - 20), new Rectangle(9, 0, 1, 33), Color.White, 0, Vector2.Zero, new Vector2(1280, 4), SpriteEffects.None, 0);
                
                //title
                spriteBatch.Draw(logo, new Vector2(0, 340), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                //flag
                spriteBatch.Draw(flag, new Vector2(448, 340), new Rectangle(flagFrame * 5, 0, 5, 5), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
            }
            
            
            /*
             *
             * 
             * START POSE
             * 
             * 
             */
            //Background
            spriteBatch.Draw(darkBG, new Vector2(0, 0), null, Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            // The sky's brightness follows titlealpha.
            spriteBatch.Draw(lightBG, new Vector2(0, 0), null, Color.White * titlealpha, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            //cars
            for (int i = 0; i < totalcars; i++)
            {
                // Row 2 cars are drawn first, behind the background skyline.
                if (thecars[i].row == 2)
                {
                    // A positive speed draws the car unflipped; a negative speed flips it.
                    if (thecars[i].yvelocity > 0)
                    {
                        // Cars are 10x10 cells drawn at scale 2, so each covers 20x20 on screen.
                        spriteBatch.Draw(cars, thecars[i].position, new Rectangle(thecars[i].col * 10, thecars[i].row * 10, 10, 10), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(cars, thecars[i].position, new Rectangle(thecars[i].col * 10, thecars[i].row * 10, 10, 10), Color.White, 0, Vector2.Zero, 2, SpriteEffects.FlipHorizontally, 1f);
                    }
                }
            }
            //city background
            spriteBatch.Draw(cityBG, new Vector2(0, 358), null, Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            // Row 1 cars sit between the two skyline layers.
            for (int i = 0; i < totalcars; i++)
            {
                if (thecars[i].row == 1)
                {
                    if (thecars[i].yvelocity > 0)
                    {
                        spriteBatch.Draw(cars, thecars[i].position, new Rectangle(thecars[i].col * 10, thecars[i].row * 10, 10, 10), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(cars, thecars[i].position, new Rectangle(thecars[i].col * 10, thecars[i].row * 10, 10, 10), Color.White, 0, Vector2.Zero, 2, SpriteEffects.FlipHorizontally, 1f);
                    }
                }
            }
            //city foreground
            spriteBatch.Draw(cityFG, new Vector2(0, 378), null, Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            // Row 0 cars are drawn in front of the near skyline.
            for (int i = 0; i < totalcars; i++)
            {
                if (thecars[i].row == 0)
                {
                    if (thecars[i].yvelocity > 0)
                    {
                        spriteBatch.Draw(cars, thecars[i].position, new Rectangle(thecars[i].col * 10, thecars[i].row * 10, 10, 10), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(cars, thecars[i].position, new Rectangle(thecars[i].col * 10, thecars[i].row * 10, 10, 10), Color.White, 0, Vector2.Zero, 2, SpriteEffects.FlipHorizontally, 1f);
                    }
                }
            }

            //ROCKET SHIP SHOW

            #region montana & effects
            //ship
            if (shipframe < 7)
            {
                // Frames 0..6 come from the top row, each 229x114.
                spriteBatch.Draw(montana, shipposition, new Rectangle(shipframe * 229, 0, 229, 114), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            }
            else
            {
                // Frames 7..13 come from the second row; frame 9 reads column 2 of that row.
                spriteBatch.Draw(montana, shipposition, new Rectangle((shipframe - 7) * 229, 114, 229, 114), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            }

            //smoke
            for (int i = 0; i < totalsmokefall; i++)
            {
                // Both smoke arrays are drawn at 60 percent opacity, skipping retired puffs.
                if (smokefall[i].frame > -1)
                    spriteBatch.Draw(smokefallsprite, smokefall[i].position, new Rectangle(smokefall[i].frame * 13, 0, 13, 21), Color.White * 0.6f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            }
            for (int i = 0; i < totalsmokefallnog; i++)
            {
                if (smokefallnog[i].frame > -1)
                    spriteBatch.Draw(smokefallsprite, smokefallnog[i].position, new Rectangle(smokefallnog[i].frame * 13, 0, 13, 21), Color.White * 0.6f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            }

            //thruters
            if (scenestage > 5)//back right
                spriteBatch.Draw(jetsprite, shipposition + new Vector2(64, 214), new Rectangle(Game1.RandomNumber.Next(3) * 13, 0, 13, 16), Color.White * 0.9f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            // The Y 214 flames join at stages 6, 7 and 8. Together with the three Y 196 flames
            // from stages 2, 3 and 4, the ship shows six flames by stage 8.
            if (scenestage > 6)//back left
                spriteBatch.Draw(jetsprite, shipposition + new Vector2(124, 214), new Rectangle(Game1.RandomNumber.Next(3) * 13, 0, 13, 16), Color.White * 0.9f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            if (scenestage > 7)//front right
                spriteBatch.Draw(jetsprite, shipposition + new Vector2(184, 214), new Rectangle(Game1.RandomNumber.Next(3) * 13, 0, 13, 16), Color.White * 0.9f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            
            //fly away
            if (scenestage > 1)//front left
                spriteBatch.Draw(jetsprite, shipposition + new Vector2(78, 196), new Rectangle(Game1.RandomNumber.Next(3) * 13, 0, 13, 16), Color.White * 0.9f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            // The upper row of flames sits at Y 196, with offsets 60 pixels apart.
            if (scenestage > 2)//back right
                spriteBatch.Draw(jetsprite, shipposition + new Vector2(138, 196), new Rectangle(Game1.RandomNumber.Next(3) * 13, 0, 13, 16), Color.White * 0.9f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            if (scenestage > 3)//back left
                spriteBatch.Draw(jetsprite, shipposition + new Vector2(198, 196), new Rectangle(Game1.RandomNumber.Next(3) * 13, 0, 13, 16), Color.White * 0.9f, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            #endregion

            //REXROCEKT TITLE
            spriteBatch.Draw(rexrocket, new Vector2(420, 180), new Rectangle(0, 0, 225, 34), Color.White * rextitlealpha, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            //ground
            spriteBatch.Draw(ground, new Vector2(0, 488), null, Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);

            //monanaflags
            spriteBatch.Draw(littleflag, new Vector2(100, 492), new Rectangle(flagframe[0] * 11, 0, 11, 13), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            // Each ground flag uses its own frame, so they wave out of step.
            spriteBatch.Draw(littleflag, new Vector2(260, 492), new Rectangle(flagframe[1] * 11, 0, 11, 13), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            spriteBatch.Draw(littleflag, new Vector2(1000, 492), new Rectangle(flagframe[2] * 11, 0, 11, 13), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);
            spriteBatch.Draw(littleflag, new Vector2(1150, 492), new Rectangle(flagframe[3] * 11, 0, 11, 13), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 1f);

            /*
             *
             * 
             * TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! TEXT!!! 
             * 
             * 
             */
            string doprint = "The year is 28XX.";
            if (copyline == 1)
            {
                doprint = "Rex Rocket and his crew depart on a mission\n          for the Council of Science.";
                // The pronoun follows the character choice.
                if (Game1.GENDER == false)
                {
                    doprint = "Rex Rocket and her crew depart on a mission\n          for the Council of Science.";
                }
            }
            if (copyline == 2)
            {
                doprint = "Their mission?";
            }
            if (copyline == 3)
            {
                doprint = " Transport bio-engineered Terra-Oozlings\n onto the desolate planet of New Detroit.";
            }
            if (copyline == 4)
            {
                doprint = "Little do they know the dangers that await...";
            }
            // Two-line texts sit 10 pixels higher. Each text is centered by subtracting half its
            // measured width from 640.
            if (copyline == 1 || copyline == 3)
            {
                spriteBatch.DrawString(Game1.hudFont, doprint,
                    new Vector2(640 - Game1.hudFont.MeasureString(doprint).X / 2, 570), Color.White * copyalpha, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            }
            else
            {
                spriteBatch.DrawString(Game1.hudFont, doprint,
                    new Vector2(640 - Game1.hudFont.MeasureString(doprint).X / 2, 580), Color.White * copyalpha, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            }


            /*
             *
             * 
             * MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU MENU 
             * 
             * 
             */
            if (menuState > 1 && blackBoxSize.X > 10)
                spriteBatch.Draw(Game1.square, blackBoxPosition,
                    new Rectangle(0, 0, (int)blackBoxSize.X, (int)blackBoxSize.Y), Color.Black * 0.99f, 0, new Vector2(blackBoxSize.X / 2, blackBoxSize.Y / 2), 1, SpriteEffects.None, 0);


            // Menu screens are drawn only while scenestage is below 0, so they disappear during
            // the crawl. The panel drawn just above has its origin at its center, so it stays
            // centered on blackBoxPosition as it grows.
            if (scenestage < 0)
            {
                // Base Y for the main-menu entries, which are placed 40 pixels apart starting at
                // 565.
                int TEXT_startingypos = 595;

                #region main menu
                //main menu
                if (blackBoxSize.X < 300 && menuState == 2)
                {
                    string newGameWord = "New Game";
                    // A save in any slot relabels the first entry; its action stays the same.
                    if (Game1.SaveSlot[0].exists || Game1.SaveSlot[1].exists || Game1.SaveSlot[2].exists)
                        newGameWord = "Load Game";

                    spriteBatch.DrawString(Game1.hudFont, newGameWord, new Vector2(640, TEXT_startingypos - 30),
                        Color.White, 0, new Vector2(Game1.hudFont.MeasureString(newGameWord).X / 2, 0), 1, SpriteEffects.None, 0);

                    spriteBatch.DrawString(Game1.hudFont, "Options", new Vector2(640, TEXT_startingypos + 10),
                        Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Options").X / 2, 0), 1, SpriteEffects.None, 0);

                    spriteBatch.DrawString(Game1.hudFont, "Exit", new Vector2(640, TEXT_startingypos + 50),
                        Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Exit").X / 2, 0), 1, SpriteEffects.None, 0);

                    // The yellow highlight is drawn over the white entry for 700 ms of each
                    // menuTimer second.
                    if (menuTimer < 700)
                    {

                        if (menuOption == 0)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "- " + newGameWord + " -",
                                new Vector2(640, TEXT_startingypos - 30), Color.Yellow, 0,
                                new Vector2(Game1.hudFont.MeasureString("- " + newGameWord + " -").X / 2, 0), 1, SpriteEffects.None, 0);
                        }
                        if (menuOption == 1)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "- Options -", new Vector2(640, TEXT_startingypos + 10), Color.Yellow, 0,
                                new Vector2(Game1.hudFont.MeasureString("- Options -").X / 2, 0), 1, SpriteEffects.None, 0);
                        }
                        if (menuOption == 2)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "- Exit -", new Vector2(640, TEXT_startingypos + 50), Color.Yellow, 0,
                                new Vector2(Game1.hudFont.MeasureString("- Exit -").X / 2, 0), 1, SpriteEffects.None, 0);
                        }
                    }
                }
                #endregion
                #region options
                //options
                else if (blackBoxSize.X > 800 && menuState == 5)
                {
                    // The controls view uses either the controller layout or the keyboard layout,
                    // depending on Input.UsingController.
                    if (showControls)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "CONTROLS", new Vector2(640, 114),
                                Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("CONTROLS").X / 2, 0), 2, SpriteEffects.None, 0);

                        // Both layouts are positioned relative to this anchor at the screen
                        // center.
                        Vector2 controlanchor = new Vector2(640, 360);
                        if (Input.UsingController)
                        {
                            // Controller icons sit in two columns at X 180 and about 664, with
                            // rows from Y 210 spaced 70 apart.
                            int textoffset = +460;
                            int yoffset = -10;

                            #region controller
                            //hotkeys
                            if (Input.UsingThumbstick)
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - textoffset, controlanchor.Y - 160 - yoffset), new Rectangle(48, 80, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            else
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - textoffset, controlanchor.Y - 160 - yoffset), new Rectangle(64, 16, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - textoffset, controlanchor.Y - 90 - yoffset), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - textoffset, controlanchor.Y - 20 - yoffset), new Rectangle(16, 64, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - textoffset, controlanchor.Y + 50 - yoffset), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - textoffset, controlanchor.Y + 120 - yoffset), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            // The movement icon follows the thumbstick setting.
                            if (Input.UsingThumbstick)
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X + 24, controlanchor.Y - 160 - yoffset), new Rectangle(0, 16, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            else
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X + 24+4, controlanchor.Y - 160 - 8 - yoffset), new Rectangle(48, 32, 15, 18), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X + 20, controlanchor.Y - 90 - yoffset), new Rectangle(17, 96, 17, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X + 20, controlanchor.Y - 20 - yoffset), new Rectangle(0, 96, 17, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X + 24, controlanchor.Y + 50 - yoffset), new Rectangle(0, 112, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X + 24, controlanchor.Y + 120 - yoffset), new Rectangle(16, 112, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                            //words
                            spriteBatch.DrawString(Game1.font_6, ".....Movement/Aim", new Vector2(controlanchor.X - 390, controlanchor.Y - 130 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Jump/Jetpack", new Vector2(controlanchor.X - 390, controlanchor.Y - 60 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Shoot Blaster", new Vector2(controlanchor.X - 390, controlanchor.Y + 10 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Shoot Secondary Weapon", new Vector2(controlanchor.X - 390, controlanchor.Y + 80 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Throw Grenade", new Vector2(controlanchor.X - 390, controlanchor.Y + 150 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Interact", new Vector2(controlanchor.X + 100, controlanchor.Y - 130 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Switch Secondary Weapon", new Vector2(controlanchor.X + 100, controlanchor.Y - 60 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Dash", new Vector2(controlanchor.X + 100, controlanchor.Y + 10 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Place Beacon", new Vector2(controlanchor.X + 100, controlanchor.Y + 80 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, ".....Use Teleporter", new Vector2(controlanchor.X + 100, controlanchor.Y + 150 - yoffset), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);

                            // The toggle hint moves 40 pixels left when it names the longer
                            // option.
                            if (Input.UsingThumbstick)
                            {
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - 64 * 4 - 0, 584), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "Press      to switch movement to ", new Vector2(controlanchor.X - 64 * 4 - 76 - 0, 584 + 20), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "D PAD", new Vector2(controlanchor.X + 116 - 0, 584 + 20), new Color(190, 190, 190), 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(controlanchor.X - 64 * 4 - 40, 584), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "Press      to switch movement to ", new Vector2(controlanchor.X - 64 * 4 - 76 - 40, 584 + 20), Color.White, 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "LEFT THUMBSTICK", new Vector2(controlanchor.X+116 - 40, 584 + 20), new Color(190, 190, 190), 0, Vector2.Zero, 3, SpriteEffects.None, 0);
                            }
                            #endregion
                        }
                        else
                        {
                            #region keyboard
                            //hotkeys
                            int textoffset = 340;
                            // In this layout yoffset serves as a negative X offset: the right
                            // column starts at 640 + 110 = 750, and the left column at 640 - 340 =
                            // 300.
                            int yoffset = -110;
                            // Rows start at Y 240 and step down 40 pixels per binding.
                            int yoffset2 = 120;
                            //up,left,down,right,
                            if (waitingForKeyInput && keyChoice == 1)
                            {
                                // A blinking bracket replaces the key name for the binding being
                                // captured.
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... UP",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                // Key names are right-aligned to the column edge by subtracting
                                // their measured width times the scale of 4.
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.upKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.upKey.ToString())).X * 4, controlanchor.Y-yoffset2 - 4),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... UP",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 2)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8+40),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... LEFT",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+40), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.leftKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.leftKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4+40),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... LEFT",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+40), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 3)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8+80),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... DOWN",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+80), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.downKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.downKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4+80),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... DOWN",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+80), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 4)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8+120),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... RIGHT",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+120), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.rightKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.rightKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4+120),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... RIGHT",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+120), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }

                            //jump,shoot,shootsecondary,grenade,interact
                            if (waitingForKeyInput && keyChoice == 5)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 160),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Jump/Jet Pack",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2 + 160), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.jumpKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.jumpKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4+160),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Jump/Jet Pack",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+160), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 6)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 200),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Blaster",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2 + 200), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.shootKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.shootKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4+200),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Blaster",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+200), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 7)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 240),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Secondary",
                                new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2 + 240), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.secondaryShootKey.ToString()),
                                        new Vector2(controlanchor.X - textoffset - Game1.font_6.MeasureString(KeyName(Input.secondaryShootKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4+240),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Shoot Secondary",
                                    new Vector2(controlanchor.X - textoffset + 8, controlanchor.Y - yoffset2+240), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }

                            // The right column, bindings 8..12, starts again at the top row.
                            if (waitingForKeyInput && keyChoice == 8)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Grenade",
                                new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.grenadeKey.ToString()),
                                        new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString(KeyName(Input.grenadeKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Grenade",
                                    new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 9)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 40),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Gun Menu",
                                new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 40), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.showGunSwitcherKey.ToString()),
                                        new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString(KeyName(Input.showGunSwitcherKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4 + 40),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Gun Menu",
                                    new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 40), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 10)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 80),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Dash",
                                new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 80), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.dashKey.ToString()),
                                        new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString(KeyName(Input.dashKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4 + 80),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Dash",
                                    new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 80), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 11)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 120),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Place Beacon",
                                new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 120), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.placeTeleportBeaconKey.ToString()),
                                        new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString(KeyName(Input.placeTeleportBeaconKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4 + 120),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Place Beacon",
                                    new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 120), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            if (waitingForKeyInput && keyChoice == 12)
                            {
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.font_6, "[ ]", new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString("[ ]").X * 5, controlanchor.Y - yoffset2 - 8 + 160),
                                                Color.Yellow, 0, Vector2.Zero, 5, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Teleport",
                                new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 160), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.DrawString(Game1.font_6, KeyName(Input.teleportKey.ToString()),
                                        new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString(KeyName(Input.teleportKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4 + 160),
                                        Color.Yellow, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.dialogueFont, "..... Teleport",
                                    new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 160), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            // Interact is drawn in gray and has no capture slot.
                            spriteBatch.DrawString(Game1.font_6, KeyName(Input.interactKey.ToString()),
                                        new Vector2(controlanchor.X - yoffset - Game1.font_6.MeasureString(KeyName(Input.interactKey.ToString())).X * 4, controlanchor.Y - yoffset2 - 4 + 160 + 80),
                                        Color.Gray, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.dialogueFont, "..... Interact",
                                new Vector2(controlanchor.X - yoffset + 8, controlanchor.Y - yoffset2 + 160+80), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            //custom
                            if (waitingForKeyInput == false)
                            {
                                // Bottom line: the Customize hint when capture is idle, the red
                                // refusal while cantdoittimer is running, and otherwise the
                                // blinking prompt.
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(448, 614), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "Customize", new Vector2(490, 600), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                            }
                            else if (cantdoittimer > 0)
                            {
                                spriteBatch.DrawString(Game1.dialogueFont, "Can't use that key!", new Vector2(controlanchor.X - Game1.dialogueFont.MeasureString("Can't use that key!").X / 2, controlanchor.Y - 150),
                                                new Color(255, 50, 50), 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                // Prompt text chosen by keyChoice; values outside 1..12 keep the
                                // generic text.
                                string keyprint = "Enter key:";
                                if (keyChoice == 1)
                                    keyprint = "Enter UP key:";
                                if (keyChoice == 2)
                                    keyprint = "Enter LEFT key:";
                                if (keyChoice == 3)
                                    keyprint = "Enter DOWN key:";
                                if (keyChoice == 4)
                                    keyprint = "Enter RIGHT key:";
                                if (keyChoice == 5)
                                    keyprint = "Enter JUMP key:";
                                if (keyChoice == 6)
                                    keyprint = "Enter SHOOT key:";
                                if (keyChoice == 7)
                                    keyprint = "Enter SHOOT SECONDARY key:";
                                if (keyChoice == 8)
                                    keyprint = "Enter GRENADE key:";
                                if (keyChoice == 9)
                                    keyprint = "Enter GUN MENU key:";
                                if (keyChoice == 10)
                                    keyprint = "Enter DASH key:";
                                if (keyChoice == 11)
                                    keyprint = "Enter PLACE TELEPORT BEACON key:";
                                if (keyChoice == 12)
                                    keyprint = "Enter TELEPORT key:";
                                if (waitingForInputTimer < 700)
                                    spriteBatch.DrawString(Game1.dialogueFont, keyprint, new Vector2(controlanchor.X - Game1.dialogueFont.MeasureString(keyprint).X / 2, controlanchor.Y - 150),
                                        Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                            }

                            // The reset hint is drawn in every keyboard state.
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(720 - 2, 614), new Rectangle(128, 16, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "Reset Default", new Vector2(760, 600), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
                            #endregion
                        }
                    }
                    else
                    {
                        #region options
                        spriteBatch.DrawString(Game1.hudFont, "OPTIONS", new Vector2(640, 170),
                                Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("OPTIONS").X / 2, 0), 2, SpriteEffects.None, 0);

                        // Labels are right-aligned to X 650 by using their full width as the
                        // origin. Values are centered at X 770.
                        spriteBatch.DrawString(Game1.hudFont, "Full Screen:", new Vector2(650, 300),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Full Screen:").X / 1, 0), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Game1.hudFont, "Music Volume:", new Vector2(650, 350),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Music Volume:").X / 1, 0), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Game1.hudFont, "SFX Volume:", new Vector2(650, 400),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString("SFX Volume:").X / 1, 0), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Game1.hudFont, "Controls", new Vector2(640, 450),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Controls").X / 2, 0), 1, SpriteEffects.None, 0);
                        
                        // The full-screen value is read from the graphics device on each draw.
                        if (Game1.graphics.IsFullScreen)
                            spriteBatch.DrawString(Game1.hudFont, "ON", new Vector2(770, 300),
                                    Color.White, 0, new Vector2(Game1.hudFont.MeasureString("ON").X / 2, 0), 1, SpriteEffects.None, 0);
                        else
                            spriteBatch.DrawString(Game1.hudFont, "OFF", new Vector2(770, 300),
                                    Color.White, 0, new Vector2(Game1.hudFont.MeasureString("OFF").X / 2, 0), 1, SpriteEffects.None, 0);

                        spriteBatch.DrawString(Game1.hudFont, Game1.MASTER_MusicVolume + "%", new Vector2(770, 350),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString(Game1.MASTER_MusicVolume + "%").X / 2, 0), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Game1.hudFont, Game1.MASTER_SFXVolume + "%", new Vector2(770, 400),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString(Game1.MASTER_SFXVolume + "%").X / 2, 0), 1, SpriteEffects.None, 0);

                        // The selected row is drawn again in yellow, with arrows around a value or
                        // dashes around Controls.
                        if (menuTimer < 700)
                        {
                            //exit
                            if (exitChoice == 0)
                            {
                                if (Game1.graphics.IsFullScreen)
                                    spriteBatch.DrawString(Game1.hudFont, "< ON >", new Vector2(770, 300),
                                        Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("< ON >").X / 2, 0), 1, SpriteEffects.None, 0);
                                else
                                    spriteBatch.DrawString(Game1.hudFont, "< OFF >", new Vector2(770, 300),
                                        Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("< OFF >").X / 2, 0), 1, SpriteEffects.None, 0);
                            }
                            if (exitChoice == 1)
                            {
                                spriteBatch.DrawString(Game1.hudFont, "< " + Game1.MASTER_MusicVolume + "% >", new Vector2(770, 350),
                                        Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("< " + Game1.MASTER_MusicVolume + "% >").X / 2, 0), 1, SpriteEffects.None, 0);
                            }
                            if (exitChoice == 2)
                            {
                                spriteBatch.DrawString(Game1.hudFont, "< " + Game1.MASTER_SFXVolume + "% >", new Vector2(770, 400),
                                        Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("< " + Game1.MASTER_SFXVolume + "% >").X / 2, 0), 1, SpriteEffects.None, 0);
                            }
                            if (exitChoice == 3)
                            {
                                spriteBatch.DrawString(Game1.hudFont, "- Controls -", new Vector2(640, 450),
                                        Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("- Controls -").X / 2, 0), 1, SpriteEffects.None, 0);
                            }

                        }
                        #endregion
                    }

                    //always bot
                    if (Input.UsingController)
                    {
                        // The Back hint is shared by the options list and the controls view.
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    }
                    spriteBatch.DrawString(Game1.font_6, "Back", new Vector2(1100, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                }
                #endregion
                #region load
                //load game
                else if (blackBoxSize.X > 899 && menuState == 3)
                {
                    //dont put anymore printing in here unless you also put it in the gender state
                    if (Game1.SaveSlot[Game1.SaveSlotSelected - 1].exists)
                        spriteBatch.DrawString(Game1.hudFont, "LOAD GAME", new Vector2(640, 130),
                                Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("LOAD GAME").X / 2, 0), 2, SpriteEffects.None, 0);
                    else
                        spriteBatch.DrawString(Game1.hudFont, "NEW GAME", new Vector2(640, 130),
                                Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("NEW GAME").X / 2, 0), 2, SpriteEffects.None, 0);

                    // Three boxes centered at X 276, 640 and 1004, 364 pixels apart, on Y 370.
                    Vector2 saveAnchor = new Vector2(640 - 364, 370);

                    #region draw files
                    for (int i = 0; i < 3; i++)
                    {
                        // The anchor moves for boxes 2 and 3.
                        if (i == 1)
                        {
                            saveAnchor = new Vector2(1280 / 2, 370);
                        }
                        else if (i == 2)
                        {
                            saveAnchor = new Vector2(1280 / 2 + 364, 370);
                        }

                        // The selected box gets a yellow frame; the others get white.
                        if (Game1.SaveSlotSelected == i + 1)
                        {//box
                            // A 318x258 rectangle under a 310x250 black one leaves a frame 4
                            // pixels wide.
                            spriteBatch.Draw(Game1.square, saveAnchor, new Rectangle(0, 0, 318, 258), Color.Yellow, 0, new Vector2(159, 129), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.square, saveAnchor, new Rectangle(0, 0, 310, 250), Color.Black, 0, new Vector2(155, 125), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.square, saveAnchor, new Rectangle(0, 0, 310, 4), Color.Yellow, 0, new Vector2(155, 85), 1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.square, saveAnchor, new Rectangle(0, 0, 318, 258), Color.White, 0, new Vector2(159, 129), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.square, saveAnchor, new Rectangle(0, 0, 310, 250), Color.Black, 0, new Vector2(155, 125), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.square, saveAnchor, new Rectangle(0, 0, 310, 4), Color.White, 0, new Vector2(155, 85), 1, SpriteEffects.None, 0);
                        }
                        //letter
                        spriteBatch.DrawString(Game1.font_6, "Game " + (i + 1),
                                        saveAnchor + new Vector2(-140, -112), Color.White, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                        //SAVEDATA
                        if (Game1.SaveSlot[i].exists)
                        {
                            //last played
                            spriteBatch.DrawString(Game1.font_6, "Last Played: ",
                                            saveAnchor + new Vector2(-130, -60), Color.White, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "Time Played: ",
                                            saveAnchor + new Vector2(-130, -34), Color.White, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "Story Progress: ",
                                            saveAnchor + new Vector2(-130, -8), Color.White, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            // Strings from Game1.SaveSlot for this slot are shown in yellow.
                            spriteBatch.DrawString(Game1.font_6, Game1.SaveSlot[i].lastPlayed,
                                            saveAnchor + new Vector2(-20, -60), Color.Yellow, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, Game1.SaveSlot[i].timePlayed,
                                            saveAnchor + new Vector2(-20, -34), Color.Yellow, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, Game1.SaveSlot[i].progress,
                                            saveAnchor + new Vector2(20, -8), Color.Yellow, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            //lives,health,ammo,bombs
                            spriteBatch.DrawString(Game1.font_6, "Lives:",
                                           saveAnchor + new Vector2(-130, 20), Color.White, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, Game1.SaveSlot[i].lives,
                                            saveAnchor + new Vector2(-130+60, 20), Color.Yellow, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "Health", saveAnchor + new Vector2(-130, 30 + 20), new Color(60, 255, 60), 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "Ammo", saveAnchor + new Vector2(-130, 20 + 20 + 30), new Color(60, 188, 252), 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "Bombs", saveAnchor + new Vector2(-130, 20 + 20 + 20 + 30), Color.Gray, 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                            // One 1x4 sliver is drawn per health point at scale 2, 4 pixels apart,
                            // so 10 health fills 40 pixels.
                            for (int e = 0; e < int.Parse(Game1.SaveSlot[i].health); e++)
                            {
                                spriteBatch.Draw(Game1.Texturer.slivers, saveAnchor + new Vector2(-70 + e * 4, 54), new Rectangle(0, 0, 1, 4), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0);
                            }
                            for (int e = 0; e < int.Parse(Game1.SaveSlot[i].ammo); e++)
                            {
                                spriteBatch.Draw(Game1.Texturer.slivers, saveAnchor + new Vector2(-70 + e * 4, 74), new Rectangle(3, 0, 1, 4), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0);
                            }
                            for (int e = 0; e < int.Parse(Game1.SaveSlot[i].bombs); e++)
                            {
                                // Bombs use a wider sliver spaced 8 pixels apart.
                                spriteBatch.Draw(Game1.Texturer.slivers, saveAnchor + new Vector2(-70 + e * 8, 94), new Rectangle(5, 0, 3, 4), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0);
                            }
                        }

                        //delete
                        if (shouldDeleteState)
                        {
                            // The delete prompt covers only the selected box.
                            if (i == Game1.SaveSlotSelected - 1)
                            {
                                spriteBatch.Draw(Game1.whiteSquare, saveAnchor, new Rectangle(0, 0, 310, 250), Color.White, 0, new Vector2(155, 125), 1, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "Are you sure you", saveAnchor + new Vector2((int)(-Game1.font_6.MeasureString("Are you sure you").X * 1.5f), -40), Color.Black, 0, new Vector2(0, 0), 3, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "want to delete this", saveAnchor + new Vector2((int)(-Game1.font_6.MeasureString("want to delete this").X * 1.5f), -10), Color.Black, 0, new Vector2(0, 0), 3, SpriteEffects.None, 0);
                                spriteBatch.DrawString(Game1.font_6, "save file?", saveAnchor + new Vector2((int)(-Game1.font_6.MeasureString("save file?").X * 1.5f), 20), Color.Black, 0, new Vector2(0, 0), 3, SpriteEffects.None, 0);
                            }
                        }

                        // The corrupt notice covers the box at corruptFileNum.
                        if (corruptFileMessage && i == corruptFileNum)
                        {
                            spriteBatch.Draw(Game1.whiteSquare, saveAnchor, new Rectangle(0, 0, 310, 250), Color.White, 0, new Vector2(155, 125), 1, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "ERROR: Corrupt File", saveAnchor + new Vector2((int)(-Game1.font_6.MeasureString("ERROR: Corrupt File").X * 1.5f), -40), Color.Black, 0, new Vector2(0, 0), 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "We were unable to", saveAnchor + new Vector2((int)(-Game1.font_6.MeasureString("we were unable to").X * 1.5f), -10), Color.Black, 0, new Vector2(0, 0), 3, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "repair the damage.", saveAnchor + new Vector2((int)(-Game1.font_6.MeasureString("the damage, sorry!").X * 1.5f), 20), Color.Black, 0, new Vector2(0, 0), 3, SpriteEffects.None, 0);
                        }
                    }
                    #endregion

                    #region buttons
                    // Shows Yes and No while a delete is being confirmed; otherwise Select, Erase
                    // and Back.
                    if (shouldDeleteState)
                    {
                            //yes|no
                            if (Input.UsingController)
                            {
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                                spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            }
                            spriteBatch.DrawString(Game1.font_6, "Yes", new Vector2(900, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Game1.font_6, "No", new Vector2(1100, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                        }
                    else
                    {
                        //buttons
                        //load|erase|back
                        if (Input.UsingController)
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(640, 614), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(16, 80, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(640, 614), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(112, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                        }
                        spriteBatch.DrawString(Game1.font_6, "Select", new Vector2(640 + 42, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Game1.font_6, "Erase", new Vector2(900, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Game1.font_6, "Back", new Vector2(1100, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                    }
                    #endregion
                }
                #endregion
                #region gender
                //select character
                else if (menuState == 4)
                {
                    spriteBatch.DrawString(Game1.hudFont, "SELECT CHARACTER", new Vector2(640, 130),
                            Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("SELECT CHARACTER").X / 2, 0), 2, SpriteEffects.None, 0);

                    #region draw boxes
                    // Two 180-pixel squares centered at X 490 and 790 on Y 340, each with a
                    // 168-pixel inner square leaving a 6-pixel frame.
                    int size = 90, fancysize = 84, ygo = 340, beg = 490, fin = 790;
                    
                    //large bg
                    spriteBatch.Draw(Game1.square, new Vector2(beg, ygo), new Rectangle(0, 0, 90 * 2, 90 * 2), new Color(54, 54, 54), 0, new Vector2(size), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(Game1.square, new Vector2(beg, ygo), new Rectangle(0, 0, 84 * 2, 84 * 2), Color.Black, 0, new Vector2(fancysize), 1, SpriteEffects.None, 0);
                    //large bg
                    spriteBatch.Draw(Game1.square, new Vector2(fin, ygo), new Rectangle(0, 0, 90 * 2, 90 * 2), new Color(54, 54, 54), 0, new Vector2(size), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(Game1.square, new Vector2(fin, ygo), new Rectangle(0, 0, 84 * 2, 84 * 2), Color.Black, 0, new Vector2(fancysize), 1, SpriteEffects.None, 0);

                    // The selected character's square gets a yellow frame and a gray fill.
                    if (selectedGender == true)
                    {
                        if (Game1.GENDER == true)
                        {
                            spriteBatch.Draw(Game1.whiteSquare, new Vector2(beg, ygo), new Rectangle(0, 0, 90 * 2, 90 * 2), Color.Yellow, 0, new Vector2(size), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.whiteSquare, new Vector2(beg, ygo), new Rectangle(0, 0, 84 * 2, 84 * 2), new Color(54, 54, 54), 0, new Vector2(fancysize), 1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.whiteSquare, new Vector2(fin, ygo), new Rectangle(0, 0, 90 * 2, 90 * 2), Color.Yellow, 0, new Vector2(size), 1, SpriteEffects.None, 0);
                            spriteBatch.Draw(Game1.whiteSquare, new Vector2(fin, ygo), new Rectangle(0, 0, 84 * 2, 84 * 2), new Color(54, 54, 54), 0, new Vector2(fancysize), 1, SpriteEffects.None, 0);
                        }
                    }

                    // Pose frames are 26 pixels apart and drawn at scale 4 around the point (13,
                    // 13).
                    spriteBatch.Draw(genderRex, new Vector2(beg - 20, ygo), new Rectangle(rexFrame * 26, 0, 26, 25), Color.White, 0, new Vector2(26 / 2), 4, SpriteEffects.None, 0);
                    spriteBatch.Draw(genderRexanna, new Vector2(fin - 14, ygo), new Rectangle(rexannaFrame * 26, 0, 26, 25), Color.White, 0, new Vector2(26 / 2), 4, SpriteEffects.None, 0);

                    spriteBatch.DrawString(Game1.hudFont, "Rexford", new Vector2(beg, 460), Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Rexford").X / 2, 0), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.hudFont, "Rexanna", new Vector2(fin, 460), Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Rexanna").X / 2, 0), 1, SpriteEffects.None, 0);
                    // The selected name is drawn again in yellow over the white one.
                    if (selectedGender == true)
                    {
                        if (Game1.GENDER)
                        {
                            spriteBatch.DrawString(Game1.hudFont, "Rexford", new Vector2(beg, 460), Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("Rexford").X / 2, 0), 1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.DrawString(Game1.hudFont, "Rexanna", new Vector2(fin, 460), Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("Rexanna").X / 2, 0), 1, SpriteEffects.None, 0);
                        }
                    }
                    #endregion

                    //select|back
                    if (Input.UsingController)
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    }
                    spriteBatch.DrawString(Game1.font_6, "Select", new Vector2(900, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.font_6, "Back", new Vector2(1100, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                }
                #endregion
                #region exit
                //attemping to exit
                else if (blackBoxSize.X > 800 && menuState == 6)
                {
                    spriteBatch.DrawString(Game1.hudFont, "EXIT", new Vector2(640, 170),
                            Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("EXIT").X / 2, 0), 2, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.hudFont, "Are you sure you", new Vector2(640, 284),
                            Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Are you sure you").X / 2, 0), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.hudFont, "want to exit?", new Vector2(640, 334),
                            Color.White, 0, new Vector2(Game1.hudFont.MeasureString("want to exit?").X / 2, 0), 1, SpriteEffects.None, 0);

                    // Each choice blinks yellow while selected and is plain white otherwise.
                    if (exitChoice == 0 && menuTimer < 700)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- Yes -", new Vector2(640, 420),
                                Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("- Yes -").X / 2, 0), 1, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.DrawString(Game1.hudFont, "Yes", new Vector2(640, 420),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Yes").X / 2, 0), 1, SpriteEffects.None, 0);
                    }
                    if (exitChoice == 1 && menuTimer < 700)
                    {
                        spriteBatch.DrawString(Game1.hudFont, "- Cancel -", new Vector2(640, 460),
                                Color.Yellow, 0, new Vector2(Game1.hudFont.MeasureString("- Cancel -").X / 2, 0), 1, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.DrawString(Game1.hudFont, "Cancel", new Vector2(640, 460),
                                Color.White, 0, new Vector2(Game1.hudFont.MeasureString("Cancel").X / 2, 0), 1, SpriteEffects.None, 0);
                    }

                    //select|back
                    if (Input.UsingController)
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(858, 614), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1058, 614), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    }
                    spriteBatch.DrawString(Game1.font_6, "Select", new Vector2(900, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.font_6, "Back", new Vector2(1100, 600), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                    
                }
                #endregion
            }
            #region skip
            //skipppp
            if (skipMenu)
            {
                // The skip hint is shown while the skip window is open.
                if (Input.UsingController)
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(1098, 650), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(1098, 650), new Rectangle(128, 0, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                }
                spriteBatch.DrawString(Game1.font_6, "Skip", new Vector2(1140, 636), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
            }
            #endregion
            #region fadein/out
            //fadeout/in


                    if (fadeBlack == false)
                        spriteBatch.Draw(Game1.whiteSquare, new Rectangle(0, 0, 1280, 720),
                                new Color(255, 255, 255, 500 - (int)stateTimer / 2));
                    else
                        spriteBatch.Draw(Game1.square, new Rectangle(0, 0, 1280, 720),
                                new Color(0,0,0, 500 - (int)stateTimer / 2));
                
            // The overlay just above uses 500 - stateTimer / 2 as its alpha, which Color clamps.
            // It is opaque while stateTimer is under 490 and clear from 1000 up; in state 1 the
            // value falls back to 200, so that overlay covers the screen again. This second
            // overlay uses fadeAlpha directly: 0 is clear and 255 covers everything.
            if (fadeBlack == false)
            {
                spriteBatch.Draw(Game1.whiteSquare, new Rectangle(0, 0, 1280, 720),
                    new Color(255, 255, 255, fadeAlpha));
            }
            else
            {
                spriteBatch.Draw(Game1.square, new Rectangle(0, 0, 1280, 720),
                        new Color(0, 0, 0, fadeAlpha));
            }

            #endregion
            /*
             *
             * 
             * END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES END POSES 
             * 
             * 
             */

            spriteBatch.End();
        }
        #endregion

        #region KeyName
        /// <summary>
        /// converts a key name to a short display string
        /// </summary>
        public string KeyName(string key)
        {
            // Turns XNA Keys names into short labels for the controls view. Names not listed come
            // back unchanged, so "A" stays "A" and "F5" stays "F5".
            switch (key)
            {
                // Oem keys become the symbol shown on screen.
                case "OemOpenBrackets":
                    return "[";
                case "OemCloseBrackets":
                    return "]";
                case "OemComma":
                    return ",";
                case "OemPeriod":
                    return ".";
                case "OemMinus":
                    return "-";
                case "OemPlus":
                    return "+";
                case "OemQuestion":
                    return "/";
                case "OemSemicolon":
                    return ";";
                case "OemQuotes":
                    return "\\";
                case "OemPipe":
                    return "|";
                case "OemTilde":
                    return "~";
                // Number-pad digits get a num prefix.
                case "NumPad0":
                    return "num0";
                case "NumPad1":
                    return "num1";
                case "NumPad2":
                    return "num2";
                case "NumPad3":
                    return "num3";
                case "NumPad4":
                    return "num4";
                case "NumPad5":
                    return "num5";
                case "NumPad6":
                    return "num6";
                case "NumPad7":
                    return "num7";
                case "NumPad8":
                    return "num8";
                case "NumPad9":
                    return "num9";
                // Number-pad operators.
                case "Add":
                    return "Add";
                case "Subtract":
                    return "-";
                case "Multiply":
                    return "*";
                case "Divide":
                    return "/";
                case "Decimal":
                    return ".";
                // Long key names are shortened to fit the column.
                case "Enter":
                    return "ENTER";
                case "Tab":
                    return "TAB";
                case "Back":
                    return "BCKSPC";
                case "CapsLock":
                    return "CPSLCK";
                case "Delete":
                    return "DELETE";
                case "End":
                    return "END";
                case "Escape":
                    return "ESC";
                case "Home":
                    return "HOME";
                case "Insert":
                    return "INSERT";
                // Arrow keys are spelled out in capitals.
                case "Up":
                    return "UP";
                case "Down":
                    return "DOWN";
                case "Left":
                    return "LEFT";
                case "Right":
                    return "RIGHT";
                // Left-side modifier keys get an L. prefix.
                case "LeftAlt":
                    return "L.ALT";
                case "LeftControl":
                    return "L.CTRL";
                case "LeftShift":
                    return "L.SHIFT";
                case "LeftWindows":
                    return "L.WIN";
                // Right-side modifier keys get an R. prefix.
                case "RightAlt":
                    return "R.ALT";
                case "RightControl":
                    return "R.CTRL";
                case "RightShift":
                    return "R.SHIFT";
                case "RightWindows":
                    return "R.WIN";
                // Any other name passes through unchanged.
                default:
                    return key;
            }
        }
        #endregion
    }
}
