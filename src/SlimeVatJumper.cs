/*
 * Runs a slime enemy that stays hidden in goo and leaps straight up at intervals, splashing when
 * it launches and when it lands. Update runs two clocks: a half-second step counter that starts a
 * jump on one step of each cycle, and a 70 ms frame clock that animates the leap while gravity
 * pulls the enemy back to its start height. Frame -1 is the hidden resting state, and Draw skips
 * it outside editor debugging.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class SlimeVatJumper : Enemy
    {
        public int step = 0;//current, sound effect is made on frame 2
        public float stepsTimer = 0f;//ms
        /// <summary>
        /// Once step passes this value it wraps to 0, so one cycle is 11 ticks of just over 500 ms
        /// each (about 5.5 s between jumps).
        /// </summary>
        public int totalSteps = 10;
        /// <summary>
        /// The step value on which a jump begins.
        /// </summary>
        public int onStep = 2;
        public SlimeVatJumper(Vector2 pos)
        {
            Name = "SlimeVatJumper";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(-12, 0);
            Size = new Vector2(64, 64);
            // The random fraction gives each instance its own layer depth just above 60.
            Zdepth = 60 + Game1.RandomNumber.Next(1000) / 1000f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimeVatJumper/vatJumper-62x38-10");
            Health = 10;
            // -1 means resting in the goo; Draw hides the sprite until a jump sets a frame.
            Frame = -1;
        }
        public override void onCollision()
        {
            // Pushes the player away from the enemy. If the enemy is more than 32 pixels right of
            // the player's position, the player is thrown left (-10) and up (-12); otherwise right
            // and up. Both cases cost 2 damage.
            if (Position.X > Game1.player.position.X  + 32)
            {
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
            }
        }
        public override void Update(GameTime gameTime)
        {
            stepsTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (stepsTimer > 500)
            {
                // The timer is set to 0 rather than reduced by 500, so any overshoot is dropped
                // and each tick takes slightly more than 500 ms.
                stepsTimer = 0;
                step++;
                if (step == onStep)
                {
                    Frame = 1;
                    Timer = 0;
                    // Launch speed comes from Velocity.X, which the constructor sets to -12, so
                    // the jump starts at 12 pixels per update upward.
                    Velocity.Y = Velocity.X;
                    MakeSplashParticles();
                }
                if (step > totalSteps)
                {
                    step = 0;
                }
            }

            if (Frame > -1)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 70f)
                {
                    Timer = 0f;
                    Frame++;
                    // Frame 7 is pushed back to 6, so the animation holds on frame 6 while falling
                    // until the landing check resets it.
                    if (Frame == 7)
                    {
                        Frame = 6;
                    }
                    if (Frame == 10)
                    {
                        Frame = -1;
                    }
                }
                if (Frame > 0 && Frame < 7)
                {
                    // Gravity adds 0.3 per update until the speed reaches about 9. The frame is
                    // capped by speed: while rising at -2 or faster it stays at most 2, near the
                    // top at most 4, and only on the way down can it reach 5 and 6. Starting from
                    // -12, it takes 34 updates to rise above -2.
                    if (Velocity.Y < 9f)
                    {
                        Velocity.Y += 0.3f;
                        if (Velocity.Y <= -2 && Frame > 2)
                        {
                            Frame = 2;
                        }
                        if (Velocity.Y > -2 && Velocity.Y < 2 && Frame > 4)
                        {
                            Frame = 4;
                        }
                    }
                }
                Position.Y += Velocity.Y;
            }
            // Once the enemy falls more than 1 pixel below its start height, it snaps back, stops,
            // hides again and splashes.
            if (Position.Y > StartPosition.Y + 1)
            {//if landed in goo
                Position.Y = StartPosition.Y;
                Velocity.Y = 0;
                Frame = -1;
                Timer = 0f;
                MakeSplashParticles();
            }
        }
        private void MakeSplashParticles()
        {
            // Throws 12 giblets, two kinds on each of 6 passes, with X speed -5 to 5 and upward
            // speed 6 to 8. The upper bound of Random.Next is exclusive.
            Game1.playSoundCue("blank057", Position);
            for (int i = 0; i < 6; i++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-5, 6), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 31));
                Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-5, 6), Game1.RandomNumber.Next(-8, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 32));
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // In editor debugging, frame 0 is drawn even while the enemy is hidden, so it can
            // still be seen.
            if (Game1.enemyEditor.debugging)
            {
                // Source frames are 62x38 and are drawn at 4x (248x152) around their centre
                // (31,19).
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), new Rectangle(0, 0, 62, 38), Color.White, 0f, new Vector2(31, 19f), 4f, SpriteEffects.None, Zdepth);
            }
            else
            {
                if (Frame > -1)
                {
                    // Frames sit side by side in one row, so frame n starts at x = n*62.
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 62, 0, 62, 38), Color.White, 0f, new Vector2(31, 19f), 4f, SpriteEffects.None, Zdepth);
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Always draws frame 0 at the position the caller gives, whatever the current state.
            spriteBatch.Draw(Sprite, new Vector2((int)pos.X, (int)pos.Y) - new Vector2(0, 0), new Rectangle(0, 0, 62, 38), Color.White, 0f, new Vector2(31, 19f), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
