/*
 * Draws the heads-up display and the full-screen overlays above the game world, and runs the
 * timers that make HUD parts blink, slide and fade. Other code raises an effect by writing a
 * public field, such as HealthFlash, a FlashHudTimer or tempClickScreen. Update, called once per
 * frame, then decays or advances that field and ages the ticker messages. Draw reads those fields
 * along with static state on Game1 (player stats, timers, fonts and textures) and builds the whole
 * overlay inside one SpriteBatch Begin/End pair. The batch uses immediate sorting, so the order of
 * sections in Draw is the stacking order: bars first, then ticker, keypad, boss and mech bars, end
 * and game-over screens, prompts, and the record player last.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Holds one copy of all HUD state as public fields. Draw reads a few of these through
    /// Game1.gui instead of this (keypad text length, the fade branch of the closing screen), so
    /// its output matches its own fields only for the instance stored in Game1.gui.
    /// </summary>
    public class GUI
    {
        /// <summary>
        /// When true, Draw adds a boss panel at y 656 showing the Health of boss against
        /// bossMaxHealth, with bossName at its left setting the panel width.
        /// </summary>
        public bool showBossHealthBar = false;
        public string bossName = "";
        /// <summary>
        /// Divisor for the boss bar fraction. It must be positive while the bar is shown, because
        /// Draw divides by it, and by half of it for the two-phase boss type.
        /// </summary>
        public float bossMaxHealth = 0.0f;
        /// <summary>
        /// Starts as a plain Enemy, so the type tests in Draw have an object to check before a boss
        /// is assigned. Draw chooses the bar layout from the runtime type of this object.
        /// </summary>
        public Enemy boss = new Enemy();

        /// <summary>
        /// Remaining slide distance in pixels for the older ticker messages. AddTickerMessage sets
        /// it to 44. While it is positive, each Update moves every message but the newest down 5 px
        /// and then lowers it by 5, so it goes 44, 39 … 4 and ends at -1 after nine frames and 45
        /// px of movement.
        /// </summary>
        public int yMover = 0;

        /// <summary>
        /// Active messages, oldest first. The last entry is the newest and stays in place during a
        /// slide. Update removes an entry once its timer falls below 1.
        /// </summary>
        public List<TickerMessage> tickerMessage = new List<TickerMessage>();
        /// <summary>
        /// HealthFlash, AmmoFlash, GrenadeFlash and lifeFlash are blink counters that Update lowers
        /// by half the frame's milliseconds, so a value of 1000 lasts about two seconds. Draw
        /// splits each of the first three into 100-unit bands and alternates between the normal and
        /// white graphic from one band to the next.
        /// </summary>
        public float HealthFlash;
        public float AmmoFlash;
        public int GrenadeFlash;
        public float lifeFlash;
        /// <summary>
        /// While true, Update freezes the ticker and all flash timers and advances only
        /// keypadTimer, and Draw overlays the keypad.
        /// </summary>
        public bool showingKeypad = false;
        /// <summary>
        /// Highlighted key, numbered 1 to 12 across a three-column grid from left to right and top
        /// to bottom: 1 to 9 are the digit keys, 10 is DEL, 11 is 0 and 12 is OK. Any other value
        /// draws no highlight.
        /// </summary>
        public int keypadInt = 0;
        /// <summary>
        /// Cycles from 0 to 1000 ms while the keypad is open. Draw shows the text cursor only above
        /// 350, so the cursor is visible for about the last 65% of each cycle.
        /// </summary>
        public float keypadTimer = 0.0f;
        /// <summary>
        /// Entry text shown above the keys. A trailing underscore cursor blinks after it until it
        /// reaches 8 characters.
        /// </summary>
        public string lastEnteredNumber = "";

        /// <summary>
        /// Counts only while health is below 30% of max and wraps every second. Above 300, Draw
        /// paints every filled health sliver white, giving roughly 300 ms of normal color and 700
        /// ms of white in each second.
        /// </summary>
        public int WhiteHealthTimer = 0;

        /// <summary>
        /// Closing-screen counter, where 0 means off. Once nonzero, Update adds 2 per frame below
        /// 255 and 1 per frame after that, looping from 311 back to 260. Draw fades the screen to
        /// black while the counter is 1 to 254 and shows the menu above 254.
        /// </summary>
        public int tempClickScreen = 0;
        /// <summary>
        /// Highlighted row on the closing menu: 0, 1 or 2 for the rows at y 300, 350 and 400. Any
        /// other value highlights none.
        /// </summary>
        public int tempEndChoice = 0;

        /// <summary>
        /// Millisecond countdowns that tint the lives box and the bar frames. Draw tests the open
        /// windows (0,200), (300,500), (600,800) and (900,1100), so a start of 1100 gives four 200
        /// ms flashes separated by 100 ms gaps. When several timers are in a window at once, the
        /// one tested later wins: gray over blue over green over yellow over white.
        /// </summary>
        public int FlashHudTimer_White = 0;
        public int FlashHudTimer_Yellow = 0;
        public int FlashHudTimer_Green = 0;
        public int FlashHudTimer_Blue = 0;
        public int FlashHudTimer_Gray = 0;

        /// <summary>
        /// Opens the scrolling name-list panel. startInt is the index of the top row. The panel
        /// shows 16 rows from a 505-entry array, so startInt must stay within 0 to 489 or Draw
        /// reads past the end of the array.
        /// </summary>
        public bool ShowKSComputer = false;
        public int startInt = 0;

        /// <summary>
        /// Names listed by the ShowKSComputer panel, 505 entries indexed from startInt.
        /// </summary>
        private string[] KSBackers = {
            "Backer 1", "Backer 2", "Backer 3", "Backer 4", "Backer 5", "Backer 6", "Backer 7", "Backer 8", "Backer 9", "Backer 10",
            "Backer 11", "Backer 12", "Backer 13", "Backer 14", "Backer 15", "Backer 16", "Backer 17", "Backer 18", "Backer 19", "Backer 20",
            "Backer 21", "Backer 22", "Backer 23", "Backer 24", "Backer 25", "Backer 26", "Backer 27", "Backer 28", "Backer 29", "Backer 30",
            "Backer 31", "Backer 32", "Backer 33", "Backer 34", "Backer 35", "Backer 36", "Backer 37", "Backer 38", "Backer 39", "Backer 40",
            "Backer 41", "Backer 42", "Backer 43", "Backer 44", "Backer 45", "Backer 46", "Backer 47", "Backer 48", "Backer 49", "Backer 50",
            "Backer 51", "Backer 52", "Backer 53", "Backer 54", "Backer 55", "Backer 56", "Backer 57", "Backer 58", "Backer 59", "Backer 60",
            "Backer 61", "Backer 62", "Backer 63", "Backer 64", "Backer 65", "Backer 66", "Backer 67", "Backer 68", "Backer 69", "Backer 70",
            "Backer 71", "Backer 72", "Backer 73", "Backer 74", "Backer 75", "Backer 76", "Backer 77", "Backer 78", "Backer 79", "Backer 80",
            "Backer 81", "Backer 82", "Backer 83", "Backer 84", "Backer 85", "Backer 86", "Backer 87", "Backer 88", "Backer 89", "Backer 90",
            "Backer 91", "Backer 92", "Backer 93", "Backer 94", "Backer 95", "Backer 96", "Backer 97", "Backer 98", "Backer 99", "Backer 100",
            "Backer 101", "Backer 102", "Backer 103", "Backer 104", "Backer 105", "Backer 106", "Backer 107", "Backer 108", "Backer 109", "Backer 110",
            "Backer 111", "Backer 112", "Backer 113", "Backer 114", "Backer 115", "Backer 116", "Backer 117", "Backer 118", "Backer 119", "Backer 120",
            "Backer 121", "Backer 122", "Backer 123", "Backer 124", "Backer 125", "Backer 126", "Backer 127", "Backer 128", "Backer 129", "Backer 130",
            "Backer 131", "Backer 132", "Backer 133", "Backer 134", "Backer 135", "Backer 136", "Backer 137", "Backer 138", "Backer 139", "Backer 140",
            "Backer 141", "Backer 142", "Backer 143", "Backer 144", "Backer 145", "Backer 146", "Backer 147", "Backer 148", "Backer 149", "Backer 150",
            "Backer 151", "Backer 152", "Backer 153", "Backer 154", "Backer 155", "Backer 156", "Backer 157", "Backer 158", "Backer 159", "Backer 160",
            "Backer 161", "Backer 162", "Backer 163", "Backer 164", "Backer 165", "Backer 166", "Backer 167", "Backer 168", "Backer 169", "Backer 170",
            "Backer 171", "Backer 172", "Backer 173", "Backer 174", "Backer 175", "Backer 176", "Backer 177", "Backer 178", "Backer 179", "Backer 180",
            "Backer 181", "Backer 182", "Backer 183", "Backer 184", "Backer 185", "Backer 186", "Backer 187", "Backer 188", "Backer 189", "Backer 190",
            "Backer 191", "Backer 192", "Backer 193", "Backer 194", "Backer 195", "Backer 196", "Backer 197", "Backer 198", "Backer 199", "Backer 200",
            "Backer 201", "Backer 202", "Backer 203", "Backer 204", "Backer 205", "Backer 206", "Backer 207", "Backer 208", "Backer 209", "Backer 210",
            "Backer 211", "Backer 212", "Backer 213", "Backer 214", "Backer 215", "Backer 216", "Backer 217", "Backer 218", "Backer 219", "Backer 220",
            "Backer 221", "Backer 222", "Backer 223", "Backer 224", "Backer 225", "Backer 226", "Backer 227", "Backer 228", "Backer 229", "Backer 230",
            "Backer 231", "Backer 232", "Backer 233", "Backer 234", "Backer 235", "Backer 236", "Backer 237", "Backer 238", "Backer 239", "Backer 240",
            "Backer 241", "Backer 242", "Backer 243", "Backer 244", "Backer 245", "Backer 246", "Backer 247", "Backer 248", "Backer 249", "Backer 250",
            "Backer 251", "Backer 252", "Backer 253", "Backer 254", "Backer 255", "Backer 256", "Backer 257", "Backer 258", "Backer 259", "Backer 260",
            "Backer 261", "Backer 262", "Backer 263", "Backer 264", "Backer 265", "Backer 266", "Backer 267", "Backer 268", "Backer 269", "Backer 270",
            "Backer 271", "Backer 272", "Backer 273", "Backer 274", "Backer 275", "Backer 276", "Backer 277", "Backer 278", "Backer 279", "Backer 280",
            "Backer 281", "Backer 282", "Backer 283", "Backer 284", "Backer 285", "Backer 286", "Backer 287", "Backer 288", "Backer 289", "Backer 290",
            "Backer 291", "Backer 292", "Backer 293", "Backer 294", "Backer 295", "Backer 296", "Backer 297", "Backer 298", "Backer 299", "Backer 300",
            "Backer 301", "Backer 302", "Backer 303", "Backer 304", "Backer 305", "Backer 306", "Backer 307", "Backer 308", "Backer 309", "Backer 310",
            "Backer 311", "Backer 312", "Backer 313", "Backer 314", "Backer 315", "Backer 316", "Backer 317", "Backer 318", "Backer 319", "Backer 320",
            "Backer 321", "Backer 322", "Backer 323", "Backer 324", "Backer 325", "Backer 326", "Backer 327", "Backer 328", "Backer 329", "Backer 330",
            "Backer 331", "Backer 332", "Backer 333", "Backer 334", "Backer 335", "Backer 336", "Backer 337", "Backer 338", "Backer 339", "Backer 340",
            "Backer 341", "Backer 342", "Backer 343", "Backer 344", "Backer 345", "Backer 346", "Backer 347", "Backer 348", "Backer 349", "Backer 350",
            "Backer 351", "Backer 352", "Backer 353", "Backer 354", "Backer 355", "Backer 356", "Backer 357", "Backer 358", "Backer 359", "Backer 360",
            "Backer 361", "Backer 362", "Backer 363", "Backer 364", "Backer 365", "Backer 366", "Backer 367", "Backer 368", "Backer 369", "Backer 370",
            "Backer 371", "Backer 372", "Backer 373", "Backer 374", "Backer 375", "Backer 375", "Backer 377", "Backer 378", "Backer 379", "Backer 380",
            "Backer 381", "Backer 382", "Backer 383", "Backer 384", "Backer 385", "Backer 386", "Backer 387", "Backer 388", "Backer 389", "Backer 390",
            "Backer 391", "Backer 392", "Backer 393", "Backer 394", "Backer 395", "Backer 396", "Backer 397", "Backer 398", "Backer 399", "Backer 400",
            "Backer 401", "Backer 402", "Backer 403", "Backer 404", "Backer 405", "Backer 406", "Backer 407", "Backer 408", "Backer 409", "Backer 410",
            "Backer 411", "Backer 412", "Backer 413", "Backer 414", "Backer 415", "Backer 416", "Backer 417", "Backer 418", "Backer 419", "Backer 420",
            "Backer 421", "Backer 422", "Backer 423", "Backer 424", "Backer 425", "Backer 426", "Backer 427", "Backer 428", "Backer 429", "Backer 430",
            "Backer 431", "Backer 432", "Backer 433", "Backer 434", "Backer 435", "Backer 436", "Backer 437", "Backer 438", "Backer 439", "Backer 440",
            "Backer 441", "Backer 442", "Backer 443", "Backer 444", "Backer 445", "Backer 446", "Backer 447", "Backer 448", "Backer 449", "Backer 450",
            "Backer 451", "Backer 452", "Backer 453", "Backer 454", "Backer 455", "Backer 456", "Backer 457", "Backer 458", "Backer 459", "Backer 460",
            "Backer 461", "Backer 462", "Backer 463", "Backer 464", "Backer 465", "Backer 466", "Backer 467", "Backer 468", "Backer 469", "Backer 470",
            "Backer 471", "Backer 472", "Backer 473", "Backer 474", "Backer 475", "Backer 476", "Backer 477", "Backer 478", "Backer 479", "Backer 480",
            "Backer 481", "Backer 482", "Backer 483", "Backer 484", "Backer 485", "Backer 486", "Backer 487", "Backer 488", "Backer 489", "Backer 490",
            "Backer 491", "Backer 492", "Backer 493", "Backer 494", "Backer 495", "Backer 496", "Backer 497", "Backer 498", "Backer 499", "Backer 500",
            "Backer 501", "Backer 502", "Backer 503", "Backer 504", "Backer 505" };

        /// <summary>
        /// Appends a message as the newest ticker entry and starts a fresh 44 px slide of the older
        /// ones. It plays a sound cue at the camera center on every call, and stores a null line as
        /// an empty string.
        /// </summary>
        public void AddTickerMessage(string line, Color colour)
        {
            Game1.playSoundCue("blank051", Game1.Camera.Center);

            // If a slide is still running, the older messages (all but the current newest, which
            // has not been moving) jump by the remaining distance so that slide completes at once.
            // For example, after three frames yMover is 29, so those messages have moved 15 px and
            // now jump 29 more.
            if (yMover > 0)
            {
                for (int i = 0; i < tickerMessage.Count - 1; i++)
                {
                    tickerMessage[i].position.Y += yMover;
                }
            }

            tickerMessage.Add(new TickerMessage(line ?? "", colour));
            // Restarts the slide. The new message is now the last entry, so Update holds it still
            // while the rest move down.
            yMover = 44;


        }

        /// <summary>
        /// Advances all HUD timers by one frame. The ticker slide and the closing-screen counter
        /// step once per call rather than per millisecond, so their speed follows the update rate.
        /// The flash and blink timers use elapsed milliseconds.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (!showingKeypad)
            {
                // Updates, nudges and culls the messages in a single pass. Removal happens inside
                // the same loop that reads Count, so Count is re-read on every iteration.
                for (int i = 0; i < tickerMessage.Count; i++)
                {
                    tickerMessage[i].Update(gameTime);
                    // Only older messages slide. The newest keeps the position its constructor
                    // gave it.
                    if (yMover > 0 && i != tickerMessage.Count - 1)
                        tickerMessage[i].position.Y += 5;
                    // A message leaves the list once its own timer, advanced by
                    // TickerMessage.Update, drops below 1.
                    if (tickerMessage[i].timer < 1)
                    {
                        tickerMessage.RemoveAt(i);

                    }
                }

                if (yMover > 0)
                    yMover -= 5;

                // Flash counters drop by half the elapsed milliseconds, using integer division, so
                // a 16 ms frame takes off 8. ElapsedGameTime.Milliseconds is the milliseconds
                // component of the TimeSpan, which equals the total for frames shorter than a
                // second. Each counter stops at its first value at or below zero, which may be
                // negative.
                if (HealthFlash > 0)
                    HealthFlash -= gameTime.ElapsedGameTime.Milliseconds / 2;

                if (AmmoFlash > 0)
                    AmmoFlash -= gameTime.ElapsedGameTime.Milliseconds / 2;

                if (GrenadeFlash > 0)
                    GrenadeFlash -= gameTime.ElapsedGameTime.Milliseconds / 2;

                if (lifeFlash > 0)
                    lifeFlash -= gameTime.ElapsedGameTime.Milliseconds / 2;

                // HUD tint timers drop at the full millisecond rate, so the window values tested
                // in Draw are real milliseconds.
                if (FlashHudTimer_White > 0)
                    FlashHudTimer_White -= gameTime.ElapsedGameTime.Milliseconds;
                if (FlashHudTimer_Yellow > 0)
                    FlashHudTimer_Yellow -= gameTime.ElapsedGameTime.Milliseconds;
                if (FlashHudTimer_Green > 0)
                    FlashHudTimer_Green -= gameTime.ElapsedGameTime.Milliseconds;
                if (FlashHudTimer_Blue > 0)
                    FlashHudTimer_Blue -= gameTime.ElapsedGameTime.Milliseconds;
                if (FlashHudTimer_Gray > 0)
                    FlashHudTimer_Gray -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                // With the keypad open, only the cursor blink advances. Tickers and flashes resume
                // where they were once it closes.
                keypadTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (keypadTimer > 1000)
                    keypadTimer = 0;
            }

            // The low-health blink runs whether or not the keypad is open, and resets to 0 as soon
            // as health is back at 30% or above.
            if (Game1.player.Health < Game1.player.MaxHealth * 0.3f)
            {
                WhiteHealthTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (WhiteHealthTimer > 1000)
                    WhiteHealthTimer = 0;
            }
            else
            {
                WhiteHealthTimer = 0;
            }

            // Worked trace from a start of 1: the counter takes odd values up to 255, then 256,
            // 257 and so on. When 310 is stepped to 311, it is set back to 260. Each loop
            // therefore holds 51 values: 35 below 295, where the menu highlight shows, and 16 from
            // 295 to 310, where it does not.
            if (tempClickScreen > 0)
            {
                tempClickScreen++;
                if (tempClickScreen < 255)
                {
                    tempClickScreen++;
                }
                if (tempClickScreen > 310)
                {
                    tempClickScreen = 260;
                    
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Immediate sorting draws each call as it is made, so later sections cover earlier
            // ones and the layerDepth arguments do not reorder anything. NonPremultiplied blending
            // applies alpha values such as Color(0,0,0,200) as given. PointClamp keeps the
            // scaled-up pixel art sharp. The SpriteBatch must not already be between Begin and End
            // when Draw is called.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
            if (Game1.makeBelieveTimer > 0)
            {
                // Splits the millisecond timer into two-digit fields. For example, 125430 ms gives
                // minutes 2, seconds 5 and hundredths 43, so this shows 02:05:43. Minutes above 99
                // spill into a two-digit tens value.
                int minutes = (int)Game1.makeBelieveTimer / 1000 / 60;
                int minutesTens = minutes / 10;
                int minutesOnes = minutes - (minutesTens * 10);

                int seconds = (int)Game1.makeBelieveTimer % 60000 / 1000;
                int secondsTens = seconds / 10;
                int secondsOnes = seconds - (secondsTens * 10);

                int hundredths = (int)Game1.makeBelieveTimer % 1000 / 10;
                int hundredthsTens = hundredths / 10;
                int hundredthsOnes = hundredths - (hundredthsTens * 10);

                // The border texture holds two 76×20 frames, at x 0 and x 76, drawn at 4× scale.
                // Above 10 s the frame changes every half second: hundredths over 50 pick frame 0.
                // At 10 s or less it changes every quarter second: hundredths of 10 or 60 pick
                // frame 76, and 30 or 90 pick frame 0. The exact values 0, 25, 50 and 75 fall
                // through to frame 0.
                if (Game1.makeBelieveTimer > 10000)
                {
                    if (hundredths > 50)
                        spriteBatch.Draw(Game1.Texturer.timerBorder, new Vector2(956, 20), new Rectangle(0, 0, 76, 20), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(Game1.Texturer.timerBorder, new Vector2(956, 20), new Rectangle(76, 0, 76, 20), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                }
                else
                {
                    if ((hundredths > 50 && hundredths < 75) || (hundredths > 0 && hundredths < 25))
                        spriteBatch.Draw(Game1.Texturer.timerBorder, new Vector2(956, 20), new Rectangle(76, 0, 76, 20), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(Game1.Texturer.timerBorder, new Vector2(956, 20), new Rectangle(0, 0, 76, 20), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                }

                // Each digit is drawn separately at a fixed x, 38 px apart, with the colons
                // between the pairs. The layout of the readout therefore does not depend on the
                // width of a whole formatted string.
                spriteBatch.DrawString(Game1.hudFont, minutesTens.ToString(), new Vector2(980, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.hudFont, minutesOnes.ToString(), new Vector2(1018, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.hudFont, ":", new Vector2(1056, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.hudFont, secondsTens.ToString(), new Vector2(1070, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.hudFont, secondsOnes.ToString(), new Vector2(1108, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.hudFont, ":", new Vector2(1146, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.hudFont, hundredthsTens.ToString(), new Vector2(1160, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.hudFont, hundredthsOnes.ToString(), new Vector2(1198, 32), Color.White, 0, Vector2.Zero, 2, SpriteEffects.None, 0f);
            }

            // hudOne anchors the top-left HUD, and every lives, energy and bar position below is
            // offset from it. hudColor stays black unless a flash window is active.
            Vector2 hudOne = new Vector2(0, 0);
            Color hudColor = new Color(0, 0, 0);

            if ((FlashHudTimer_White > 0 && FlashHudTimer_White < 200) || (FlashHudTimer_White > 300 && FlashHudTimer_White < 500) || (FlashHudTimer_White > 600 && FlashHudTimer_White < 800) || (FlashHudTimer_White > 900 && FlashHudTimer_White < 1100))
            {
                hudColor = new Color(255, 255, 255);
            }
            if ((FlashHudTimer_Yellow > 0 && FlashHudTimer_Yellow < 200) || (FlashHudTimer_Yellow > 300 && FlashHudTimer_Yellow < 500) || (FlashHudTimer_Yellow > 600 && FlashHudTimer_Yellow < 800) || (FlashHudTimer_Yellow > 900 && FlashHudTimer_Yellow < 1100))
            {
                hudColor = new Color(250, 241, 0);//yellow
            }
            if ((FlashHudTimer_Green > 0 && FlashHudTimer_Green < 200) || (FlashHudTimer_Green > 300 && FlashHudTimer_Green < 500) || (FlashHudTimer_Green > 600 && FlashHudTimer_Green < 800) || (FlashHudTimer_Green > 900 && FlashHudTimer_Green < 1100))
            {
                hudColor = new Color(60, 255, 60);//green
            }
            if ((FlashHudTimer_Blue > 0 && FlashHudTimer_Blue < 200) || (FlashHudTimer_Blue > 300 && FlashHudTimer_Blue < 500) || (FlashHudTimer_Blue > 600 && FlashHudTimer_Blue < 800) || (FlashHudTimer_Blue > 900 && FlashHudTimer_Blue < 1100))
            {
                hudColor = new Color(60, 188, 252);//blue
            }
            if ((FlashHudTimer_Gray > 0 && FlashHudTimer_Gray < 200) || (FlashHudTimer_Gray > 300 && FlashHudTimer_Gray < 500) || (FlashHudTimer_Gray > 600 && FlashHudTimer_Gray < 800) || (FlashHudTimer_Gray > 900 && FlashHudTimer_Gray < 1100))
            {
                hudColor = new Color(190, 190, 190);
            }
            // The low-health pulse is tested last, so its red overrides every other tint. Its open
            // windows 20–30, 50–60 and 80–90 on the player's timer give three short red pulses.
            if ((Game1.player.LowHealthPulseTimer > 20 && Game1.player.LowHealthPulseTimer < 30) || (Game1.player.LowHealthPulseTimer > 50 && Game1.player.LowHealthPulseTimer < 60) || (Game1.player.LowHealthPulseTimer > 80 && Game1.player.LowHealthPulseTimer < 90))
            {
                hudColor = new Color(255, 0, 0);
            }

            // Lives box: a 60×72 area of the square texture tinted with hudColor. The lives and
            // energy numbers are drawn over it.
            spriteBatch.Draw(Game1.square, hudOne, new Rectangle(0, 0, 60, 72), hudColor, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);

            // Digits are drawn one at a time and centered. Subtracting twice the unscaled width,
            // which is half the 4× drawn width, centers each digit on x 21 and 43 (or 22 and 42).
            // Under 10 a leading "0" is added, so 7 shows as 0 and 7. Above 99, the whole number
            // is drawn as one string starting at x 6.
            if (Game1.player.Lives > 99)
                spriteBatch.DrawString(Game1.font_6, Game1.player.Lives.ToString(), hudOne + new Vector2(6, 8), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
            else if (Game1.player.Lives < 10)
            {
                spriteBatch.DrawString(Game1.font_6, "0", hudOne + new Vector2(21 - Game1.font_6.MeasureString("0").X * 2, 8), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font_6, Game1.player.Lives.ToString(), hudOne + new Vector2(43 - Game1.font_6.MeasureString(Game1.player.Lives.ToString()).X * 2, 8), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.DrawString(Game1.font_6, Game1.player.Lives.ToString().Substring(0, 1), hudOne + new Vector2(22 - Game1.font_6.MeasureString(Game1.player.Lives.ToString().Substring(0, 1)).X * 2, 8), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font_6, Game1.player.Lives.ToString().Substring(1, 1), hudOne + new Vector2(42 - Game1.font_6.MeasureString(Game1.player.Lives.ToString().Substring(1, 1)).X * 2, 8), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
            }

            // Energy uses the same two-cell layout, in yellow, 28 px lower. Values of 10 or more
            // are drawn as their first two characters only.
            if (Game1.player.Energy < 10)
            {
                spriteBatch.DrawString(Game1.font_6, "0", hudOne + new Vector2(22 - Game1.font_6.MeasureString("0").X * 2, 36), Color.Yellow, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font_6, Game1.player.Energy.ToString(), hudOne + new Vector2(42 - Game1.font_6.MeasureString(Game1.player.Energy.ToString()).X * 2, 36), Color.Yellow, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.DrawString(Game1.font_6, Game1.player.Energy.ToString().Substring(0, 1), hudOne + new Vector2(22 - Game1.font_6.MeasureString(Game1.player.Energy.ToString().Substring(0, 1)).X * 2, 36), Color.Yellow, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.font_6, Game1.player.Energy.ToString().Substring(1, 1), hudOne + new Vector2(42 - Game1.font_6.MeasureString(Game1.player.Energy.ToString().Substring(1, 1)).X * 2, 36), Color.Yellow, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
            }

            Vector2 vector = hudOne;

            int healthColorColumn = 0;
            // healthColorColumn picks the sliver texture column: 0 at or above 66% health, 1 below
            // 66%, 2 below 33%. The 33% check runs second so it wins. Column 4 of slivers is the
            // empty-slot graphic.
            if (Game1.player.Health < Game1.player.MaxHealth * 0.66f)
            {
                healthColorColumn = 1;
            }
            if (Game1.player.Health < Game1.player.MaxHealth * 0.33f)
            {
                healthColorColumn = 2;
            }
            
            // Bars start just right of the lives box, at (60,4). The offsets below put the health
            // slivers at screen y 8–24, the ammo slivers at y 28–44 and the grenade cells at y
            // 48–64.
            vector += new Vector2(60, 4);

            // Health frame: one texel stretched to (MaxHealth*2+1)*4 by 32 px and tinted with
            // hudColor. Each health point takes 8 px, a 4 px sliver plus a 4 px gap, so MaxHealth
            // 10 gives an 84 px frame.
            spriteBatch.Draw(Game1.square, vector + new Vector2(0, -4), new Rectangle(0, 0, 1, 8), hudColor, 0f, Vector2.Zero, new Vector2((Game1.player.MaxHealth * 2 + 1) * 4, 4), SpriteEffects.None, 0f);
            
            // The ammo frame is drawn only once the player owns a gun. The grenade frame is
            // MaxBombs*16+4 px wide, one 16 px cell per bomb.
            if (Game1.player.GunsHas.Count > 0)
            {
                spriteBatch.Draw(Game1.square, vector + new Vector2(0, 16), new Rectangle(0, 0, 1, 8), hudColor, 0f, Vector2.Zero, new Vector2((Game1.player.MaxAmmo * 2 + 1) * 4, 4), SpriteEffects.None, 0f);
            }
            if (Game1.player.hasGrenades)
            {
                spriteBatch.Draw(Game1.square, vector + new Vector2(0, 36), new Rectangle(0, 0, Game1.player.MaxBombs * 16 + 4, 32), hudColor, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
            }
            

            // Draws one sliver per point of MaxHealth at x i*8. Points beyond current Health, and
            // every point when Health is 0, use the empty column 4. Filled points use
            // healthColorColumn unless a flash is on.
            for (int i = 0; i < Game1.player.MaxHealth; i++)
            {
                if (i + 1 > Game1.player.Health || Game1.player.Health == 0)
                {
                    spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(i * 8, 4), new Rectangle(4, 0, 1, 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                }
                else if (Game1.player.Health > 0)
                {
                    // HealthFlash blinks in 100-unit bands: 250 is band 2, which is even, and
                    // draws white, while 150 is band 1 and draws the normal color. Update lowers
                    // the counter by half the elapsed ms, so each band lasts about 200 ms. The
                    // low-health white phase, WhiteHealthTimer above 300, uses the same white
                    // branch.
                    if ((HealthFlash > 0 && ((int)(HealthFlash / 100)) % 2 == 0) || WhiteHealthTimer > 300)
                        spriteBatch.Draw(Game1.whiteSquare, vector + new Vector2(i * 8, 4), new Rectangle(0, 0, 1, 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(i * 8, 4), new Rectangle(healthColorColumn, 0, 1, 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                }
            }
            // Shared x for the partial-unit strip drawn in the automatic-weapon cases below.
            int sliverX;

            if (Game1.player.GunsHas.Count > 0)
            {
                // Empty ammo track: the empty-column texel stretched to (MaxAmmo*2-1)*4 px. Each
                // ammo unit spans 8 px, and the filled part drawn next covers (Ammo*2-1)*4 px, so
                // Ammo 5 fills 36 px.
                spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(0, 24), new Rectangle(4, 0, 1, 4), Color.White, 0, Vector2.Zero, new Vector2((Game1.player.MaxAmmo * 2 - 1) * 4, 4), SpriteEffects.None, 0f);
                

                if (Game1.player.mainWeapon != null)
                {
                    // On odd 100-unit bands, the infinite-ammo timer turns the filled part white.
                    // This test comes first, so it takes priority over the AmmoFlash blink.
                    if ((Game1.player.InfAmmoTimer / 100) % 2 != 0)
                    {
                        //hud flashes white
                        spriteBatch.Draw(Game1.whiteSquare, vector + new Vector2(0, 24), new Rectangle(0, 0, 1, 4), Color.White, 0.0f, Vector2.Zero, new Vector2((Game1.player.Ammo * 2 - 1) * 4, 4), SpriteEffects.None, 0f);

                    }
                    else if (((int)AmmoFlash / 100) % 2 == 0)
                    {
                        // This branch runs on even AmmoFlash bands, including when AmmoFlash is 0,
                        // which is the idle state. Column 3 is used while at least one full shot
                        // remains. Column 2 is used when some ammo is left but less than one
                        // shot's cost. At 0 ammo nothing is drawn, and only the empty track shows.
                        if (Game1.player.Ammo >= Game1.player.mainWeapon.AmmoConsumed)//enough ammo for a shot
                        {
                            spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(0, 24), new Rectangle(3, 0, 1, 4), Color.White, 0.0f, Vector2.Zero, new Vector2((Game1.player.Ammo * 2 - 1) * 4, 4), SpriteEffects.None, 0f);
                        }
                        else if (Game1.player.Ammo > 0)
                        {
                            //low ammo. flash hud orange
                            spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(0, 24), new Rectangle(2, 0, 1, 4), Color.White, 0.0f, Vector2.Zero, new Vector2((Game1.player.Ammo * 2 - 1) * 4, 4), SpriteEffects.None, 0f);
                        }
                    }
                    else
                    {
                        //flash hud white
                        spriteBatch.Draw(Game1.whiteSquare, vector + new Vector2(0, 24), new Rectangle(0, 0, 1, 4), Color.White, 0.0f, Vector2.Zero, new Vector2((Game1.player.Ammo * 2 - 1) * 4, 4), SpriteEffects.None, 0f);
                    }
                    // Tick marks are spaced by the weapon's ammo cost per shot. clipMin is raised
                    // to at least 1 so that the loop step clipMin*2 is never 0, which would never
                    // end the loop.
                    int clipMin = Game1.player.mainWeapon.AmmoConsumed;
                    if (clipMin < 1)
                        clipMin = 1;

                    // i counts half-units, and each tick at x = i*4-4 falls in the 4 px gap after
                    // a unit. Example: AmmoConsumed 3 and MaxAmmo 10 give i = 0, 6, 12, 18 and
                    // ticks at x -4, 20, 44 and 68, one after every third unit, so each segment
                    // between ticks is one shot.
                    for (int i = 0; i <= Game1.player.MaxAmmo * 2; i += clipMin * 2)
                    {
                        spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2((i * 4) - 4, 24), new Rectangle(3, 0, 1, 4), hudColor, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                    }
                    // For this weapon type, secondammo marks a partly spent last unit. A strip in
                    // the empty color is laid over the bottom of the unit at x (Ammo-1)*8. A value
                    // of 3 covers the bottom quarter (one texel from y 36), 2 covers the bottom
                    // half (from y 32) and 1 covers the bottom three quarters (from y 28). Any
                    // other value leaves the unit full.
                    if (Game1.player.mainWeapon is Gun_Automatic)
                    {
                        if (((Gun_Automatic)Game1.player.mainWeapon).secondammo == 3)
                        {
                            sliverX = Game1.player.Ammo * 2 * 4 - 8;
                            spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(sliverX, 36), new Rectangle(4, 0, 1, 1), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                        }
                        else if (((Gun_Automatic)Game1.player.mainWeapon).secondammo == 2)
                        {
                            sliverX = Game1.player.Ammo * 2 * 4 - 8;
                            spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(sliverX, 32), new Rectangle(4, 0, 1, 2), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                        }
                        else if (((Gun_Automatic)Game1.player.mainWeapon).secondammo == 1)
                        {
                            sliverX = Game1.player.Ammo * 2 * 4 - 8;
                            spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(sliverX, 28), new Rectangle(4, 0, 1, 3), Color.White, 0.0f, Vector2.Zero, 4, SpriteEffects.None, 0f);
                        }
                    }
                }
            }
            
            if (Game1.player.hasGrenades)
            {
                // Bomb slots sit 16 px apart. Each gets a gray empty cell 12 px wide, and slots
                // below Bombs also get the 3-texel filled graphic. On odd 100-unit bands,
                // GrenadeFlash whitens every slot, full or empty.
                for (int i = 0; i < Game1.player.MaxBombs; i++)
                {
                    spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(i * 16, 44), new Rectangle(4, 0, 1, 4), new Color(200, 200, 200), 0, Vector2.Zero, new Vector2(3 * 4, 4), SpriteEffects.None, 0f);
                    if (i < Game1.player.Bombs)
                        spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(i * 16, 44), new Rectangle(5, 0, 3, 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                    if (GrenadeFlash / 100 % 2 != 0)
                        spriteBatch.Draw(Game1.whiteSquare, vector + new Vector2(i * 16, 44), new Rectangle(0, 0, 3, 4), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0f);
                }
                // Recharge progress: the first empty slot, at x Bombs*16, shows BombRechargeStep
                // texels of the filled graphic in gray at 4 px each. A value of 3 fills the 12 px
                // cell.
                if (Game1.player.Bombs < Game1.player.MaxBombs)
                {
                    spriteBatch.Draw(Game1.Texturer.slivers, vector + new Vector2(Game1.player.Bombs * 16, 44), new Rectangle(5, 0, Game1.BombRechargeStep, 4), new Color(200, 200, 200), 0, Vector2.Zero, new Vector2(1 * 4, 4), SpriteEffects.None, 0f);
                }
            }

            // Ticker messages are drawn after the bars, so they appear on top of them, each at the
            // position set by the slide logic.
            for (int i = 0; i < tickerMessage.Count; i++)
            {
                tickerMessage[i].Draw(spriteBatch);
            }


            // The keypad is centered on (640,360). The backdrop and keypad origins are roughly
            // half their sizes, so they center on that point. Key centers form a 98 px grid:
            // columns at x -98, 0 and 98, and rows at y -105, -7, 91 and 189.
            if (showingKeypad)
            {
                spriteBatch.Draw(Game1.square, new Vector2(640, 360) + new Vector2(0, 0), new Rectangle(0, 0, 320, 498), new Color(0, 0, 0, 200), 0, new Vector2(160, 249), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(Game1.Texturer.keypad, new Vector2(640, 360) + new Vector2(0, 0), null, new Color(255, 255, 255, 150), 0, new Vector2(143, 234), 1f, SpriteEffects.None, 0);
                // The selector uses a 45,45 origin, so it centers on the same key positions as the
                // labels below.
                if (keypadInt == 1)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(-98, -105), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 2)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(0, -105), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 3)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(98, -105), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 4)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(-98,-7), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 5)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector,  new Vector2(640, 360) + new Vector2(0,-7), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 6)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector,  new Vector2(640, 360) + new Vector2(98,-7), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 7)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(-98, 91), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 8)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(0, 91), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 9)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(98, 91), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 10)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(-98, 189), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 11)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(0, 189), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                if (keypadInt == 12)
                {
                    spriteBatch.Draw(Game1.Texturer.keypadSelector, new Vector2(640, 360) + new Vector2(98, 189), null, new Color(255, 255, 255, 255), 0, new Vector2(90 / 2, 90 / 2), 1f, SpriteEffects.None, 0);
                }
                // Entry line at (-120,-217) from the center. The cursor follows the keypadTimer
                // blink, an empty entry shows only the cursor, and from 8 characters on no cursor
                // is drawn.
                if (Game1.gui.lastEnteredNumber.Length < 1 && keypadTimer > 350)
                    spriteBatch.DrawString(Game1.dialogueFont, "_", new Vector2(640, 360) + new Vector2(-120, -217), new Color(255, 255, 255, 255), 0, Vector2.Zero, 2, SpriteEffects.None, 0);
                else if (Game1.gui.lastEnteredNumber.Length < 8 && keypadTimer > 350)
                    spriteBatch.DrawString(Game1.dialogueFont, lastEnteredNumber + "_", new Vector2(640, 360) + new Vector2(-120, -217), new Color(255, 255, 255, 255), 0, Vector2.Zero, 2, SpriteEffects.None, 0);
                else
                    spriteBatch.DrawString(Game1.dialogueFont, lastEnteredNumber, new Vector2(640, 360) + new Vector2(-120, -217), new Color(255, 255, 255, 255), 0, Vector2.Zero, 2, SpriteEffects.None, 0);

                // Digit labels are drawn at scale 2 on each key row, letter groups at scale 1
                // about 29 px lower, and the bottom row's DEL, 0 and OK at y 194. Each label uses
                // half its measured size as its origin, so it is centered.
                spriteBatch.DrawString(Game1.dialogueFont, "1",new Vector2(640, 360) + new Vector2(-98, -105), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("1") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "2", new Vector2(640, 360) + new Vector2(0, -105), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("2") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "3", new Vector2(640, 360) + new Vector2(98, -105), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("3") / 2, 2, SpriteEffects.None, 0);

                spriteBatch.DrawString(Game1.dialogueFont, "", new Vector2(640, 360) + new Vector2(-98, -76), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("") / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "abc", new Vector2(640, 360) + new Vector2(0, -76), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("abc") / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "def", new Vector2(640, 360) + new Vector2(98, -76), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("def") / 2, 1, SpriteEffects.None, 0);

                spriteBatch.DrawString(Game1.dialogueFont, "4", new Vector2(640, 360) + new Vector2(-98, -7), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("4") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "5", new Vector2(640, 360) + new Vector2(0, -7), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("5") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "6", new Vector2(640, 360) + new Vector2(98, -7), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("6") / 2, 2, SpriteEffects.None, 0);

                spriteBatch.DrawString(Game1.dialogueFont, "ghi", new Vector2(640, 360) + new Vector2(-98, 22), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("ghi") / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "jkl", new Vector2(640, 360) + new Vector2(0, 22), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("jkl") / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "mno", new Vector2(640, 360) + new Vector2(98, 22), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("mno") / 2, 1, SpriteEffects.None, 0);

                spriteBatch.DrawString(Game1.dialogueFont, "7", new Vector2(640, 360) + new Vector2(-98, 91), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("7") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "8", new Vector2(640, 360) + new Vector2(0, 91), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("8") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "9", new Vector2(640, 360) + new Vector2(98, 91), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("9") / 2, 2, SpriteEffects.None, 0);

                spriteBatch.DrawString(Game1.dialogueFont, "pqrs", new Vector2(640, 360) + new Vector2(-98, 120), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("pqrs") / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "tuv", new Vector2(640, 360) + new Vector2(0, 120), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("tuv") / 2, 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "wxyz", new Vector2(640, 360) + new Vector2(98, 120), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("wxyz") / 2, 1, SpriteEffects.None, 0);

                spriteBatch.DrawString(Game1.dialogueFont, "DEL", new Vector2(640, 360) + new Vector2(-98, 194), new Color(255, 50, 50, 255), 0, Game1.dialogueFont.MeasureString("DEL") / 2, 1.5f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "0", new Vector2(640, 360) + new Vector2(0, 194), new Color(255, 255, 255, 255), 0, Game1.dialogueFont.MeasureString("0") / 2, 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(Game1.dialogueFont, "OK", new Vector2(640, 360) + new Vector2(98, 194), new Color(50, 255, 50, 255), 0, Game1.dialogueFont.MeasureString("OK") / 2, 1.5f, SpriteEffects.None, 0);
            }
            if (showBossHealthBar)
            {
                // Two-phase bar for this boss type. Above half health, a full 700 px base strip
                // (texture y 0) is covered by the strip at y 64 showing the upper half. At or
                // below half health, only the base strip shrinks. Example with max 200: Health 150
                // gives (50/100)*100 = 50, times 7, for a 350 px overlay, and Health 50 gives
                // 50/100*700 = 350 px of base. The overlay width is cut to a whole percent, so it
                // moves in 7 px steps.
                if (boss is Boss_Lauren)
                {
                    // Panel width is the name width plus 24 px of padding plus the 700 px bar,
                    // centered on a 1280 px screen. A 176 px name gives 900 px starting at x 190.
                    // The bar starts 708 px left of the panel's right edge, leaving an 8 px
                    // margin.
                    int bossLength = (int)Game1.hudFont.MeasureString(bossName).X + 24 + 700;

                    int midScreen = (1280 - bossLength) / 2;
                    spriteBatch.Draw(Game1.square, new Vector2(midScreen, 656), new Rectangle(0, 0, bossLength, 48), Color.Black, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Game1.hudFont, bossName, new Vector2(midScreen + 8, 656 + 10), Color.White);

                    if (((Boss_Lauren)boss).Health > bossMaxHealth / 2)
                    {
                        spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(midScreen + bossLength - 708, 656 + 8), new Rectangle(0, 0, 700, 32), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(midScreen + bossLength - 708, 656 + 8), new Rectangle(0, 32 * 2, (int)((((Boss_Lauren)boss).Health - (bossMaxHealth / 2)) / (bossMaxHealth / 2) * 100) * 7, 32), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(midScreen + bossLength - 708, 656 + 8), new Rectangle(0, 0, (int)(((((Boss_Lauren)boss).Health) / (bossMaxHealth / 2) * 700)), 32), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f); 
                    }
                }
                else
                {
                    // Other bosses get a linear share of 700 px. A living boss always shows at
                    // least 4 px: 1 health out of 500 gives 1 px, which is raised to 4.
                    int bossHealthBar = (int)(((Enemy)boss).Health / bossMaxHealth * 700);
                    if (((Enemy)boss).Health > 0 && bossHealthBar < 4)
                        bossHealthBar = 4;

                    int bossLength = (int)Game1.hudFont.MeasureString(bossName).X + 24 + 700;

                    int midScreen = (1280 - bossLength) / 2;
                    spriteBatch.Draw(Game1.square, new Vector2(midScreen, 656), new Rectangle(0, 0, bossLength, 48), Color.Black, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Game1.hudFont, bossName, new Vector2(midScreen + 8, 656 + 10), Color.White);
                    // This boss type switches to the texture strip at y 32 during its chargeUp and
                    // shoot2Loop animations, and uses the normal strip otherwise.
                    if (boss is Boss_Electro)
                    {
                        if (((Boss_Electro)boss).currentAnimation == Boss_Electro.Animations.chargeUp || ((Boss_Electro)boss).currentAnimation == Boss_Electro.Animations.shoot2Loop)
                            spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(midScreen + bossLength - 708, 656 + 8), new Rectangle(0, 32, bossHealthBar, 32), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                        else
                            spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(midScreen + bossLength - 708, 656 + 8), new Rectangle(0, 0, bossHealthBar, 32), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                    }
                    else
                        spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(midScreen + bossLength - 708, 656 + 8), new Rectangle(0, 0, bossHealthBar, 32), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                }
            }
            // Mech suit panel: 784×48 px, centered because (1280-784)/2 = 248, at the same y as
            // the boss panel. It is drawn later, so it covers the boss panel when both show. The
            // bar is one texel from the strip at y 32 stretched to MechSuitHealth*1.2 px, so 500
            // gives 600 px.
            if (Game1.player.InMechSuit)
            {
                int x, y;
                x = 248;
                y = 656;
                spriteBatch.Draw(Game1.square, new Vector2(x, y), new Rectangle(0, 0, 784, 48), Color.Black, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1);
                spriteBatch.DrawString(Game1.hudFont, "Mech Suit", new Vector2(x + 8, y + 10), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 1);
                spriteBatch.Draw(Game1.Texturer.bossHealthSliver, new Vector2(x + 176, y+8), new Rectangle(0, 32, 1, 32), Color.White, 0.0f, new Vector2(0, 0), new Vector2((int)(Game1.player.MechSuitHealth * 1.2f), 1), SpriteEffects.None, 1f);
            }

            // Above 254, a solid black screen with a title and three options. The title is drawn
            // at scale 2 and centered by subtracting its unscaled width, which is half the drawn
            // width. An option shows in yellow with dashes while the counter is below 295 and
            // tempEndChoice matches its row, which makes the choice blink.
            if (tempClickScreen > 254)
            {
                spriteBatch.Draw(Game1.square, Vector2.Zero, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
                
                spriteBatch.DrawString(Game1.hudFont, "Thanks for playing!", new Vector2(640 - Game1.hudFont.MeasureString("Thanks for playing!").X * 1, 150), Color.White, 0.0f, Vector2.Zero, 2, SpriteEffects.None, 0f);
                
                if (tempClickScreen < 295 && tempEndChoice == 0)
                    spriteBatch.DrawString(Game1.hudFont, "- Greenlight -", new Vector2(640 - Game1.hudFont.MeasureString("- Greenlight -").X * 0.5f, 300), Color.Yellow, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(Game1.hudFont, "Greenlight", new Vector2(640 - Game1.hudFont.MeasureString("Greenlight").X * 0.5f, 300), Color.White, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                
                if (tempClickScreen < 295 && tempEndChoice == 1)
                    spriteBatch.DrawString(Game1.hudFont, "- Pre-Order -", new Vector2(640 - Game1.hudFont.MeasureString("- Pre-Order -").X * 0.5f, 350), Color.Yellow, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(Game1.hudFont, "Pre-Order", new Vector2(640 - Game1.hudFont.MeasureString("Pre-Order").X * 0.5f, 350), Color.White, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                
                if (tempClickScreen < 295 && tempEndChoice == 2)
                    spriteBatch.DrawString(Game1.hudFont, "- Exit -", new Vector2(640 - Game1.hudFont.MeasureString("- Exit -").X * 0.5f, 400), Color.Yellow, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(Game1.hudFont, "Exit", new Vector2(640 - Game1.hudFont.MeasureString("Exit").X * 0.5f, 400), Color.White, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);

            }
            else if (Game1.gui.tempClickScreen > 0)
            {
                // Fade-in: the alpha equals the counter, so the values 1 to 254 darken the screen
                // step by step before the menu appears.
                spriteBatch.Draw(Game1.square, Vector2.Zero, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, tempClickScreen), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);
            }
            // The game-over overlay follows the same pattern, driven by Game1.GameOver. From 1 to
            // 254 it fades in one texel of the sprite stretched over 1280×720. Above 254 it shows
            // that fill fully, with the title, the option (yellow while below 295), a countdown
            // and then the sprite object's own Draw on top.
            if (Game1.GameOver > 254)
            {
                //game over
                spriteBatch.Draw(Game1.goLauren.Sprite, Vector2.Zero, new Rectangle(0, 0, 1, 1), new Color(255, 255, 255), 0.0f, new Vector2(0, 0), new Vector2(1280, 720), SpriteEffects.None, 0f);

                spriteBatch.DrawString(Game1.hudFont, "Game Over", new Vector2(640 - Game1.hudFont.MeasureString("Game Over").X * 1f, 386), Color.White, 0.0f, Vector2.Zero, 2, SpriteEffects.None, 0f);
                
                if (Game1.GameOver < 295)
                    spriteBatch.DrawString(Game1.hudFont, "- Continue -", new Vector2(640 - Game1.hudFont.MeasureString("- Continue -").X * 0.5f, 478), Color.Yellow, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(Game1.hudFont, "Continue", new Vector2(640 - Game1.hudFont.MeasureString("Continue").X * 0.5f, 478), Color.White, 0.0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
                
                
                // The countdown shows GameOverTimer divided by 1000 at scale 2, centered by
                // subtracting its unscaled width.
                spriteBatch.DrawString(Game1.hudFont, (Game1.GameOverTimer / 1000).ToString(), new Vector2(640 - Game1.hudFont.MeasureString((Game1.GameOverTimer / 1000).ToString()).X * 0.5f, 538), Color.White, 0.0f, Vector2.Zero, 2, SpriteEffects.None, 0f);
                
                Game1.goLauren.Draw(spriteBatch);
            }
            else if (Game1.GameOver > 0)
            {
                spriteBatch.Draw(Game1.goLauren.Sprite, Vector2.Zero, new Rectangle(0, 0, 1, 1), new Color(255, 255, 255, Game1.GameOver), 0.0f, new Vector2(0, 0), new Vector2(1280, 720), SpriteEffects.None, 0f);
            }

            // Prompt box at (1000,620). It is fully opaque until the timer drops under 500, then
            // alph = timer/500, so 250 gives 0.5. Multiplying a Color by alph scales its color
            // channels and alpha together, so the box and text fade out together.
            if (Game1.FiveSecINTimer > 0)
            {
                float alph = 1; //5 sec info node pop up
                if (Game1.FiveSecINTimer < 500)
                    alph = Game1.FiveSecINTimer / 500.0f;
                spriteBatch.Draw(Game1.square, new Vector2(1000, 620), new Rectangle(0, 0, 400, 64), Color.Black * alph, 0.0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Game1.dialogueFont, "READ INFO NODE:", new Vector2(1000, 620) + new Vector2(70, 10), Color.White * alph, 0, Vector2.Zero, 1, SpriteEffects.None, 0f);
                // Names longer than 14 characters are cut to 14 and followed by "...", which keeps
                // the text inside the box.
                if (Game1.FiveSecINName.Length > 14)
                    spriteBatch.DrawString(Game1.dialogueFont, Game1.FiveSecINName.Substring(0, 14) + "...", new Vector2(1000, 620) + new Vector2(70, 34), Color.Yellow * alph, 0, Vector2.Zero, 1, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(Game1.dialogueFont, Game1.FiveSecINName, new Vector2(1000, 620) + new Vector2(70, 34), Color.Yellow * alph, 0, Vector2.Zero, 1, SpriteEffects.None, 0f);
                
                // The button icon cell depends on the input mode: one cell for a controller
                // without the thumbstick, another for the thumbstick, and a third for keyboard and
                // mouse. All are centered at 4× scale.
                if (Input.UsingController)
                {
                    if (!Input.UsingThumbstick)
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1000, 620) + new Vector2(32, 32), new Rectangle(16 * 3, 16 * 2, 16, 18), Color.White * alph, 0, new Vector2(16 / 2, 16 / 2), 4, SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(Game1.hudButtons, new Vector2(1000, 620) + new Vector2(32, 32), new Rectangle(0, 16 * 1, 16, 16), Color.White * alph, 0, new Vector2(16 / 2, 16 / 2), 4, SpriteEffects.None, 0f);
                }
                else
                    spriteBatch.Draw(Game1.hudButtons, new Vector2(1000, 620) + new Vector2(32, 32), new Rectangle(16 * 1, 0, 16, 16), Color.White * alph, 0, new Vector2(16 / 2, 16 / 2), 4, SpriteEffects.None, 0f);

            }

            //backer list computer
            if (ShowKSComputer)
            {
                // The panel is centered near (740,360). The outer white and inner black rectangles
                // use origins set 6 px apart, so the white shows as a 6 px frame around the black
                // area.
                Vector2 pos = new Vector2(740, 360);
                spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, 466, 522), Color.White, 0.0f, new Vector2(201, 261), 1f, SpriteEffects.None, 0f); //outer border
                spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, 454, 510), Color.Black, 0.0f, new Vector2(195, 255), 1f, SpriteEffects.None, 0f);// inner border
                //List Container
                spriteBatch.Draw(Game1.whiteSquare, pos + new Vector2(224, -198), new Rectangle(0, 0, 12, 380), Color.White, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f);//scroller track
                // The scroll thumb moves 0.75 px per row. startInt 489, the last valid top row,
                // puts it 366.75 px down, within the 372 px of travel on the 380 px track.
                spriteBatch.Draw(Game1.square, pos + new Vector2(226, -196) + new Vector2(0, startInt * 0.75f), new Rectangle(0, 0, 8, 8), Color.Black, 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0f); //scroller

                spriteBatch.DrawString(Game1.font_6, "S.S. Montana funded by:", pos - new Vector2(170, 234), Color.Yellow, 0.0f, Vector2.Zero, 3f, SpriteEffects.None, 0f);// header
                // Draws sixteen rows 24 px apart starting at startInt. This reads up to index
                // startInt+15, which must be below 505.
                for (int i = startInt; i < startInt + 16; i++)
                {
                    spriteBatch.DrawString(Game1.font_6, KSBackers[i], pos - new Vector2(170, 196) + new Vector2(0, (i - startInt) * 24), Color.White, 0.0f, Vector2.Zero, 3f, SpriteEffects.None, 0f);
                }

                // The Back prompt icon switches between a controller cell and a keyboard cell. The
                // keyboard icon sits 4 px higher, so both line up with the "Back" label.
                if (Input.UsingController)
                {
                    spriteBatch.Draw(Game1.hudButtons, pos + new Vector2(90, 190), new Rectangle(16, 48, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(Game1.hudButtons, pos + new Vector2(90, 186), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, 0f);
                }
                spriteBatch.DrawString(Game1.font_6, "Back", pos + new Vector2(160, 210), Color.White, 0.0f, Vector2.Zero, 3f, SpriteEffects.None, 0f);

            }

            // Drawn last, so it sits above everything else. Every RecordPlayer among the current
            // level's objects draws its own overlay while the player is using one.
            if (Game1.player.UsingRecordPlayer)
            {
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is RecordPlayer)
                    {
                        ((RecordPlayer)Game1.CurrentLevel.LevelObjects[i]).DrawOnGUI(spriteBatch);
                    }
                }
            }

            // Closes the Begin at the top of Draw. Any new exit path from Draw must pass through
            // here, or the next Begin on this SpriteBatch throws.
            spriteBatch.End();
        }
    }
}
