/*
 * Platform that fades in and out on a fixed schedule and blocks the player only while alpha is
 * above 50. Update counts whole seconds into step, starts a fade-in at onStep and a fade-out at
 * offStep with sound cues, and moves alpha by 5 per update between those points. It also picks a
 * random sprite frame about every 83 ms. onCollision reads that alpha and either lands the player
 * on the platform, stops them from below, or pins them against its side for wall sliding.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class FadePlatform : LevelObject
    {
        public int waitCounter;
        public int alpha;
        /// <summary>
        /// Schedule in one-second steps: step runs 1 to totalSteps and then resets to 0. With the
        /// defaults the platform starts appearing at step 2, starts vanishing at step 4, and the
        /// cycle repeats every 4 seconds.
        /// </summary>
        public int totalSteps = 4;
        public int onStep = 2;
        public int offStep = 4;
        public int step;

        public float stepsTimer;
        bool fadeOut;
        bool on;

        public FadePlatform(Vector2 position)
        {
            Name = "fadePlatform";
            Position = position;
            Size = new Vector2(64, 64);
            Zdepth = 55f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/vanishingPlatforms-26x26-6");
            Frame = 0;
            Timer = 0;
        }

        public override void onCollision(string xy)
        {

            // At alpha 50 or less the platform does nothing, so it is passable during the faint
            // start of a fade-in and the end of a fade-out.
            if (alpha > 50)
            {
                if (xy == "y")
                {
                    // A player below the platform is snapped to its bottom edge, and any upward
                    // speed beyond 12 is cut to -12.
                    if (Game1.player.position.Y > Position.Y)
                    {
                        Game1.player.position.Y = Position.Y + 64;

                        if (Game1.player.velocity.Y < -12)
                            Game1.player.velocity.Y = -12;
                    }
                    else
                    {
                        // Otherwise the player lands: they are marked grounded, double jump and
                        // jetpack are cleared, vertical speed is zeroed, and the position is set
                        // 64 above the platform top.
                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1;
                        Game1.player.position.Y = Position.Y - 64;
                    }
                }
                else
                {
                    if (Game1.player.onGround == false && Game1.player.usingJetpack == false)    //SLING SUIT WALL SLIDE
                    {
                        // Any vertical speed above -4, falling included, is replaced by -4, while
                        // faster upward speeds are kept. Only speeds still above -12 reset the
                        // wall-jump timer, double jump and gun timer.
                        if (Game1.player.velocity.Y > -4)
                            Game1.player.velocity.Y = -4;

                        if (Game1.player.velocity.Y > -12)
                        {
                            Game1.player.jumpOffWallTimer = 0;
                            Game1.player.doubleJump = false;
                            Game1.player.gunOutTimer = 0;

                            // Particles appear on about half of these contacts, since Next(10) > 4
                            // matches 5 of its 10 values. They also require the player's Y to be
                            // greater than the platform's.
                            if (Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next(10) > 4)   //WALL-SLIDING PARTICLES
                            {

                                Vector2 pPos = Vector2.Zero;
                                Vector2 pVel = Vector2.Zero;
                                int color = Game1.RandomNumber.Next(100, 255);

                                // When direction is 1 the particles start at the player's x+64 and
                                // drift left by 1 to 2 pixels. Otherwise they start at x+0 and
                                // drift right by 0 to 2 pixels, in both cases 30 pixels down.
                                if (Game1.player.direction == 1)
                                {
                                    pPos = Game1.player.position + new Vector2(64, 30);
                                    pVel = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                                }
                                else
                                {
                                    pPos = Game1.player.position + new Vector2(0, 30);
                                    pVel = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                                }
                                Game1.particles.Add(new Particle(pPos, pVel, Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(color, color, color), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                            }
                        }
                    }
                    // A player right of the platform's X is placed at X+56, which is 8 pixels
                    // inside the right edge. If airborne, not on the jetpack and not rising faster
                    // than 12, they are flagged onLeftWall.
                    if (Game1.player.position.X > Position.X)
                    {
                        Game1.player.position.X = Position.X + 64 - 8;
                        Game1.player.velocity.X = 0;

                        if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                            Game1.player.onLeftWall = true;
                    }
                    else
                    {
                        if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                            Game1.player.onRightWall = true;

                        // From the left the player is placed at X-56, or at X-57 when airborne and
                        // not holding the right key.
                        if (Input.IsKeyDown(Input.rightKey))
                            Game1.player.position.X = Position.X - 56;
                        else if (Game1.player.onGround == false)
                            Game1.player.position.X = Position.X - 57;
                        else
                            Game1.player.position.X = Position.X - 56;

                        Game1.player.velocity.X = 0;
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {

            // Timer drives only the random frame choice; the fade schedule uses its own
            // stepsTimer.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 83)
            {
                Timer = 0;
                Frame = Game1.RandomNumber.Next(0, 6);
            }


            // The fade runs only while alpha is strictly between 0 and 255, so it stops once
            // clamped. From 1 it reaches 255 in 51 updates, and from 244 it reaches 0 in 49.
            if (alpha > 0 && alpha < 255)
            {
                if (fadeOut == true)
                    alpha -= 5;
                else
                    alpha += 5;

                if (alpha < 0)
                    alpha = 0;
                if (alpha > 255)
                    alpha = 255;
            }

            stepsTimer += gameTime.ElapsedGameTime.Milliseconds;

            if (stepsTimer > 1000)
            {
                stepsTimer = 0;
                step++;
                if (step == onStep)
                {
                    fadeOut = false;
                    // Setting alpha to 1, or to 244 below, places it inside the open range so the
                    // fade above starts on the next update.
                    alpha = 1;
                    Game1.playSoundCue("fadePlatformAppear", Position);
                }
                if (step == offStep)
                {
                    fadeOut = true;
                    alpha = 244;
                    Game1.playSoundCue("fadePlatformDisappear", Position);
                }
                // offStep is compared before this reset, so it may equal totalSteps, as it does by
                // default.
                if (step >= totalSteps)
                {
                    step = 0;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The drawn alpha is alpha/255 + 0.15, so a vanished platform still shows faintly. The
            // 26-pixel frame scaled by 4 is 104 pixels, and the offset of 20 centres it over the
            // 64-pixel block.
            spriteBatch.Draw(Sprite, Position - new Vector2(20, 20), new Rectangle(Frame * 26, 0, 26, 26), new Color(255, 255, 255) * ((alpha / 255f) + 0.15f), 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // The editor preview draws at full opacity, ignoring alpha.
            spriteBatch.Draw(Sprite, position - new Vector2(20, 20), new Rectangle(Frame * 26, 0, 26, 26), new Color(255, 255, 255), 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
