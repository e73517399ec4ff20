/*
 * Runs an end-of-game credits sequence: a nine-frame wipe animation, a one-second hold, then a
 * slowly scrolling block of headings and names over a background with four independently twinkling
 * star layers. update advances all of the state once per call, timing most of it from GameTime
 * elapsed milliseconds, and draw or draw2 only read that state. The state covers the wipe frame,
 * scroll position, star alphas, skip prompt and fade level. The sequence ends when the scroll
 * passes its end mark or when the player confirms a skip with a second press. onMenu then picks
 * the exit: a local black fade that clears isShowing, or a level change requested through Game1's
 * fade globals.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Holds per-run state as plain fields, most of them public, so the starting values given here
    /// must match what Reset assigns or a replay starts differently from the first showing.
    /// </summary>
    public class Credits
    {
        /// <summary>
        /// Wipe sprite sheet; the draw methods pick one 320x180 cell per whipeFrame, frames 0 to 4
        /// from the top row and 5 to 8 from the bottom row.
        /// </summary>
        Texture2D whipe;
        /// <summary>
        /// Background plus four star overlays, each drawn from a 320x180 source rectangle centred
        /// at scale 4; stars1 to stars4 pair with indices 0 to 3 of alpha, velocity and wait.
        /// </summary>
        Texture2D bg, stars1, stars2, stars3, stars4;

        //end of credits stuff
        public bool isShowing;
        public int oneSecondPauseTimer;
        /// <summary>
        /// Index of the wipe cell being shown, from 0 up to 9; at 9 the wipe is over and both draw
        /// methods switch to the background and text.
        /// </summary>
        public int whipeFrame;
        /// <summary>
        /// Milliseconds built up toward the next wipe frame; after the last frame the same counter
        /// times the 1000 ms hold before scrolling starts.
        /// </summary>
        public int whipeTimer;

        /// <summary>
        /// True while the skip prompt is on screen; a select press while it is true is what
        /// actually leaves the credits.
        /// </summary>
        bool skipMenu;
        /// <summary>
        /// Milliseconds the prompt has been visible; the prompt hides again once this passes 3000.
        /// </summary>
        int skipMenuTimer;

        /// <summary>
        /// Single-column list drawn one entry per 40 px row; the empty strings render nothing and
        /// so act as blank spacer rows between groups.
        /// </summary>
        string[] spnames = { "Hazel Wintermere", "Theo Brannock", "Julian Farrow-Ng", "Colm Hartigan",
            "", "- BENTO MISO -",
            "Talia Renwick", "Brody Renwick",
            "", "- Indie MEGABOOTH -",
            "Sasha Penrose", "Martin Ellery", "Garrett Voight", "Jonah Amari", "Nadia Ellery",
            "", "The Toronto Independent", "Video Game Community!!",
            "", "The MonoGame Team & Community!", "The openFrameworks Team & Community!", 
            "", "Guest Artist Emil Sorensen", "Owen Quennell", "Marla Quennell", "Priya Calloway", "Levi Marchetti",
            "Declan Ashworth", "Zzorbit",
            "Chicago Chip Crew",
            "Ansel Whitcombe", "Kenji Moriwaki", "Barrett Ingram", "Celeste Dunbar", "Wren and Ottilie",
            "8bitpeoples", "Miles Brenner", "Tessy", "Neonvellum", "Mochi-byte",
            "HHH Crew", 
            "Sorrel Haines", "Detroit / Ann Arbor Crew",
            "Lionel Everett Saldana", "Hollis Varga"};

        /// <summary>
        /// Drawn two per row, so the length must stay even: the draw loops read index i + 1, and an
        /// odd length would throw IndexOutOfRangeException on the last row.
        /// </summary>
        string[] qateam = { "Rowan T", "Quinn L", "Fernwave42", "Tobin K", "Tobin Ravell", "Simon Ardell", "Mateo", "Silas V", "Clive", "Anwar", "Warren Dunmore", 
          "Mina F", "Elliot K-P", "Harlan Voss", "Ned P", "Arlo M", "Reuben", "Reuben KL", "Casey Lindqvist", "Dustin H", "Neil B", "Victor E", "Gideon Faulk",
          "Vikram Oberoi", "Graham Pellow", "Karim Haddadin", "Karim S" , "Wesley N"
         };

        /// <summary>
        /// Also drawn in pairs, at 240 px either side of centre, so the same even-length rule
        /// applies; the scroll end mark in update is a fixed number and does not follow this
        /// array's length.
        /// </summary>
        string[] KSBackers = { "Abel Conroy", "Abel Kovacs", "Ambrose", "Ambrose Lyle", "Ambrose Whitby", "Anton Petrescu", "Alden", "Rowan Tilbury", "Axel Norling", "Axel Tan", "Axel Shore", "Theodore Brannock", "Ignacio Del Rio", "Amir Chao", "Henrik", "Bennett Olszewski", "Bennett K", "Bennett Strand", "Ingrid", "lorenzo", "Lorenzo Swain", "Carter Hallbrook", "zipzopple", "Bram Pawlak", "Quentin R.Thistle", "Ocelot", "Hank Thornvale", "hankfisher1977", "Igor L", "KHZ", "Colby Vantreese", "Commodore Hank", "Marisol", "Quinn Larrabee", "moth_socks", "Edison Pratt", "R.T. Gorminski", "Dalton Mehrabi", "Velmora", "Brock T", "Wei Lun", "Arthur Kwon", "Freddie Brinkmann", "Kit Barlow", "Kit Calder", "Kit Creasey", "Kit Dalby", "Lucian Helgard", "Declan Ashworth", "Rory Vandermolen", "Trent Mabry", "Brendan Kolb", "Fergus Pennick", "Lane Chatwin", "Tobin Ravell", "Duncan Paul Herrera Jr", "Larkspire", "MiroKun", "P.K. Lund", "Gus Stellan", "Nolan Dorsey", "Nolan Gelman", "Nolan Hargrove", "Nolan Van Dusen", "Gloomfield451", "Damon Hartley", "Damon Thibault", "Desmond Paredes", "Ezra", "Ezra Cole", "Ezra Greer", "Ezra Lowell", "Ezra Marsh", "Ezra Prentice", "Ezra Tolliver", "moonbasekit", "Der_kluge_Fritz", "Jasper Mollenkamp", "inkstorm", "Blake Pennington", "Ronnie Scarsdale", "Echomania", "Talon Pryor", "Asa Prewitt", "Ezequiel Ramos", "RisingDominion", "Mateo", "Mateo Mulgrew", "Emilio Navarro", "Sven Pardo", "Silas V", "Stanley Leung", "Rafael Giordanelli", "sandcat", "Quarkmaster", "Ottavio Castellano", "Gil Rakovic", "Roaming Blobkin", "Dieter Stanz", "Walter Hedlund", "Norbert Malinski", "Silverbraid", "BlorbPainter", "Anselm Ivo", "T. Linwood Garrison III", "Porter Cheswick", "Gordon Pacheco", "Gordon Yau", "Lucien M. Beaulieu", "Anwar Rahimi", "Noam Levitan", "Finn", "Mina Fong", "Elias Cantrell", "Marcel008", "Cole R.", "Conrad Ellis Hawthorne", "Conrad Ashby", "Conrad Mallory", "Elliot Kerr-Prescott", "Brandt Wexler", "Heath Dufresne", "Heath Ribeiro", "Heath Tamarind", "Pierre-Luc Boucher Lavoie", "Glen Carraway", "Glen Ostby", "Ulric 'Vantor' LaRoque", "Custard Templar", "Harlan Gilroy", "Harlan Haskell", "Harlan Lindell", "Harlan Voss", "Lenny", "Corbin", "Corbin Shale", "Ramon T Valbuena", "Tiago Henrique Barros", "ned", "Ned", "Ned Whitlow", "Abner", "Edmund Pryce", "Casey Lindqvist", "Arlo Delgado", "Arlo Dunleavy", "Arlo Whitman", "Dorian", "Dorian Kestrel", "dorian feldmann", "Percival Ainsley", "Percival Bancroft", "Percival Birch", "Percival garnier", "Percival Tennant", "Skyler Ashton Crane", "Skyler Gerhardt", "Skyler Norwood", "Edmund Gatling", "Edmund Francis Haddad", "Edmund Tortorella III", "Reuben", "Reuben Kellerman", "Levi Thornton", "Marla Quennell", "Elsie Charalambous", "rupert moss", "Denny Mulgrave", "Owen Pembroke", "Owen T Lockhart", "Owen Quennell", "GoblinAlpha", "Dustin Holloway", "Park Min Jae", "TinyHugeMuncher", "Tanner", "Matteo Ferrandi", "Emiliano Roderer", "Aldermoor", "Joost Ammerlaan", "Florian Ebner", "Florian Hagen", "Grant", "Grant Aumann", "Grant Mettler", "Grant Mahoney", "Grant Osgood", "Garrick Lennox", "Garrick Lowden", "Garrick Solano", "Garrick Zeller", "Neil Brandt", "Neil Lubomir", "Neil Marek", "me", "Victor Blaine", "Victor Eberle", "Victor Gaddis", "Victor J. Eckhart", "Victor Kinsella", "Victor Seward", "Vic Hollingworth", "Vic Nystrom", "Pasha Molnar", "Yusuf KHA Al-Rashidi", "PennyPlenty", "eitan ben ari", "Jared Santoro-Mcallister", "Ephraim Cogswell", "Troy Kwok", "Troy Yablonski", "QT", "Gentle Fern", "Vern Vandermolen", "Rui Cardoso", "Pip", "Dariush Esfahani", "Grumply", "Gizmo Cogsworth", "cardboardYeti", "Sawyer Hughes", "Cormac", "Cormac Aquino", "Cormac Srisawat", "Cormac McTeague", "Cormac Strachan", "Hal Schenk", "Hal Stroud", "Cedric Ellwood", "Piko Piko Detroit", "xrt42", "fluffwyrm", "Wobblesworth", "Giacomo Marchesi", "Octavio", "Curtis Danforth", "Curtis Greaves", "Hector Villalobos", "Roy Treadwell", "JayQ", "Gaston Lemieux", "Alejandro Mendez", "Stan Wisniewski", "Lionel Everett Saldana", "Stan Lok", "ZoPax", "Tommy Stallard", "Kai lindgren", "Fausto", "Mirek", "everett dimarco", "ZT Outlaw", "Colin Gable", "Colin Santangelo", "Colin Tremaine", "Isaac Mullaney", "mopedwaffle", "Glaucus", "Brent Hadley", "Brent Lafleur", "Brent Lavigne", "Magnus Lindholm", "Magnus Moretti", "Dane Sorrentino", "Vikram", "CopperBound", "Vextor", "Lord Pim of Petals", "Anurak Thongchai", "OrbitVole", "Rosalind Grieve", "Graham T Maddox", "Graham Pellow", "blueberryMuffin", "Karim Haddadin", "Megadonk", "Seo Jiwon", "Haruki Tanabe", "GigaGopher", "TheJollyGear", "TheyCallMeGlint", "Francis B. Draper II", "Francis Zoller", "Barney Olund", "Bartholomew Vance", "Greta", "Sal Pagliaro", "Dirk Cuthbert", "Dirk Paxton", "Wesley N", "Wesley Cranmore", "Wesley Postma", "Humphrey Aldous", "Humphrey Rowley", "Jun Kao", "Zane Aurelio" };

        /// <summary>
        /// Scroll offset added to every text position; only Y changes, it is kept at or below 0,
        /// and it falls by 1 per update while auto-scrolling.
        /// </summary>
        Vector2 startPosition = new Vector2(0, 0);

        /// <summary>
        /// Current opacity of each star layer, kept within 0 to 1 by update.
        /// </summary>
        public float[] alpha = { 1f, 1f, 1f, 1f };
        /// <summary>
        /// Per-update alpha change of each layer; the sign gives the direction.
        /// </summary>
        public float[] velocity = { 0.012f, -0.004f, 0.001f, -0.0074f };
        /// <summary>
        /// Milliseconds each layer holds still before its alpha moves again; starting at 1 means
        /// the first update only uses up the wait and movement begins on the second.
        /// </summary>
        public int[] wait = { 1, 1, 1, 1 };

        /// <summary>
        /// Chooses the exit path: true fades to black locally and clears isShowing, false requests
        /// a level change; true also suppresses the achievement checks at the end of the wipe.
        /// </summary>
        public bool onMenu;
        /// <summary>
        /// Black overlay opacity drawn by draw2; 0 means no exit fade is running, and any positive
        /// value makes update do nothing but raise it.
        /// </summary>
        public int fadeAlpha;

        /// <summary>
        /// Reads Game1.content directly, so the constructor may only run after that content manager
        /// is set.
        /// </summary>
        public Credits()
        {
            whipe = Game1.content.Load<Texture2D>("Sprites/Credits/credit-wipe-320x180-9"); // 5x2 sheet
            bg = Game1.content.Load<Texture2D>("Sprites/Credits/background-320x180");

            stars1 = Game1.content.Load<Texture2D>("Sprites/Credits/stars1");
            stars2 = Game1.content.Load<Texture2D>("Sprites/Credits/stars2");
            stars3 = Game1.content.Load<Texture2D>("Sprites/Credits/stars3");
            stars4 = Game1.content.Load<Texture2D>("Sprites/Credits/stars4");
        }

        /// <summary>
        /// Returns every field update changes to its starting value so the credits can be shown
        /// again from the first wipe frame.
        /// </summary>
        public void Reset()
        {
            isShowing = false;
            oneSecondPauseTimer = 0;
            whipeFrame = 0;
            whipeTimer = 0;


            // New arrays are assigned rather than edited in place; the values must match the field
            // initializers above.
            alpha = new float[] { 1f, 1f, 1f, 1f };
            velocity = new float[] { 0.012f, -0.004f, 0.001f, -0.0074f };

            wait = new int[] { 1, 1, 1, 1 };

            // With Y back at 0 the first heading again sits 180 px above the centre, the start
            // value of offset in the draw methods.
            startPosition = new Vector2(0, 0);

            onMenu = false;
            fadeAlpha = 0;

            skipMenu = false;
            skipMenuTimer = 0;
        }

        /// <summary>
        /// Advances one frame in a fixed priority: a running exit fade overrides everything;
        /// otherwise skip input is read, then either the end-mark exit fires or the wipe, hold and
        /// scroll phases advance. The star twinkle runs in every phase except the fade and the end
        /// mark. Timers use ElapsedGameTime.Milliseconds, but scroll and twinkle steps are per
        /// call, so their speed follows the update rate.
        /// </summary>
        public void update(GameTime gameTime)
        {
            // While an exit fade runs, input, scrolling and twinkle all stop.
            if (fadeAlpha > 0)
            {
                // Integer division: a 16 ms frame adds 8, so starting from 1 the value passes 254
                // after 32 updates (1 + 8 × 32 = 257), roughly half a second.
                fadeAlpha += gameTime.ElapsedGameTime.Milliseconds / 2;
                // Clearing isShowing is the only way out on this path; fadeAlpha is not zeroed
                // here, so Reset must run before the next showing or update would stay in this
                // branch.
                if (fadeAlpha > 254)
                {
                    onMenu = false;
                    isShowing = false;
                }
            }
            else
            {
                // Subtracting 1000 instead of zeroing keeps leftover milliseconds, so the counter
                // wraps within 0 to 999.
                oneSecondPauseTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (oneSecondPauseTimer > 999)
                {
                    oneSecondPauseTimer -= 1000;
                }

                // The prompt times out: if about 3 s pass without a second press, the next press
                // only shows the prompt again.
                if (skipMenu)
                {
                    skipMenuTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (skipMenuTimer > 3000)
                    {
                        skipMenuTimer = 0;
                        skipMenu = false;
                    }
                }

                // skip button
                if (Input.MenuSelect() && !Game1.fadeOut)
                {
                    // Two-press skip: the first select press only shows the prompt, and the press
                    // that acts must come while it is still visible. Because the outer check
                    // requires Game1.fadeOut to be false, presses do nothing while that fade flag
                    // is set.
                    if (skipMenu == false)
                    {
                        skipMenu = true;
                    }
                    else
                    {
                        // go back to main menu
                        if (onMenu)
                        {
                            // Setting the fade to 1 makes the first branch of update take over
                            // from the next call on.
                            fadeAlpha = 1; //go to main menu
                        }
                        else
                        {
                            // The confirm sound plays only on this path; the fade-to-menu path is
                            // silent.
                            Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                            // goodbye, credits
                            if (!Game1.fadeOut)
                            {
                                // The fade flag, target level name and door number are written
                                // together in one step, and the fadeOut check around them keeps
                                // the request from being issued again on later updates.
                                Game1.fadeOut = true;
                                Game1.fadeNewLevelName = "teaserScene.tmx";
                                Game1.fadeNewDoorNumber = 666;
                            }
                        }
                    }
                }

                // End mark for the scroll, checked every update before the phases advance, so once
                // it is crossed the exit is requested on each call until the fade branch or the
                // fadeOut check takes over. At 1 px per update and 60 updates a second,
                // auto-scroll alone reaches it after 11100 updates, about 185 s, counted from the
                // end of the hold.
                if (startPosition.Y < -11100f)
                {
                    // Past the end mark the same two exits as a confirmed skip apply, chosen by
                    // onMenu, without the confirm sound.
                    if (onMenu)
                    {
                        fadeAlpha = 1; //go to main menu
                    }
                    else
                    {
                        // goodbye, credits
                        if (!Game1.fadeOut)
                        {
                            Game1.fadeOut = true;
                            Game1.fadeNewLevelName = "teaserScene.tmx";
                            Game1.fadeNewDoorNumber = 666;
                        }
                    }
                }
                else
                {
                    // Wipe phase: each of the nine frames holds until more than 50 ms have built
                    // up, so with 16 ms updates a frame lasts 4 updates (64 ms) and the whole wipe
                    // about 0.6 s.
                    if (whipeFrame < 9)
                    {
                        // Forcing the prompt off on every wipe update cancels any select press
                        // made during the wipe, which sets it earlier in the same call.
                        skipMenu = false; //wait till we are done!
                        whipeTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (whipeTimer > 50)
                        {
                            // Zeroing drops the leftover milliseconds, so each frame's time rounds
                            // up to whole updates.
                            whipeTimer = 0;
                            // Checked before the increment, so the sound starts as frame 1 gives
                            // way to frame 2.
                            if(whipeFrame == 1)
                            {
                                Game1.playSoundCue("blank065", Game1.Camera.Center); // wah-wam
                            }
                            whipeFrame++;
                            // True only on the single update that moves whipeFrame from 8 to 9, so
                            // the checks run once per showing, and never when onMenu is true.
                            if(whipeFrame == 9 && onMenu == false)
                            {
                                // we finished credits
                                Game1.Achievementer.CheckAchievment(17);
                                Game1.Achievementer.CheckAchievment(18);
                                Game1.Achievementer.CheckAchievment(19);
                                Game1.Achievementer.CheckAchievment(20);
                            }
                        }
                    }
                    else if (whipeTimer < 1000)
                    {
                        // Hold phase: whipeTimer was zeroed on the last wipe step, so scrolling
                        // begins about one second after the background first appears.
                        whipeTimer += gameTime.ElapsedGameTime.Milliseconds;
                    }
                    else
                    {
                        // free scrollage for a bit
                        if (Input.PressingUp())
                        {
                            // Manual scroll moves 4 px per update in either direction, against 1
                            // px for auto-scroll; Up moves back toward the start.
                            startPosition.Y += 4f;
                        }
                        else if (Input.PressingDown() && startPosition.Y > -100000f)
                        {
                            // The -100000 floor lies far past the -11100 end mark; since each step
                            // is at most 4 px, the end branch takes over first when holding Down.
                            startPosition.Y -= 4f;
                        }
                        else
                        {
                            startPosition.Y -= 1f;
                        }

                        // The clamp stops Up from scrolling above the starting layout.
                        if (startPosition.Y > 0f)
                        {
                            startPosition.Y = 0f;
                        }
                    }

                    // The twinkle runs during the wipe, hold and scroll alike, so the star layers
                    // are already varied when the background first appears.
                    for (int i = 0; i < 4; i++)
                    {
                        if (wait[i] > 0)
                        {
                            // wait may go below zero; any value of 0 or less means the layer is
                            // moving.
                            wait[i] -= gameTime.ElapsedGameTime.Milliseconds;
                        }
                        else
                        {
                            // Alpha moves by a fixed amount per update, not per millisecond.
                            alpha[i] += velocity[i];


                            // On leaving 0 to 1 the layer is clamped, given a new random speed and
                            // paused. If the new speed points outward again, for example alpha at
                            // 1 with velocity +0.01, the next step overshoots and re-rolls, so a
                            // layer can rest at an edge through several pauses.
                            if (alpha[i] < 0f || alpha[i] > 1f)
                            {
                                if (alpha[i] < 0f)
                                {
                                    alpha[i] = 0f;
                                }
                                if (alpha[i] > 1f)
                                {
                                    alpha[i] = 1f;
                                }
                                // Random.Next excludes its upper bound, so this gives -99 to 99
                                // over 5000, a range of -0.0198 to +0.0198 per update; at 0.0198 a
                                // full sweep from 0 to 1 takes about 51 updates.
                                velocity[i] = Game1.RandomNumber.Next(-99, 100) / 5000f;
                                // A zero speed would leave alpha unchanged inside 0 to 1, so it
                                // would never reach this branch again and the layer would freeze;
                                // 0.01 replaces it.
                                if (velocity[i] == 0)
                                {
                                    velocity[i] = 0.01f;
                                }
                                // Pause of 200 to 999 ms before the next step.
                                wait[i] = Game1.RandomNumber.Next(200, 1000);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Draws in world space centred on Game1.Camera.Center with layer depths of 210.13 for the
        /// background, 210.14 for the stars and 210.2 for the text. Until the wipe ends only the
        /// wipe cell is drawn; afterward come the optional skip prompt, background, stars and the
        /// whole text column. No exit fade overlay is drawn here; only draw2 uses fadeAlpha.
        /// </summary>
        public void draw(SpriteBatch spriteBatch)
        {
            // top whipe
            if (whipeFrame < 9)
            {
                // Cell lookup for the 5x2 sheet: frames 0 to 4 use column whipeFrame on row 0,
                // frames 5 to 8 use column whipeFrame - 5 on row 1 at y 180; frame 7, for example,
                // reads the rectangle at (640, 180).
                if (whipeFrame < 5)
                {
                    // Origin (160, 90) is the cell centre, and scale 4 spreads the 320x180 cell
                    // over 1280x720 around the camera centre.
                    spriteBatch.Draw(whipe, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle(whipeFrame * 320, 0, 320, 180), new Color(210, 210, 210), 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.13f);
                }
                else
                {
                    spriteBatch.Draw(whipe, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle((whipeFrame - 5) * 320, 180, 320, 180), new Color(210, 210, 210), 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.13f);
                }
            }
            else
            {
                if (skipMenu)
                {
                    // The icon comes from one of two 16x16 cells of Game1.hudButtons depending on
                    // Input.UsingController; its position is a fixed coordinate, not offset by the
                    // camera like the rest of this method.
                    if (Input.UsingController)
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1098, 650), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    else
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1098, 650), new Rectangle(128, 00, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);

                    spriteBatch.DrawString(Game1.font_6, "Skip", new Vector2(1140, 636), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                }


                // The background is tinted to grey 210, while each star layer is white scaled by
                // its alpha, so a layer at alpha 0 draws nothing.
                spriteBatch.Draw(bg, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle(0, 0, 320, 180), new Color(210, 210, 210), 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.13f);
                spriteBatch.Draw(stars1, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle(0, 0, 320, 180), Color.White * alpha[0], 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.14f);
                spriteBatch.Draw(stars2, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle(0, 0, 320, 180), Color.White * alpha[1], 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.14f);
                spriteBatch.Draw(stars3, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle(0, 0, 320, 180), Color.White * alpha[2], 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.14f);
                spriteBatch.Draw(stars4, new Vector2((int)(Game1.Camera.Center.X), (int)(Game1.Camera.Center.Y)), new Rectangle(0, 0, 320, 180), Color.White * alpha[3], 0, new Vector2(160, 90), 4, SpriteEffects.None, 210.14f);


                // offset is a running vertical cursor in pixels relative to the camera centre:
                // each heading or row adds its gap, so inserting a line pushes everything below it
                // down. Text X is centred by subtracting half the MeasureString width from the
                // column centre, and startPosition then scrolls the whole block.
                int offset = -180;
                spriteBatch.DrawString(Game1.hudFont, "a game by", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("a game by").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Quillwood Studio", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Quillwood Studio").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);

                offset += 130;
                // Two-column rows sit 200 px left and right of centre.
                spriteBatch.DrawString(Game1.hudFont, "Code & Design", startPosition + new Vector2((Game1.Camera.Center.X - 200 - Game1.hudFont.MeasureString("Code & Design").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                spriteBatch.DrawString(Game1.hudFont, "Art & Design", startPosition + new Vector2((Game1.Camera.Center.X + 200 - Game1.hudFont.MeasureString("Art & Design").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Wesley Nightingale", startPosition + new Vector2((Game1.Camera.Center.X - 200 - Game1.hudFont.MeasureString("Wesley Nightingale").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                spriteBatch.DrawString(Game1.hudFont, "Julius Mallory", startPosition + new Vector2((Game1.Camera.Center.X + 200 - Game1.hudFont.MeasureString("Julius Mallory").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);

                // Wide gaps of 360 or 300 px separate sections, then 50 px separate a heading from
                // its names; headings are yellow and names white.
                offset += 360;
                spriteBatch.DrawString(Game1.hudFont, "Music & Sound Effects", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Music & Sound Effects").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Felix \"Brassknot\" Quennell", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Felix \"Brassknot\" Quennell").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Writing", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Writing").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Ignatius Vale", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Ignatius Vale").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Additional Level Design", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Additional Level Design").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Caspian Mahoney", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Caspian Mahoney").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Technical Support", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Technical Support").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Oskar Brandl", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Oskar Brandl").X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Quality Assurance", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Quality Assurance").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;
                // By this point offset is 1860: -180 +50 +130 +50 +360 +50, then +300 +50 for each
                // of the three single-name sections, then +300 +50 for this heading. The 28 names
                // here make 14 rows of 40 px.
                for (int i = 0; i < qateam.Length; i += 2)
                {
                    spriteBatch.DrawString(Game1.hudFont, qateam[i], startPosition + new Vector2((Game1.Camera.Center.X - 200 - Game1.hudFont.MeasureString(qateam[i]).X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                    spriteBatch.DrawString(Game1.hudFont, qateam[i + 1], startPosition + new Vector2((Game1.Camera.Center.X + 200 - Game1.hudFont.MeasureString(qateam[i + 1]).X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                    offset += 40;
                }
                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Special Thanks", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("Special Thanks").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;


                // One entry per 40 px row; the 45 entries here put the backers heading at offset
                // 4830 (2770 + 1800 + 260).
                for (int i = 0; i < spnames.Length; i++) // 1 by 1 lol
                {
                    spriteBatch.DrawString(Game1.hudFont, spnames[i], startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString(spnames[i]).X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                    offset += 40;
                }

                offset += 260;
                spriteBatch.DrawString(Game1.hudFont, "our KICKSTARTER backers", startPosition + new Vector2((Game1.Camera.Center.X - Game1.hudFont.MeasureString("our KICKSTARTER backers").X / 2.0f), Game1.Camera.Center.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                offset += 50;

                // Backer columns sit 240 px either side of centre, wider than the 200 px QA
                // columns.
                for (int i = 0; i < KSBackers.Length; i += 2) // 2 by 2 lol
                {
                    spriteBatch.DrawString(Game1.hudFont, KSBackers[i], startPosition + new Vector2((Game1.Camera.Center.X - 240 - Game1.hudFont.MeasureString(KSBackers[i]).X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                    spriteBatch.DrawString(Game1.hudFont, KSBackers[i + 1], startPosition + new Vector2((Game1.Camera.Center.X + 240 - Game1.hudFont.MeasureString(KSBackers[i + 1]).X / 2.0f), Game1.Camera.Center.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 210.2f);
                    offset += 40;
                }
            }
        }

        /// <summary>
        /// Same layout as draw, but in fixed screen space around (640, 360) at layer depth 0, with
        /// star alpha passed as the colour's alpha byte. It also has an extra two-line section
        /// after technical support and a closing black overlay driven by fadeAlpha.
        /// </summary>
        public void draw2(SpriteBatch spriteBatch)
        {
            // (640, 360) is the centre of the 1280x720 area a 320x180 cell covers at scale 4.
            Vector2 cen = new Vector2(640f, 360f);
            // top whipe
            if (whipeFrame < 9)
            {
                if (whipeFrame < 5)
                    spriteBatch.Draw(whipe, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle(whipeFrame * 320, 0, 320, 180), new Color(210, 210, 210), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(whipe, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle((whipeFrame - 5) * 320, 180, 320, 180), new Color(210, 210, 210), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(bg, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle(0, 0, 320, 180), new Color(210, 210, 210), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
                // Only the alpha byte is scaled here and the colour channels stay 255, so alpha
                // 0.5 gives (255, 255, 255, 127), where draw's Color.White * 0.5 gives about (127,
                // 127, 127, 127).
                spriteBatch.Draw(stars1, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle(0, 0, 320, 180), new Color(255, 255, 255, (int)(alpha[0] * 255f)), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
                spriteBatch.Draw(stars2, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle(0, 0, 320, 180), new Color(255, 255, 255, (int)(alpha[1] * 255f)), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
                spriteBatch.Draw(stars3, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle(0, 0, 320, 180), new Color(255, 255, 255, (int)(alpha[2] * 255f)), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
                spriteBatch.Draw(stars4, new Vector2((int)(cen.X), (int)(cen.Y)), new Rectangle(0, 0, 320, 180), new Color(255, 255, 255, (int)(alpha[3] * 255f)), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);

                // Here the skip prompt is issued after the stars and before the text, while draw
                // issues it before the background.
                if (skipMenu)
                {
                    if (Input.UsingController)
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1098, 650), new Rectangle(16, 32, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);
                    else
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1098, 650), new Rectangle(128, 00, 16, 16), Color.White, 0, new Vector2(8), 4, SpriteEffects.None, 0);

                    spriteBatch.DrawString(Game1.font_6, "Skip", new Vector2(1140, 636), Color.White, 0, new Vector2(0, 0), 4, SpriteEffects.None, 0);
                }

                int offset = -180;
                spriteBatch.DrawString(Game1.hudFont, "A Game By", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("A Game By").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Quillwood Studio", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Quillwood Studio").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);

                offset += 130;
                spriteBatch.DrawString(Game1.hudFont, "Code & Design", startPosition + new Vector2((cen.X - 200 - Game1.hudFont.MeasureString("Code & Design").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.hudFont, "Art & Design", startPosition + new Vector2((cen.X + 200 - Game1.hudFont.MeasureString("Art & Design").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Wesley Nightingale", startPosition + new Vector2((cen.X - 200 - Game1.hudFont.MeasureString("Wesley Nightingale").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.hudFont, "Julius Mallory", startPosition + new Vector2((cen.X + 200 - Game1.hudFont.MeasureString("Julius Mallory").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);

                offset += 360;
                spriteBatch.DrawString(Game1.hudFont, "Music & Sound Effects", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Music & Sound Effects").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Felix \"Brassknot\" Quennell", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Felix \"Brassknot\" Quennell").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Writing", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Writing").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Ignatius Vale", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Ignatius Vale").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Additional Level Design", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Additional Level Design").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Caspian Mahoney", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Caspian Mahoney").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);

                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Technical Support", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Technical Support").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Oskar Brandl", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Oskar Brandl").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);

                offset += 300;
                // This section exists only in draw2, so every row below it sits 350 px lower than
                // in draw (a 300 gap plus 50).
                spriteBatch.DrawString(Game1.hudFont, "Mac Port", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Mac Port").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                spriteBatch.DrawString(Game1.hudFont, "Dorian Kestrel", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Dorian Kestrel").X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);


                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Quality Assurance", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Quality Assurance").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;
                // Same pairing and even-length rule as the QA loop in draw.
                for (int i = 0; i < qateam.Length; i += 2)
                {
                    spriteBatch.DrawString(Game1.hudFont, qateam[i], startPosition + new Vector2((cen.X - 200 - Game1.hudFont.MeasureString(qateam[i]).X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.hudFont, qateam[i + 1], startPosition + new Vector2((cen.X + 200 - Game1.hudFont.MeasureString(qateam[i + 1]).X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    offset += 40;
                }
                offset += 300;
                spriteBatch.DrawString(Game1.hudFont, "Special Thanks", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("Special Thanks").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;


                for (int i = 0; i < spnames.Length; i++) // 1 by 1 lol
                {
                    spriteBatch.DrawString(Game1.hudFont, spnames[i], startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString(spnames[i]).X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    offset += 40;
                }

                offset += 260;
                spriteBatch.DrawString(Game1.hudFont, "our KICKSTARTER backers", startPosition + new Vector2((cen.X - Game1.hudFont.MeasureString("our KICKSTARTER backers").X / 2.0f), cen.Y + offset), Color.Yellow, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                offset += 50;

                // Same even-length requirement as in draw.
                for (int i = 0; i < KSBackers.Length; i += 2) // 2 by 2 lol
                {
                    spriteBatch.DrawString(Game1.hudFont, KSBackers[i], startPosition + new Vector2((cen.X - 240 - Game1.hudFont.MeasureString(KSBackers[i]).X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Game1.hudFont, KSBackers[i + 1], startPosition + new Vector2((cen.X + 240 - Game1.hudFont.MeasureString(KSBackers[i + 1]).X / 2.0f), cen.Y + offset), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0);
                    offset += 40;
                }
            }

            // Drawn on every call, also during the wipe; with fadeAlpha at 0 it is fully
            // transparent, and it darkens as update raises the value toward and past 254.
            spriteBatch.Draw(Game1.square, new Vector2((cen.X), (cen.Y)), new Rectangle(0, 0, 320, 180), new Color(0, 0, 0, fadeAlpha), 0, new Vector2(160, 90), 4, SpriteEffects.None, 0);
        }
    }
}
