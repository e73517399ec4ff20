/*
 * A player boomerang that flies out at twice its velocity while its vertical speed is damped, then
 * turns back, steering toward the player until it touches them and is removed. Both phases run
 * enemy and breakable-block collision on every update. GridCollision2 kills the boomerang, with a
 * deflect sound and a giblet, when it overlaps a solid tile or a LockDoor that is on. Draw always
 * uses the shared boomerang texture, four frames wide.
 */
using System;
using System.Linq;
using SYSAZA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    class Bullet_P_BoomerangY : Projectile
    {
        /// <summary>
        /// Builds up twice the elapsed milliseconds, so the outward phase ends once it reaches
        /// 1000, after about 500 ms of game time.
        /// </summary>
        float waitBeforeSlowdown;
        /// <summary>
        /// Set once to the negated starting vertical speed; it stays 0 and is tried again on later
        /// updates while that speed is 0.
        /// </summary>
        float reverseY;
        int startX;
        public Bullet_P_BoomerangY(Vector2 position, Vector2 velocity)
        {
            this.Position = position;
            this.startX = (int)position.X;
            this.Velocity = velocity;
            this.Zdepth = (69) - ((float)(Game1.RandomNumber.Next(100)) / 100f);
            this.Width = 16;
            this.Height = 16;
            this.Power = 1;
        }

        public override void KillProjectile(int x,int y)
        {
        }
        public void KillProjectileThis(int x, int y)
        {
            Alive = false;
            // Next(-40, -30) gives -40 to -31, so the giblet starts with an upward speed of -4.0
            // to -3.1 and half the boomerang's horizontal speed, reversed.
            Game1.giblets.Add(new Giblet(this.Position, new Vector2(-(this.Velocity.X/2), (Game1.RandomNumber.Next(-40,-30)/10f)), 32, 32, this.Velocity.X, Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 88));
        }

        public override void Update(GameTime gameTime)
        {
            // Velocity is doubled when it is applied, so the boomerang covers twice its stored
            // speed on each update.
            Position += Velocity*2f;


            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // A frame lasts just over 50 ms, and the animation loops through frames 0 to 3.
            if (Timer > 50f)
            {
                Timer = 0f;
                Frame++;
                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            if (waitBeforeSlowdown < 1000f)
            {
                waitBeforeSlowdown += (gameTime.ElapsedGameTime.Milliseconds*2);
                if (reverseY == 0f)
                {
                    reverseY = Velocity.Y * -1f;
                }
                // Both checks run in the same pass, so a speed not divisible by 0.2 settles near
                // zero rather than on it: 0.3 becomes 0.1, after which each update goes 0.1 to
                // -0.1 and back to 0.1.
                if (Velocity.Y > 0f)
                {
                    Velocity.Y -= 0.2f;
                }
                if (Velocity.Y < 0f)
                {
                    Velocity.Y += 0.2f;
                }
            }
            else 
            {
                // The boomerang gains 0.5 per update toward the player's Y. Once the -5 limit
                // blocks that branch, the else branch adds 0.5 instead, so the speed stays near
                // the limit.
                if (Position.Y > Game1.player.position.Y && Velocity.Y >= -5f)
                {
                    Velocity.Y -= 0.5f;
                }
                else if (Velocity.Y <= 5f)
                {
                    Velocity.Y += 0.5f;
                }


                // Horizontal steering follows the same pattern, with a ±5 limit.
                if (Position.X > Game1.player.position.X && Velocity.X > -5f)
                {
                    Velocity.X -= 0.5f;
                }
                else if (Velocity.X < 5f)
                {
                    Velocity.X += 0.5f;
                }


                // A catch uses a 16 by 16 box centred on the boomerang and ends it without a
                // giblet or a sound.
                Rectangle playerBounds = Game1.player.GetRectangle();
                Rectangle nBounds = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

                if (playerBounds.Intersects(nBounds))
                {
                    Alive = false;
                }
            }

            EnemyCollision();
            BreakBlockCollision();
        }
        public virtual void GridCollision2()
        {
            int height = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int width = Game1.CurrentLevel.Grid_Collision.GetLength(1);


            // As elsewhere, the exclusive ends limit the scan to the tile under the boomerang and
            // the one before it on each axis.
            int xStart = (int)(Position.X / Game1.TileSize) - 1;
            int xEnd = (int)(Position.X / Game1.TileSize) + 1;

            int yStart = (int)(Position.Y / Game1.TileSize) - 1;
            int yEnd = (int)(Position.Y / Game1.TileSize) + 1;
            if (xStart < 0)
            {
                xStart = 0;
            }
            if (xEnd > width)
            {
                xEnd = width;
            }
            if (yStart < 0)
            {
                yStart = 0;
            }
            if (yEnd > height)
            {
                yEnd = height;
            }

            Rectangle projectileBounds = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            for (int i = yStart; i < yEnd; i++)
            {
                for (int j = xStart; j < xEnd; j++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1)
                    {

                        Rectangle _rect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (projectileBounds.Intersects(_rect) || _rect.Contains(projectileBounds))
                        {
                            Game1.playSoundCue("bulletDeflect", Position);
                            // The loops keep running after a hit, so every overlapping solid tile
                            // calls KillProjectileThis and adds another giblet.
                            KillProjectileThis(j, i);
                        }

                    }
                }
            }
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                // Only doors that are on block the boomerang. A door's box is 64 wide, starts at
                // its position and is as tall as its Size.Y.
                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor && ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON == true)
                {
                    Rectangle _r = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);
                    if (_r.Intersects(projectileBounds))
                    {
                        Game1.playSoundCue("bulletDeflect", Position);
                        KillProjectileThis(0, 0);
                        // The method returns at the first blocking door, so a door hit adds one
                        // giblet at most.
                        return;
                    }
                }


            }
        }



        public override void Draw(SpriteBatch spriteBatch)
        {
            // An origin of (8, 8) centres the 16-pixel frame on the position before the 4x scale
            // is applied.
            spriteBatch.Draw(Game1.Texturer.bulletPboomerang, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(8, 8), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
