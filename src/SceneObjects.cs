/*
 * Defines three level objects that talk to the rest of the game through the static Game1 state:
 * the player, the current level's object and enemy lists, and the particle and giblet lists.
 * TramPlatform is a moving platform that eases along X toward desiredPosition and carries a player
 * standing on it. In "tram-start" levels it takes the player's controls and moves away. In
 * "tram-end" levels its arrival returns control and destroys it. LaurenFightController steps
 * through four platform-height and boss-position phases whenever its countdown expires, and
 * AutoCameraMover grants star invincibility on first touch and then disappears.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class TramPlatform : LevelObject
    {
        /// <summary>
        /// Thruster strip of three 15x9 frames, chosen by flameFrame in Draw.
        /// </summary>
        Texture2D flame;
        public Texture2D lightOverlay;
        int flameFrame;
        int flameTimer;
        /// <summary>
        /// Target X position; Update accelerates toward it and snaps onto it once the platform
        /// passes it.
        /// </summary>
        public Vector2 desiredPosition = Vector2.Zero;
        /// <summary>
        /// -100 means idle; any larger value makes Update subtract 8 per frame until it drops below
        /// -90, then hand over to a replacement platform. Starting from 360, that takes 57 frames.
        /// </summary>
        public int killTimer = -100;

        /// <summary>
        /// Controls both the thruster flame in Draw and the particle emission in Update.
        /// </summary>
        public bool ON = true;

        public TramPlatform(Vector2 position)
        {
            Name = "TramPlatform";
            Position = position;
            desiredPosition = position;
            Size = new Vector2(128, 16);

            // Next(100)/100f adds 0 to 0.99, spreading platforms across depths 55 to 55.99.
            Zdepth = 55f + (float)Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/tramPlatformsAndRail");
            flame = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/truster-15x9-3");
            lightOverlay = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/trusterLight-19x11");
        }

        public override void onCollision(string xy)
        {
            // The player only lands when not rising faster than 10 per frame and not using the
            // jetpack, so jumping up through the platform is possible.
            if (Game1.player.velocity.Y > -10 && Game1.player.usingJetpack == false)
            {
                // Feet box 48x16 at offset (8,48), tested against the top 8 px strip of the
                // 128-wide platform.
                Rectangle playerbounds = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 48, 48, 16);
                Rectangle platform = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 8);

                if (playerbounds.Intersects(platform))
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 1f;
                    // Snaps the player's feet onto the platform top (the player is treated as 64
                    // px tall) and shifts them by the platform's X velocity so they ride along.
                    Game1.player.position.Y = Position.Y - 64;
                    Game1.player.position.X += Velocity.X;
                    Game1.player.faceCameraTimer = 250;

                    // Fires when the player stands fully within the platform width (X past the
                    // left edge and X+64 before the right edge). The RemoveControls check keeps it
                    // from firing again while controls are locked. Moving the target 900 px right
                    // makes Update start accelerating the platform.
                    if (Game1.CurrentLevel.name.Contains("tram-start") && Game1.player.position.X + 0 > Position.X && Game1.player.position.X + 64 < Position.X + Size.X && Game1.player.RemoveControls == false)
                    {
                        Game1.player.KillSoundFX();
                        Game1.player.RemoveControls = true;
                        Game1.player.velocity.X = 0;
                        desiredPosition.X += 900;

                        Game1.playSoundCue("blank036", Position);
                        ON = true;
                    }
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            // Every step of more than 70 ms advances the flame through frames 0, 1, 2 and, while
            // ON, emits one jet particle.
            flameTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (flameTimer > 70)
            {
                flameTimer = 0;
                flameFrame++;
                if (flameFrame > 2)
                {
                    flameFrame = 0;
                }
                if (ON)
                {
                    // The particle spawns within 16 px of the left edge horizontally and up to 32
                    // px down, moving left.
                    Game1.particles.Add(new Particle_BlueJet(Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(32)), new Vector2(-10, 0), 220, 100, 20));
                }
            }

            // In tram-end levels the platform only moves while no fade-out is active and fadeAlpha
            // is below 1.
            if (Game1.CurrentLevel.name.Contains("tram-end"))
            {
                if (Game1.fadeOut == false && Game1.fadeAlpha < 1f)
                {
                    Position.X += Velocity.X;
                }
            }
            else
            {
                Position.X += Velocity.X;
            }
            // Clamping on overshoot keeps the platform from oscillating around its target.
            if (Velocity.X < 0)
            {
                if (Position.X < desiredPosition.X)
                {
                    Velocity.X = 0;
                    Position.X = desiredPosition.X;
                }
            }
            if (Velocity.X > 0)
            {
                if (Position.X > desiredPosition.X)
                {
                    Velocity.X = 0;
                    Position.X = desiredPosition.X;

                    // Reaching the target in a tram-end level gives control back and launches the
                    // player up and right (10, -12) before the platform bursts.
                    if (Game1.CurrentLevel.name.Contains("tram-end"))
                    {
                        Game1.player.RemoveControls = false;
                        Game1.player.velocity = new Vector2(10, -12);

                        Kill();
                    }
                }
            }

            // Rightward motion gains 0.5 per frame and stops gaining once it reaches 8. From rest
            // it hits 8 after 16 frames, since the check runs before each add.
            if (desiredPosition.X > Position.X && Velocity.X < 8)
            {
                Velocity.X += .5f;
            }
            // Leftward motion has no ramp: the speed jumps straight to -8.
            if (desiredPosition.X < Position.X && Velocity.X > -8)
            {
                Velocity.X = -8;
            }

            if (killTimer > -100)
            {
                killTimer -= 8;
                if (killTimer < -90)
                {
                    killTimer = -100;

                    // The replacement appears 1280 px to the right with this platform's X as its
                    // target, so it slides in at -8 and snaps into place. This platform's target
                    // becomes -130, so it leaves to the left, and the check below removes it once
                    // it passes -128.
                    TramPlatform temp = new TramPlatform(new Vector2(Position.X + 1280, Position.Y));
                    temp.desiredPosition.X = Position.X;
                    Game1.CurrentLevel.LevelObjects.Add(temp);

                    desiredPosition.X = -130;
                    ON = false;
                }
            }
            if (Position.X < -128)
            {
                Alive = false;
            }
        }
        /// <summary>
        /// Marks the platform dead and throws seven giblets from offset (32,20). Each gets a random
        /// velocity with X in -10 to 9.9 and Y in -7 to -3.1, and a final argument running 400 to
        /// 406, one per giblet.
        /// </summary>
        public void Kill()
        {
            Alive = false;

            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 400));
            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 401));
            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 402));
            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 403));
            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 404));
            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 405));
            Game1.giblets.Add(new Giblet(Position + new Vector2(32, 20), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 406));

            return;
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // While killTimer is inside one of these four windows, the alternate 32x16 cell at
            // x=48 replaces the normal sprite and no flame is drawn, so the platform blinks during
            // the countdown.
            if ((killTimer > -60 && killTimer < 0) || (killTimer > 60 && killTimer < 120) ||
                (killTimer > 180 && killTimer < 240) || (killTimer > 300 && killTimer < 360))
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(48, 0, 32, 16), Color.White,
                0f, new Vector2(0f), 4f, SpriteEffects.None, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(0, 0, 32, 16), Color.White,
                0f, new Vector2(0f), 4f, SpriteEffects.None, Zdepth);


                if (ON)
                {
                    // The flame is drawn 60 px left of the platform and one depth unit below it.
                    spriteBatch.Draw(flame, new Vector2((int)Position.X - 60, (int)Position.Y), new Rectangle(flameFrame * 15, 0, 15, 9), Color.White,
                   0f, new Vector2(0f), 4f, SpriteEffects.None, Zdepth - 1);
                }
            }
        }
        /// <summary>
        /// Preview draw at scale 1 with the default cell and no flame.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 32, 16), Color.White,
               0f, new Vector2(0f), 1f, SpriteEffects.None, Zdepth);
        }
    }
    /// <summary>
    /// Drives the boss fight by rewriting the targets of TBarPlatform objects and of Boss_Lauren
    /// each time its phase countdown runs out.
    /// </summary>
    public class LaurenFightController : LevelObject
    {
        public int endLevelTimer;
        /// <summary>
        /// Row of heights for the next phase; it cycles 0 to 3.
        /// </summary>
        public int platformInt;
        /// <summary>
        /// Millisecond countdown; while it equals 10000 it stays idle.
        /// </summary>
        public int platformSwitcher = 10000;

        /// <summary>
        /// Rows are phases and columns are indexed by TBarPlatform.idNumber, with values in 64 px
        /// tiles. Column 0 is 0 in every row. An idNumber outside 0 to 9 would throw out of range.
        /// </summary>
        int[,] heights = new int[,] { { 0, 10, 11, 12, 13, 14, 16, 16, 16, 16 },
                                    { 0, 14, 14, 14, 14, 14, 14, 14, 14, 14 },
                                    { 0, 16, 16, 16, 16, 14, 13, 12, 11, 10 },
                                    { 0, 14, 14, 14, 14, 14, 14, 14, 14, 14 }, };


        public LaurenFightController(Vector2 position)
        {
            Name = "LaurenFightController";
            Position = position;

            Alive = true;
        }
        public override void Update(GameTime gameTime)
        {
            // Frame alternates 0 and 1 every 300 ms, though Draw renders nothing.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 300f)
            {
                Timer = 0f;
                Frame++;
                if (Frame > 1)
                {
                    Frame = 0;
                }
            }
            // The countdown only runs once the value has dropped below 10000. Resetting it to
            // 10000 below pauses it again.
            if (platformSwitcher < 10000)
            {
                platformSwitcher -= gameTime.ElapsedGameTime.Milliseconds;
            }
            if (platformSwitcher < 1)
            {
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is TBarPlatform)
                    {
                        // Only platforms whose target actually changes get a new target and a
                        // moveTimer of 1100, so platforms already at the right height are not
                        // restarted. Row 0, id 3 gives 12 × 64 = 768.
                        if (((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).desiredPosition.Y != heights[platformInt, ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).idNumber] * 64)
                        {
                            ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).moveTimer = 1100;
                            ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).desiredPosition.Y = heights[platformInt, ((TBarPlatform)Game1.CurrentLevel.LevelObjects[i]).idNumber] * 64;
                        }
                    }
                }
                for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                {
                    if (Game1.CurrentLevel.Enemies[i] is Boss_Lauren)
                    {
                        // Boss targets per phase in pixels: phase 0 is (832,448), phase 2 is
                        // (448,448), and phases 1 and 3 share (640,512).
                        if (platformInt == 0)
                        {
                            ((Boss_Lauren)Game1.CurrentLevel.Enemies[i]).desiredPosition = new Vector2(13 * 64, 7 * 64);
                        }
                        if (platformInt == 2)
                        {
                            ((Boss_Lauren)Game1.CurrentLevel.Enemies[i]).desiredPosition = new Vector2(7 * 64, 7 * 64);
                        }
                        if (platformInt == 1)
                        {
                            ((Boss_Lauren)Game1.CurrentLevel.Enemies[i]).desiredPosition = new Vector2(10 * 64, 8 * 64);
                        }
                        if (platformInt == 3)
                        {
                            ((Boss_Lauren)Game1.CurrentLevel.Enemies[i]).desiredPosition = new Vector2(10 * 64, 8 * 64);
                        }
                    }
                }

                // The phase index advances after targets are applied, so each expiry sets up the
                // row for the current phase and then moves on to the next one.
                platformSwitcher = 10000;
                platformInt++;
                if (platformInt > 3)
                {
                    platformInt = 0;
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {


        }
    }
    public class AutoCameraMover : LevelObject
    {
        public AutoCameraMover(Vector2 position)
        {
            Name = "AutoCameraMover";
            Position = position;
            Size = new Vector2(64, 64);
            Zdepth = 70f + (float)Game1.RandomNumber.Next(100) / 100f;
        }
        /// <summary>
        /// The Alive guard means only the first touch grants the effect and plays the pickup cue.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (Alive)
            {
                Game1.gui.AddTickerMessage("I AM INVINCIBLE!!!", new Color(255, 255, 255));
                Game1.playSoundCue("pickup_marioPill", Game1.player.position);
                Alive = false;

                // Resets the player's star fields to start the invincibility effect.
                Game1.player.MarioStarTIME = 1;
                Game1.player.MarioStarTimer = 0f;
                Game1.player.MarioStarFrame = 0;
            }
        }
        public override void Update(GameTime gameTime)
        {
            if (Alive)
            {
                // Animation runs only while alive, stepping every 50 ms through frames 0 to 6 of
                // 108x57 cells.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 50f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 6)
                    {
                        Frame = 0;
                    }
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(0), new Rectangle(Frame * 108, 0, 108, 57), Color.White,
                0f, new Vector2(0), 4f, SpriteEffects.None, Zdepth);
            }
        }
        /// <summary>
        /// Preview draw always uses frame 0 at scale 4, whether or not the object is alive.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(0), new Rectangle(0, 0, 108, 57), Color.White,
                0f, new Vector2(0), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
