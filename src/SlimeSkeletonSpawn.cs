/*
 * Spawns SlimeSkeleton enemies from a 192x16 bar, but only while it is within 900 px horizontally
 * and 500 px vertically of the camera centre. It alternates between waiting waitTime ms and a
 * dropping phase that releases dropAmount enemies, each after a 63-frame lift. This continues
 * until totalEnemies is used up. Outside camera range nothing advances, not even the animation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class SlimeSkeletonSpawn : Enemy
    {
        public float wTimer = 0f;
        public Boolean isDropping = false;
        /// <summary>
        /// Counts half-steps of a drop. It is set to dropAmount*2+1 and decremented on idle frames.
        /// Each even value starts a lift, and reaching 1 ends the phase. Example: dropAmount 2
        /// gives 5, with lifts at 4 and 2 and a stop at 1.
        /// </summary>
        public int droppingTimer = 0;

        private int liftingY;
        private int liftingX;

        public int waitTime = 5000;
        public int dropAmount = 1;
        public int totalEnemies = 15;

        public SlimeSkeletonSpawn(Vector2 position)
        {
            Name = "SlimeSkeletonSpawn";

            Position = position;
            StartPosition = position;
            Health = 10;

            Size = new Vector2(192f, 16f);
            Zdepth = 93f + (((float)Game1.RandomNumber.Next(100))/100);
        }

        public override void Update(GameTime gameTime)
        {
            if (Position.X > Game1.Camera.Center.X - 900f && Position.X < Game1.Camera.Center.X + 900f &&
                    Position.Y > Game1.Camera.Center.Y - 500f && Position.Y < Game1.Camera.Center.Y + 500f)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3) { Frame = 0; }
                }

                Enemy newAddition;

                if (isDropping)
                {
                    if (totalEnemies > 0)
                    {
                        // More than 200 enemies in the level forces droppingTimer to 2. At the
                        // next idle frame it then falls to 1 and the phase ends, though a lift
                        // already under way still finishes and spawns.
                        if (Game1.CurrentLevel.Enemies.Count > 200)
                        {
                            droppingTimer = 2;
                        }

                        // liftingY counts from 1 to 64, one step per frame. Past 63, the enemy is
                        // added 36 pixels above Position with depth 65 to 80.999, and both
                        // counters reset.
                        if (liftingY > 0)
                        {
                            liftingY++;

                            if (liftingY > 63)
                            {
                                newAddition = new SlimeSkeleton(Vector2.Zero);
                                newAddition.Position = Position - new Vector2(0, 36);
                                newAddition.Zdepth = Game1.RandomNumber.Next(65, 80) + Game1.RandomNumber.Next(1000) / 1000f;
                                Game1.CurrentLevel.Enemies.Add(newAddition);
                                totalEnemies--;

                                liftingX = 0;
                                liftingY = 0;
                            }
                        }
                        else
                        {
                            droppingTimer--;

                            if (droppingTimer%2 == 0)
                            {
                                // With Size.X 192 this is 32 + Next(0, 128), giving 32 to 159.
                                // Direction is then chosen 50/50.
                                liftingX = 32 + Game1.RandomNumber.Next(0, (int)Size.X - 64);
                                liftingY = 1;

                                if (Game1.RandomNumber.Next(2) == 1)
                                {
                                    direction = 1;
                                }
                                else
                                {
                                    direction = -1;
                                }
                            }

                            if (droppingTimer < 2)
                            {
                                isDropping = false;
                                wTimer = 0f;
                            }
                        }
                    }
                }
                else
                {
                    // wTimer is reset only when a dropping phase ends. Once totalEnemies reaches
                    // 0, isDropping stays true and the spawner takes no further action.
                    if (wTimer < waitTime)
                    {
                        wTimer += gameTime.ElapsedGameTime.Milliseconds;
                    }
                    else
                    {
                        isDropping = true;
                        droppingTimer = (dropAmount * 2) + 1;
                    }
                }
            }

            return;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The origin sits at half the width, so Position is the bar's top-centre. It is drawn
            // regardless of camera range.
            spriteBatch.Draw(Game1.square, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.White, 0f, new Vector2((int)Size.X/2, 0), 1f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Game1.square, position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.White, 0f, new Vector2((int)Size.X / 2, 0), 1f, SpriteEffects.None, Zdepth);
        }
    }
}
