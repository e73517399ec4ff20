/*
 * A small flying enemy that homes in on the player with random drift, collides with solid tiles,
 * and explodes when it touches the player or takes any projectile hit. Update runs once per frame:
 * it refreshes the drift, animates, applies friction and homing acceleration, and checks player
 * contact. It then moves and resolves tile collisions one axis at a time before handing off to
 * Enemy.Update. Position is the centre of a 30×50 box, which both collision passes and the centred
 * sprite origin rely on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class DroneBotMini : Enemy
    {
        /// <summary>
        /// Drift added on top of homing during the first part of each timer cycle; re-rolled
        /// whenever randomMoveTimer runs out.
        /// </summary>
        Vector2 randomMoveVelocity = new Vector2(0, 0);
        /// <summary>
        /// Counts frames down; starting at 60 means the first drift roll happens after 60 updates.
        /// </summary>
        int randomMoveTimer = 60;
        public DroneBotMini(Vector2 pos)
        {
            Name = "DroneBotMini";
            Position = pos;
            StartPosition = pos;

            Velocity = new Vector2(0, 0);

            Size = new Vector2(30, 50);
            // Base depth 65 plus a whole part from 0 to 9 and a fraction from 0.00 to 0.99. Each
            // drone gets a depth in [65, 75), so overlapping drones rarely share one.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f; ;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/DroneBot/drone-8x10-2");
            // Any projectile hit sets Health straight to 0, so this value matters only as being
            // above 0.
            Health = 3;
        }

        public override void onCollision()
        {
            // Knocks the player away from the drone, for 6 damage either way. A drone right of
            // player.X + 32 pushes the player left with (-10, -12); otherwise it pushes right with
            // (10, -12).
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(6, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(6, new Vector2((10), -12), 0);
        }

        public override void ProjectileCollision (Projectile projectile)
        {
            // One hit kills: health drops to 0 and the projectile is consumed. The Health > 0
            // guard means later projectiles are not consumed by an already-dead drone.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                Health = 0;
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (randomMoveTimer > 0)
            {
                randomMoveTimer--;
                // Reaching 0 re-rolls each drift axis to a value in -2.0..1.9 (Next's upper bound
                // is exclusive) and restarts the timer at 60..89 frames. The timer therefore
                // cycles forever and never stays at 0.
                if (randomMoveTimer < 1)
                {
                    randomMoveVelocity = new Vector2(Game1.RandomNumber.Next(-20, 20) / 10f, Game1.RandomNumber.Next(-20, 20) / 10f);
                    randomMoveTimer = Game1.RandomNumber.Next(60, 90);
                }
            }

            // Accumulates elapsed milliseconds and toggles between frames 0 and 1 once more than
            // 80 ms have built up.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 80)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                    Frame = 0;
            }
            

            // Friction of 0.1 per axis per frame, pulling velocity toward zero.
            if (Velocity.X > 0)
                Velocity.X -= 0.1f;
            if (Velocity.X < 0)
                Velocity.X += 0.1f;
            if (Velocity.Y > 0)
                Velocity.Y -= 0.1f;
            if (Velocity.Y < 0)
                Velocity.Y += 0.1f;


            // Homing with a dead zone. There is no horizontal push while Position.X lies between
            // player.X + 16 and player.X + 48, and no vertical push while Position.Y lies between
            // player.Y + 8 and player.Y + 56. Each push adds 0.2 per frame.
            if (Game1.player.position.X + 48 < Position.X)
                Velocity.X -= .2f;
            else if (Game1.player.position.X + 16 > Position.X)
                Velocity.X += .2f;
            if (Game1.player.position.Y + 8 > Position.Y)
                Velocity.Y += .2f;
            else if (Game1.player.position.Y + 56 < Position.Y)
                Velocity.Y -= .2f;


            // Caps homing speed at 3.5 on each axis.
            if (Velocity.X > 3.5f)
                Velocity.X = 3.5f;
            if (Velocity.X < -3.5f)
                Velocity.X = -3.5f;
            if (Velocity.Y > 3.5f)
                Velocity.Y = 3.5f;
            if (Velocity.Y < -3.5f)
                Velocity.Y = -3.5f;

            // The contact box is 20×40, smaller than the 30×50 tile box. Overlapping the player's
            // 48×64 rectangle destroys the drone immediately.
            Rectangle dRec = new Rectangle((int)Position.X - 10, (int)Position.Y - 20, 20, 40);
            Rectangle pRec = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y, 48, 64);
            if (dRec.Intersects(pRec))
                Die();

            // A Velocity.X of exactly 0 counts as moving right and flips the sprite.
            if (Velocity.X < 0)
                Se = SpriteEffects.None;
            else
                Se = SpriteEffects.FlipHorizontally;


            
            //y AXIS
            if (randomMoveTimer > 30)
            {
                // While randomMoveTimer is above 30, the early part of each cycle, drift is added
                // and homing is halved. Otherwise only full homing applies. The X move below
                // follows the same rule.
                Position.Y += randomMoveVelocity.Y;
            Position.Y += Velocity.Y / 2;
            }
            else
                Position.Y += Velocity.Y;
            // GetLength(0) is rows (y) and GetLength(1) is columns (x), matching the [y, x]
            // indexing below.
            int gridy = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gridx = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // Covers the tiles from one before to one after the drone's tile on each axis (the end
            // is exclusive), clamped to the grid. It is computed after the Y move and reused for
            // the X pass.
            int xStartPos = (int)(Position.X / Game1.TileSize) - 1;   //Get the area to check around the drone
            int xEndPos = (int)(Position.X / Game1.TileSize) + 2;
            int yStartPos = (int)(Position.Y / Game1.TileSize) - 1;
            int yEndPos = (int)(Position.Y / Game1.TileSize) + 2;

            if (xStartPos < 0)    //Keep in bounds
                xStartPos = 0;
            if (xEndPos > gridx)
                xEndPos = gridx;
            if (yStartPos < 0)
                yStartPos = 0;
            if (yEndPos > gridy)
                yEndPos = gridy;

            // The tile box is the full Size centred on Position; grid values 1, 5 and 6 count as
            // solid.
            dRec = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
            for (int y = yStartPos; y < yEndPos; y++)   //Check Y Axis
            {
                for (int x = xStartPos; x < xEndPos; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        pRec = new Rectangle((int)(x * Game1.TileSize), (int)(y * Game1.TileSize), Game1.TileSize, Game1.TileSize);
                        if (dRec.Intersects(pRec))
                        {
                            // If the drone's top edge is below the tile's top, it came from below
                            // and is placed with its top at the tile's bottom; for tile row 3 the
                            // centre becomes 4 × TileSize + 25. Otherwise its bottom edge is set
                            // on the tile's top. Vertical speed is zeroed either way.
                            if (Position.Y - Size.Y / 2f > y * Game1.TileSize)
                            {
                                Velocity.Y = 0;
                                Position.Y = y * Game1.TileSize + Game1.TileSize + Size.Y / 2f;
                            }
                            else
                            {
                                Position.Y = y * Game1.TileSize - Size.Y / 2f;
                                Velocity.Y = 0;
                            }
                        }
                    }
                }
            }
            //X AXIS
            if (randomMoveTimer > 30)
            {
                Position.X += randomMoveVelocity.X;
                Position.X += Velocity.X / 2;
            }
            else
                Position.X += Velocity.X;

            dRec = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
            for (int y = yStartPos; y < yEndPos; y++)   //Check X Axis
            {
                for (int x = xStartPos; x < xEndPos; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {
                        pRec = new Rectangle((int)(x * Game1.TileSize), (int)(y * Game1.TileSize), Game1.TileSize, Game1.TileSize);
                        if (dRec.Intersects(pRec))
                        {
                            // A centre right of the tile's left edge pushes the drone out to the
                            // right; otherwise it goes out to the left. Velocity.X is set to ±2
                            // away from the wall, so the drone bounces instead of stopping.
                            if (Position.X > x * Game1.TileSize)
                            {
                                Position.X = x * Game1.TileSize + Game1.TileSize + Size.X / 2;
                                Velocity.X = 2;
                            }
                            else
                            {
                                Position.X = x * Game1.TileSize - Size.X / 2;
                                Velocity.X = -2;
                            }
                        }
                    }
                }
            }


            base.Update(gameTime);
        }

        public override void Die()
        {
            Alive = false;
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
                // Source frames are 8×10 pixels side by side. Origin (4, 5) centres the frame on
                // Position, and scale 4 draws it at 32×40. Position is truncated to whole pixels.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X,(int)Position.Y), new Rectangle(Frame * 8, 0, 8, 10), Color.White, 0, new Vector2(8 / 2, 10 / 2), new Vector2(4,4), Se, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
                // Same frame and scaling as the other overload, drawn at the given pos without
                // truncation.
                spriteBatch.Draw(Sprite, pos, new Rectangle(Frame * 8, 0, 8, 10), Color.White, 0, new Vector2(8 / 2, 10 / 2), new Vector2(4, 4), Se, Zdepth);
        }
    }
}
