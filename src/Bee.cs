/*
 * A homing bee enemy. It turns toward the player's centre, speeds up, drifts at random and is
 * pushed out of solid tiles. It explodes when it touches the player, when any projectile hits it,
 * when its lifetime runs out, or when the player dies. Each Update runs the drift timer, the
 * animation, the steering, the speed ramp, a particle, the contact check, a Y move resolved
 * against the grid, an X move resolved the same way, and the facing, then calls base.Update. The
 * rotation from steering drives both movement and facing, and Draw reads the Frame and Se that
 * Update set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Bee : Enemy
    {
        /// <summary>
        /// Random drift added to the position while randomMoveTimer is above 30. Next(-20, 20)
        /// excludes 20, so each component runs from -2.0 to 1.9 pixels per update. It stays zero
        /// until the first reroll.
        /// </summary>
        Vector2 randomMoveVelocity = new Vector2(0f, 0f);
        /// <summary>
        /// Counts down one per update and rerolls the drift at zero, restarting at 60–89. Because
        /// drift only applies while the timer is above 30, a restart at 75 means 45 updates of
        /// drift and then 30 without. The first 30 updates drift by zero.
        /// </summary>
        int randomMoveTimer = 60;

        /// <summary>
        /// Heading in degrees, wrapped back into range each steering update. It goes through
        /// ToRadians and AngleToVector for both movement and sprite facing, and the constructor
        /// overwrites the 90.
        /// </summary>
        public float rotation = 90;
        float desiredRotation = 90;

        /// <summary>
        /// Multiplier on the heading vector. It grows 0.11 per update while under 5, so it passes 5
        /// after 37 updates and holds at 5.07.
        /// </summary>
        float velocityPower = 1f;

        /// <summary>
        /// Decremented every update. Steering starts once it drops below 1, after 10 updates, and
        /// the bee dies once it is below -600, i.e. 611 updates after spawning.
        /// </summary>
        int waitTimer = 10;

        //===============================================================
        // Constructor
        //===============================================================
        public Bee(Vector2 pos, float rot)
        {
            Name = "Bee";

            Position = pos;
            StartPosition = pos;

            Velocity = new Vector2(0f, 0f);
            Size = new Vector2(59f, 50f);

            // Gives each bee a layer between 65.00 and 74.99, so overlapping bees draw in a fixed
            // order.
            Zdepth = (float)65 + (Game1.RandomNumber.Next(1000) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BeeHive/bee-13x12-3");

            // Hits never count this down one at a time, because ProjectileCollision sets it
            // straight to 0.
            Health = 3;

            rotation = rot;
        }
        //===============================================================
        // Collsion
        //===============================================================
        public override void onCollision()
        {
            // Contact only matters while the player is alive. The bee dies first and then deals 8
            // damage.
            if (Game1.player.Health > 0)
            {
                Die();

                // The player's centre is taken as X + 32. A bee right of it knocks the player left
                // with (-10, -12), otherwise right with (10, -12).
                if (this.Position.X > Game1.player.position.X + 32)
                {
                    Game1.player.DamagePlayer(8, new Vector2(-10f, -12f), 0);
                }
                else
                {
                    Game1.player.DamagePlayer(8, new Vector2(10f, -12f), 0);
                }
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Once health is zero, further projectiles are not consumed and replay no sound.
            if (Health > 0)
            {
                Game1.playSoundCue("blank042", Position);

                DamageTimer = 100;
                // Any single hit zeroes health whatever it started at. This method does not call
                // Die.
                Health = 0;
                projectile.KillProjectile(0, 0);
            }
        }
        //===============================================================
        // Update
        //===============================================================
        public override void Update(GameTime gameTime)
        {
            //==================================
            // Random Chance to Change Movement
            //==================================
            if (randomMoveTimer > 0)
            {
                randomMoveTimer--;
                if (randomMoveTimer < 1)
                {
                    randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-20, 20) / 10f, Game1.RandomNumber.Next(-20, 20) / 10f);
                    randomMoveTimer = Game1.RandomNumber.Next(60, 90);
                }
            }

            //====================================
            // Animation
            //====================================
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Three frames, each held for 80 ms of game time: 0, 1, 2, then back to 0.
            if (Timer > 80)
            {
                Timer = 0;
                Frame += 1;

                if (Frame > 2)
                    Frame = 0;
            }

            //====================================
            // Targetting
            //====================================
            waitTimer--;
            if (waitTimer < -600)
            {
                Die();
            }
            // Before this the bee keeps the heading it was constructed with.
            if (waitTimer < 1)
            {
                // Atan2 gets (player centre X − bee X) as its y argument and (bee Y − player
                // centre Y) as x. So 0° means the player is straight above and angles grow
                // clockwise on screen: a player directly right gives Atan2(d, 0) = 90°, and one
                // directly below gives 180°.
                desiredRotation = (float)Math.Atan2((((int)Position.X) - (((int)Game1.player.position.X) + 32)) * (-1), (((int)Position.Y) - (((int)Game1.player.position.Y) + 32)));
                desiredRotation = MathHelper.ToDegrees(desiredRotation);
                // Atan2 returns -180..180 degrees, so negative values are shifted into 0..360 to
                // compare with rotation.
                if (desiredRotation < 0)
                    desiredRotation += 360;

                float oAngle = rotation;

                // Within 3° it snaps to the target, so 2° steps don't oscillate around it.
                if (desiredRotation - oAngle < 3 && desiredRotation - oAngle > -3)
                {
                    rotation = desiredRotation;
                }
                else
                {
                    // Otherwise it turns 2° the shorter way round. For rotation 10 and target 350
                    // the difference is 340, above 182, so rotation drops to 8 and the next steps
                    // cross 0. A difference between 178 and 182 matches neither branch, so the
                    // heading holds for that update.
                    if (desiredRotation > oAngle)
                    {
                        if (desiredRotation - oAngle < 178)
                        {
                            rotation += 2f;
                        }
                        else if (desiredRotation - oAngle > 182)
                        {
                            rotation -= 2f;
                        }
                    }
                    else
                    {
                        if (oAngle - desiredRotation < 178)
                        {
                            rotation -= 2f;
                        }
                        else if (oAngle - desiredRotation > 182)
                        {
                            rotation += 2f;
                        }
                    }
                }

                // Brings a step across 0/360 back into range. Exactly 360 is left unchanged.
                if (rotation > 360)
                    rotation -= 360;
                if (rotation < 0)
                    rotation += 360;
            }



            //===================================
            // Velocity
            //==================================
            if (velocityPower < 5)
            {
                velocityPower += 0.11f;
            }

            //======================================
            // Particle
            //======================================
            for (int i = 0; i < 1; i++)
            {
                // One blue particle per update at the bee's position, moving horizontally by the
                // base direction value, leaving a trail.
                Game1.particles.Add(new Particle(Position, new Vector2((float)direction, 0), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(222, 255), new Color(60, 180, 235), 1, "square", (Game1.RandomNumber.Next(6000, 7000) / 100f), 5));
            }

            //====================================
            // Collision with Player
            //===============================
            Rectangle bBoxBody = new Rectangle((int)Position.X - 10, (int)Position.Y - 20, 20, 40);
            // A small 20x40 box around the bee against a 48x64 box starting 8 px right of
            // player.position. Overlap here only kills the bee; the damage is dealt in
            // onCollision.
            Rectangle bBoxPlayer = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y, 48, 64);

            if (Game1.player.Health > 0 && bBoxBody.Intersects(bBoxPlayer))
            {
                Die();
            }

            //====================================
            // Random Movement
            //==================================
            if (randomMoveTimer > 30)
            {
                // Vertical drift goes in before the heading step, so the tile pass below corrects
                // both.
                Position.Y += randomMoveVelocity.Y;
            }
            //===========================================
            // Velocity | Ailgn Position | Grid-Collision
            //===========================================
            #region Grid-Collision Y
            Position.Y += AngleToVector(MathHelper.ToRadians(rotation)).Y * velocityPower;

            // The grid is indexed [row, column], so dimension 0 is the height in tiles and
            // dimension 1 the width.
            int mapHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int mapWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // Scan window from one tile before the tile under the centre to one after, with maxX
            // and maxY exclusive. It is computed after the Y move and reused for the X pass.
            int minX = (int)(Position.X / (float)Game1.TileSize) - 1;
            int maxX = (int)(Position.X / (float)Game1.TileSize) + 2;
            int minY = (int)(Position.Y / (float)Game1.TileSize) - 1;
            int maxY = (int)(Position.Y / (float)Game1.TileSize) + 2;

            // Clamps the window so bees near the map edge don't index outside the grid.
            if (minX < 0)
                minX = 0;
            if (maxX > mapWidth)
                maxX = mapWidth;
            if (minY < 0)
                minY = 0;
            if (maxY > mapHeight)
                maxY = mapHeight;

            // Uses the full 59x50 size centred on Position, larger than the contact box above.
            bBoxBody = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int y = minY; y < maxY; y++)
            {
                for (int x = minX; x < maxX; x++)
                {
                    // Tile codes 1, 5 and 6 block the bee; any other value is passed through.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        // bBoxPlayer is reused here to hold the tile's rectangle.
                        bBoxPlayer = new Rectangle((int)x * Game1.TileSize, (int)y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (bBoxBody.Intersects(bBoxPlayer))
                        {
                            // A centre below the tile's top puts the bee under the tile, half its
                            // height (25) past the tile bottom. Otherwise it rests on top, at y *
                            // TileSize − 25.
                            if (Position.Y > y * Game1.TileSize)
                            {
                                Velocity.Y = 0;
                                Position.Y = (y * Game1.TileSize + Game1.TileSize + (Size.Y / 2));
                            }
                            else
                            {
                                Position.Y = (y * Game1.TileSize - (Size.Y / 2));
                                Velocity.Y = 0;
                            }
                        }
                    }
                }
            }
            #endregion
            //====================================
            // Random Movement
            //==================================
            if (randomMoveTimer > 30)
            {
                // Horizontal drift follows the same timer rule as the vertical drift and goes in
                // before the X heading step.
                Position.X += randomMoveVelocity.X;
            }
            //====================
            // Grid-Collision X
            //==================
            #region Grid-Collision X
            Position.X += AngleToVector(MathHelper.ToRadians(rotation)).X * velocityPower;

            // Rebuilt after the Y correction, so the X pass sees the settled Y.
            bBoxBody = new Rectangle((int)Position.X - ((int)Size.X / 2), (int)Position.Y - ((int)Size.Y / 2), (int)Size.X, (int)Size.Y);
            for (int y = minY; y < maxY; y++)
            {
                for (int x = minX; x < maxX; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        bBoxPlayer = new Rectangle((int)x * Game1.TileSize, (int)y * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (bBoxBody.Intersects(bBoxPlayer))
                        {
                            // The same push-out as the Y pass, using half the width (29.5).
                            if (Position.X > x * Game1.TileSize)
                            {
                                Position.X = (x * Game1.TileSize + Game1.TileSize + (Size.X / 2));
                                Velocity.X = 0;
                            }
                            else
                            {
                                Position.X = (x * Game1.TileSize - (Size.X / 2));
                                Velocity.X = 0;
                            }
                        }
                    }
                }
            }
            #endregion
            //Direction
            if (AngleToVector(MathHelper.ToRadians(rotation)).X > 0)
            {
                // Facing follows the heading's X component; zero or negative flips the sprite.
                Se = SpriteEffects.None;
            }
            else
            {
                Se = SpriteEffects.FlipHorizontally;
            }
            #region Death
            // Every bee removes itself once the player has no health.
            if (Game1.player.Health < 1)
            {
                Die();
            }
            #endregion

            base.Update(gameTime);
        }
        //===============================================================
        // Death
        //===============================================================
        public override void Die()
        {
            // Marks the bee dead and spawns an explosion and sound. It does not remove the bee
            // from any list itself.
            Alive = false;
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);
        }
        //===============================================================
        // Draw
        //===============================================================
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Takes the 13x12 source cell at column Frame, centres it at (6, 6) and scales it by
            // 4, drawn at the position truncated to whole pixels.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * (13), 0, (13), (12)), Color.White, 0f, new Vector2(6, 6), 4f, Se, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Same drawing, but at a position the caller supplies.
            spriteBatch.Draw(Sprite, pos, new Rectangle(Frame * (13), 0, (13), (12)), Color.White, 0f, new Vector2(6, 6), 4f, Se, Zdepth);
        }
    }
}
