/*
 * A slime spawner drawn as a puddle which, while near the camera, waits, then pulls a short burst
 * of slimes out one at a time until its lifetime quota is used up. Update does nothing off-screen;
 * on-screen it emits a particle every update, animates the puddle, and alternates between a
 * waiting phase timed in milliseconds and a dropping phase counted in updates. During dropping,
 * the slime currently rising is tracked by liftingX and liftingY, which Draw uses to show it
 * emerging before Update adds a real BasicSlime to the level's enemy list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class SlimePuddleSpawn : Enemy
    {

        public Texture2D puddleLeft, puddleRight, puddleMiddle;

        /// <summary>
        /// waitTime is in milliseconds between bursts, dropAmount is slimes per burst, totalEnemies
        /// is the quota over the spawner's whole life.
        /// </summary>
        public int waitTime = 6000;
        public int dropAmount = 3;
        public int totalEnemies = 15;

        public float wTimer;

        public bool isDropping = false;
        public int droppingTimer;

        /// <summary>
        /// liftingY of 0 means no slime is rising; otherwise it counts the updates of the current
        /// rise up to 64, and liftingX is the slime's offset from the puddle's left end.
        /// </summary>
        int liftingY = 0;
        int liftingX = 0;

        public SlimePuddleSpawn(Vector2 position)
        {
            this.Name = "SlimePuddleSpawn";
            this.Position = position;
            this.StartPosition = position;
            this.Health = 10;
            // 48 by 4 at scale 4 gives 192 by 16; Position is the horizontal centre, since Update
            // and Draw subtract half the width.
            this.Size = new Vector2(48, 4) * 4;
            this.direction = 1;
            Zdepth = 93 + Game1.RandomNumber.Next(100) / 100.0f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BasicSlime/slimeSheet-48x48-15-10-4");
            puddleLeft = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimePuddleSpawn/spawnPointLeft-16x4-4");
            puddleMiddle = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimePuddleSpawn/spawnPointMiddle-16x4-4");
            puddleRight = Game1.content.Load<Texture2D>("Sprites/Enemies/SlimePuddleSpawn/spawnPointRight-16x4-4");
        }

        public override void Update(GameTime gameTime)
        {
            // The window is 200 * 4.5 = 900 pixels either side horizontally and 125 * 4 = 500
            // vertically; outside it no timer advances.
            if (!(Position.X > Game1.Camera.Center.X - 200 * 4.5f && Position.X < Game1.Camera.Center.X + 200 * 4.5f &&
                  Position.Y > Game1.Camera.Center.Y - 125 * 4 && Position.Y < Game1.Camera.Center.Y + 125 * 4))
                return;

            // The particle starts at a random x within 96 of the centre and drifts upward at 0.5
            // to 1.5.
            Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), -4), new Vector2(0, -0.5f-(float)Game1.RandomNumber.NextDouble()), 1, 1, Game1.RandomNumber.Next(222, 300), new Color(0, 255, 0), 1, "square", 70.6456f, Game1.RandomNumber.Next(4, 10)));

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 0;
                    }
                }

                if (!isDropping)
                {
                    //wait to drop
                    if (wTimer < waitTime)
                    {
                        wTimer += gameTime.ElapsedGameTime.Milliseconds;
                    }
                    else
                    {
                        //drop
                        isDropping = true;
                        // Trace with dropAmount 3: droppingTimer 7 counts down to 6, 4 and 2, each
                        // starting a lift, skips 5 and 3, and ends the burst at 1, giving 3
                        // slimes; no decrement happens while a lift runs.
                        droppingTimer = dropAmount * 2 + 1;
                    }
                }
                else
                {
                    // Once totalEnemies reaches 0 this branch is skipped and isDropping stays
                    // true, so no later burst starts.
                    if (totalEnemies > 0)
                    {
                        // Above 300 enemies, setting droppingTimer to 2 makes the next decrement
                        // reach 1, odd and below 2, which ends the burst without a new lift; a
                        // lift already running still completes.
                        if (Game1.CurrentLevel.Enemies.Count > 300)
                            droppingTimer = 2;

                        if (liftingY > 0)
                        {
                            liftingY++;
                            // liftingY grows by one per update, not per millisecond, so a rise
                            // lasts 64 updates.
                            if (liftingY > 63)
                            {
                                Enemy e = new Enemy();
                                if (direction == 1)
                                    e = new BasicSlime(Position - new Vector2(Size.X / 2, 0) + new Vector2(liftingX, -32), new Vector2(1.5f, 0), 1);
                                else
                                    e = new BasicSlime(Position - new Vector2(Size.X / 2, 0) + new Vector2(liftingX, -32), new Vector2(-1.5f, 0), -1);

                                e.Zdepth = Game1.RandomNumber.Next(65, 80) + Game1.RandomNumber.Next(1000) / 1000.0f;

                                Game1.CurrentLevel.Enemies.Add(e);

                                totalEnemies--;

                                liftingX = 0;
                                liftingY = 0;
                            }
                        }
                        else
                        {
                            droppingTimer--;
                            if (droppingTimer % 2 == 0)
                            {
                                // Next(0, 128) gives 0 to 127, so liftingX runs 32 to 159, at
                                // least 32 from either end of the 192-pixel puddle.
                                liftingX = 32 + Game1.RandomNumber.Next(0, (int)Size.X - 64);
                                liftingY = 1;
                                Game1.playSoundCue("blank020", Game1.Camera.Center);
                                if (Game1.RandomNumber.Next(2) == 1)
                                    direction = 1;
                                else
                                    direction = -1;
                            }

                            if (droppingTimer < 2)
                            {
                                isDropping = false;
                                wTimer = 0;
                            }
                        }

                    }

                }
            
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(puddleLeft, Position + new Vector2(-Size.X/2,-4), new Rectangle(Frame * 16, 0, 16, 4), Color.White, 0, new Vector2(0), new Vector2(4, 4), SpriteEffects.None, Zdepth);
            // With width 192, (192 - 128) / 64 = 1 middle piece at -32; the 64-pixel caps sit at
            // -96 and +32, covering -96 to 96.
            for (int i = ((int)Size.X - 128) / 64, k = 0; k < i; k++)
            { //spawn middles
                spriteBatch.Draw(puddleMiddle, Position + new Vector2(-(Size.X - 128)/2 + k*64, -4), new Rectangle(Frame * 16, 0, 16, 4), Color.White, 0, new Vector2(0), new Vector2(4, 4), SpriteEffects.None, Zdepth);
            }
            spriteBatch.Draw(puddleRight, Position + new Vector2(Size.X / 2-64, -4), new Rectangle(Frame * 16, 0, 16, 4), Color.White, 0, new Vector2(0), new Vector2(4, 4), SpriteEffects.None, Zdepth);

            if (liftingY > 0)
            {
                SpriteEffects see = SpriteEffects.None;
                if (direction != 1)
                    see = SpriteEffects.FlipHorizontally;

                // The source height 16 + liftingY / 4 grows from 16 to 32 rows while the drawn y
                // 32 - liftingY rises from 31 to -32, so the slime emerges upward and ends where
                // Update spawns it.
                spriteBatch.Draw(Sprite, Position - new Vector2(Size.X / 2, 0) + new Vector2(liftingX, 32 - liftingY), new Rectangle(0, 0, 48, 16 + liftingY / 4), Color.White, 0, new Vector2(24), 4, see, Zdepth - 3.76f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Fixed offsets and frame 0 match the default 192-pixel width.
            spriteBatch.Draw(puddleLeft, position + new Vector2(-24 * 4, -4), new Rectangle(0, 0, 16, 4), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(puddleMiddle, position + new Vector2(-8 * 4, -4), new Rectangle(0, 0, 16, 4), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(puddleRight, position + new Vector2(8 * 4, -4), new Rectangle(0, 0, 16, 4), Color.White, 0, new Vector2(0), 4, SpriteEffects.None, Zdepth);
        }
    }
}
