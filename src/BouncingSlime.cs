/*
 * A hopping slime enemy that waits on the ground, then jumps toward the player at random
 * intervals. Each Update applies gravity, advances the sprite row for idle, rising or falling, and
 * counts down waitTimer before launching a jump. It then moves vertically and resolves against
 * nearby collision tiles and level objects, and only after that moves horizontally and resolves
 * again. The onGround flag set during the vertical pass decides whether the countdown runs and
 * whether the slime turns to face the player. Contact damages the player, projectile hits lower
 * Health, and Die scatters giblets.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class BouncingSlime : Enemy
    {
        /// <summary>
        /// Set only by the vertical collision passes in Update and cleared at the start of each of
        /// them, so it reflects the current frame's landing.
        /// </summary>
        public bool onGround;
        /// <summary>
        /// Milliseconds left before the next jump, starting anywhere from 250 to 749 so slimes
        /// spawned together do not hop in sync.
        /// </summary>
        public float waitTimer = (float)Game1.RandomNumber.Next(250, 750);
        public BouncingSlime(Vector2 pos)
        {
            Name = "BouncingSlime";
            Position = pos;
            StartPosition = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(38, 38);
            // Draw depth lands between 65.00 and 74.99: a whole part of 65 to 74 plus a hundredths
            // fraction, which keeps overlapping slimes from sharing a depth.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + ((float)Game1.RandomNumber.Next(100) / 100f);
            Health = 3;
            direction = 1;
        }
        /// <summary>
        /// Knocks the player away from the slime, comparing against the player's X plus 32. A slime
        /// to the right of that point pushes the player left with (-10, -12), otherwise right with
        /// (10, -12); both cost 1 point.
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(1, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(1, new Vector2(10, -12), 0);
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // A hit counts only while DamageTimer is below 1. Setting it to 100 ignores further
            // hits until it falls below 1 again.
            if (Health > 0 && DamageTimer < 1)
            {
                    // KICKOFF SOUND EFFECT
                    Game1.playSoundCue("hero_takeDamage", Position);

                    DamageTimer = 100;
                    Health -= projectile.Power;
                    projectile.MakeParticlesG(Position, 0);
                    // Charged regular bullets are not destroyed on contact, so they carry on
                    // through the slime; every other projectile is killed here.
                    if (!(projectile is Bullet_P_RegularCharged))
                    {
                        projectile.KillProjectile(0, 0);
                    }
            }
        }
        public override void Update(GameTime gameTime)
        {
            // Gravity adds 0.5 per frame while airborne and stops once speed reaches 12. Launch
            // speeds are whole numbers, so a fall tops out at exactly 12.
            if (!onGround)
            {
                if (Velocity.Y < 12)
                {
                    Velocity.Y += .5f;
                }
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Row 0 is the idle loop, alternating frames 0 and 1 every 200 ms. Row 1 (rising) and
            // row 2 (falling) step every 50 ms and stop on their last frame, 3 and 1.
            if (Row == 0)
            {
                if (Timer > 200f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (Row == 1)
            {
                if (Timer > 50f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 3;
                    }
                }
            }
            else if (Row == 2)
            {
                if (Timer > 50f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 1;
                    }
                }
            }
            // Switches from the rising row to the falling row once the jump passes its peak and Y
            // velocity turns positive.
            if (Velocity.Y > 0 && Row == 1)
            {
                Row = 2;
                Frame = 0;
            }
            // On levels whose name contains "pipes", the countdown runs only while grounded and
            // lower on screen than the player (greater Y). Everywhere else it runs whenever the
            // slime is grounded.
            if (Game1.CurrentLevel.name.Contains("pipes"))
            {
                if ((onGround) && (Position.Y > Game1.player.position.Y))
                {
                    waitTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }
            }
            else
            {
                if (onGround)
                {
                    waitTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }
            }
            // Launches a jump and rearms the timer for 100 to 249 ms, which then only counts down
            // after landing. X speed is 3 or 4 in the current direction and Y is -8 to -14. On a
            // barracks-0-1 level X is forced to -3 whichever way the slime faces.
            if (waitTimer < 0)
            {
                Frame = 0;
                Row = 1;
                waitTimer = Game1.RandomNumber.Next(100, 250);
                Velocity = new Vector2(direction * Game1.RandomNumber.Next(3, 5), -Game1.RandomNumber.Next(8, 15));
                if (Game1.CurrentLevel.name.Contains("barracks-0-1"))
                {
                    Velocity.X = -3;
                }
                Game1.playSoundCue("slime_bouncerJump", Position);
            }
            // Y moves first and is resolved before X moves, so a landing or a ceiling hit is
            // settled before any wall check.
            Position.Y += Velocity.Y;
            int maxRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int maxColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);
            // Only a small window of tiles around the slime is tested: from one tile before its
            // tile to two after, exclusive. For example, X / TileSize = 5 gives columns 4, 5 and
            // 6. The bounds are clamped to the grid so the array is never indexed outside it.
            int minColumn = (int)(Position.X / Game1.TileSize) - 1;
            int maxColumn = (int)(Position.X / Game1.TileSize) + 2;
            int minRow = (int)(Position.Y / Game1.TileSize) - 1;
            int maxRow = (int)(Position.Y / Game1.TileSize) + 2;
            if (minColumn < 0)
            {
                minColumn = 0;
            }
            if (maxColumn > maxColumns)
            {
                maxColumn = maxColumns;
            }
            if (minRow < 0)
            {
                minRow = 0;
            }
            if (maxRow > maxRows)
            {
                maxRow = maxRows;
            }
            // The hitbox is 36 by 36 and runs from 16 before the position to 20 after it on each
            // axis, so it is not centred on Position.
            Rectangle enemy = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 36, 36);
            Rectangle two;
            bool wasOnGround = false;
            // wasOnGround records whether it was already grounded last frame; onGround is cleared and then
            // re-detected this frame.
            if (onGround)
            {
                wasOnGround = true;
            }
            onGround = false;
            for (int i = minRow; i < maxRow; i++)
            {
                for (int j = minColumn; j < maxColumn; j++)
                {
                    // Tile values 1, 5 and 6 block from every side.
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                    {
                        two = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(two))
                        {
                            // A slime more than 32 below a tile's top edge is treated as hitting
                            // it from below. It is pushed under the tile and loses Y speed but
                            // keeps its X speed.
                            if (Position.Y > (i * Game1.TileSize + 32))
                            {
                                Velocity.Y = 0;
                                Position.Y = (i * Game1.TileSize) + (Game1.TileSize) + 16;
                            }
                            else
                            {
                                if (wasOnGround == true)
                                {
                                    // KICKOFF SOUND EFFECT
                                    Game1.playSoundCue("slime_bouncerLand", Position);
                                }
                                // Landing on top zeroes both velocity components, so the slime
                                // stops dead and sits 20 above the tile's top edge. The frame is
                                // clamped back into the idle row's 0–1 range.
                                onGround = true;
                                Row = 0;
                                if (Frame > 1)
                                {
                                    Frame = 0;
                                }
                                Position.Y = (i * Game1.TileSize) - (20);
                                Velocity.Y = 0;
                                Velocity.X = 0;
                            }
                        }
                    }
                    // Type 2 tiles act as one-way tops: only the topmost tile of a stack lands the
                    // slime, and there is no side or underside collision. This reads the row
                    // above when there is one; row 0 counts as topmost.
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 2 && (i == 0 || Game1.CurrentLevel.Grid_Collision[i - 1, j] != 2))
                    {
                        two = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(two))
                        {
                            // A one-way tile only catches the slime from above. Unlike a solid
                            // tile it leaves X speed alone and does not reset the sprite row.
                            if ((Position.Y > (i * Game1.TileSize + 32)) == false)
                            {
                                onGround = true;
                                Position.Y = (i * Game1.TileSize) - (20);
                                Velocity.Y = 0;
                            }
                        }
                    }
                }
            }
            // Collide with Objects
            enemy = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 36, 36);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is TBarPlatform)
                {
                    // A TBarPlatform is a 128 by 16 box from its Position. Any overlap snaps the
                    // slime on top, whichever way it came from.
                    two = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 128, 16);
                    if (two.Intersects(enemy))
                    {
                        Position.Y = Game1.CurrentLevel.LevelObjects[i].Position.Y - 20;
                        if (wasOnGround == true)
                        {
                            // KICKOFF SOUND EFFECT
                            Game1.playSoundCue("slime_bouncerLand", Position);
                        }
                        onGround = true;
                        Row = 0;
                        if (Frame > 1)
                        {
                            Frame = 0;
                        }
                        Velocity.Y = 0;
                        Velocity.X = 0;
                    }
                }
                else if (Game1.CurrentLevel.LevelObjects[i] is BreakingBlock || Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                {
                    two = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, 64);
                    if (two.Intersects(enemy))
                    {
                        // Breaking and grenade blocks are 64 by 64. A slime whose position is
                        // below the block's top is pushed beneath it; otherwise it lands on top
                        // like on a solid tile.
                        if (Position.Y > Game1.CurrentLevel.LevelObjects[i].Position.Y)
                        {
                            Position.Y = (Game1.CurrentLevel.LevelObjects[i].Position.Y + 64) + 20;
                        }
                        else
                        {
                            Position.Y = (Game1.CurrentLevel.LevelObjects[i].Position.Y) - 20;
                            if (wasOnGround == true)
                            {
                                // KICKOFF SOUND EFFECT
                                Game1.playSoundCue("slime_bouncerLand", Position);
                            }
                            onGround = true;
                            Row = 0;
                            if (Frame > 1)
                            {
                                Frame = 0;
                            }
                            Velocity.Y = 0;
                            Velocity.X = 0;
                        }
                    }
                }
            }
            // X moves only after all vertical resolution is done, with the box rebuilt from the
            // corrected Y. It reuses the tile window computed before the move.
            Position.X += Velocity.X;
            enemy = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 36, 36);
            for (int i = minRow; i < maxRow; i++)
            {
                for (int j = minColumn; j < maxColumn; j++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                    {
                        two = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (enemy.Intersects(two))
                        {
                            // A side hit with a solid tile reverses X speed and flips direction.
                            // The slime is pushed out to the right when more than 32 past the
                            // tile's left edge, otherwise to the left.
                            Velocity.X *= -1;
                            direction *= -1;
                            if (Position.X > j * Game1.TileSize + 32)
                            {
                                Position.X = (j * Game1.TileSize) + (Game1.TileSize) + 16;
                            }
                            else
                            {
                                Position.X = (j * Game1.TileSize) - (20);
                            }
                        }
                    }
                }
            }
            // Collide with Objects
            enemy = new Rectangle((int)Position.X - 16, (int)Position.Y - 16, 36, 36);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is BreakingBlock || Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                {
                    two = new Rectangle((int)Game1.CurrentLevel.LevelObjects[i].Position.X, (int)Game1.CurrentLevel.LevelObjects[i].Position.Y, 64, 64);
                    if (two.Intersects(enemy))
                    {
                        // Side contact with a breaking or grenade block stops X movement instead
                        // of reversing it, and direction is left unchanged.
                        if (Position.X > Game1.CurrentLevel.LevelObjects[i].Position.X)
                        {
                            Position.X = (Game1.CurrentLevel.LevelObjects[i].Position.X + 64) + 20;
                        }
                        else
                        {
                            Position.X = Game1.CurrentLevel.LevelObjects[i].Position.X - 20;
                        }
                        Velocity.X = 0;
                    }
                }
            }
            // Turning happens only while grounded, so the slime keeps its heading through the air.
            // The direction set here is what the next jump uses.
            if (onGround)
            {
                if ((Game1.player.position.X + 32) > Position.X)
                {
                    direction = 1;
                    Se = SpriteEffects.None;
                }
                else
                {
                    direction = -1;
                    Se = SpriteEffects.FlipHorizontally;
                }
                // This check uses exact name equality, unlike the Contains test in the jump code.
                // On that level the sprite is drawn flipped whichever side the player is on.
                if (Game1.CurrentLevel.name == "barracks-0-1.tmx")
                {
                    if (Se == SpriteEffects.None)
                    {
                        Se = SpriteEffects.FlipHorizontally;
                    }
                    else
                    {
                        Se = SpriteEffects.FlipHorizontally;
                    }
                }
            }
            base.Update(gameTime);
        }
        public override void Die()
        {
            Alive = false;
            // KICKOFF SOUND EFFECT
            Game1.playSoundCue("slime_bouncerExplode", Position);
            // The three giblets fly away from the facing side. Facing right (direction 1) gives X
            // speeds of -9 to -5; facing left gives 4 to 8. Both give Y speeds of -9 to -6,
            // because the upper bound of Next is exclusive.
            if (direction == 1)
            {
                // Two 8 by 8 pieces and one 4 by 4 piece, each with a random value from -18 to 17
                // and another from 52 to 69 plus a fraction.
                Game1.giblets.Add(new Giblet((Position + new Vector2(0f)), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + .1947f, 31));
                Game1.giblets.Add(new Giblet((Position + new Vector2(0f)), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + .1947f, 31));
                Game1.giblets.Add(new Giblet((Position + new Vector2(0f)), new Vector2(Game1.RandomNumber.Next(-9, -4), Game1.RandomNumber.Next(-9, -5)), 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + .1947f, 32));
            }
            else
            {
                Game1.giblets.Add(new Giblet((Position + new Vector2(0f)), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + .1947f, 31));
                Game1.giblets.Add(new Giblet((Position + new Vector2(0f)), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 8, 8, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + .1947f, 31));
                Game1.giblets.Add(new Giblet((Position + new Vector2(0f)), new Vector2(Game1.RandomNumber.Next(4, 9), Game1.RandomNumber.Next(-9, -5)), 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + .1947f, 32));
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each sheet cell is 9 by 9, picked by Frame as the column and Row as the row. At
            // scale 4 it draws 36 pixels wide, centred by the 4.5 origin. The position is
            // truncated to whole pixels and drawn 2 lower.
            spriteBatch.Draw(Game1.Texturer.bouncingSlime, new Vector2((int)Position.X, (int)Position.Y + 2), new Rectangle(Frame * 9, Row * 9, 9, 9), Color.White, 0, new Vector2(4.5f), 4, Se, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Always draws the first idle cell unflipped at the given spot, independent of the
            // slime's own state.
            spriteBatch.Draw(Game1.Texturer.bouncingSlime, pos - new Vector2(0f), new Rectangle(0, 0, 9, 9), Color.White, 0, new Vector2(4f), 4, SpriteEffects.None, Zdepth);
        }
    }
}
