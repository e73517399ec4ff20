/*
 * A breakable 64x64 block with the same standing, head-bump and wall-cling response as other solid
 * blocks, but nothing is spawned when it is hit from below. Die destroys it: it records the object
 * in Game1.Globals.Objects_Status, plays a break sound, throws nine giblets, and releases stopped
 * grenades lying on its top. After Die, Alive is false, so onCollision and the first Draw overload
 * do nothing.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class GrenadeBlock : LevelObject
    {
        public GrenadeBlock(Vector2 position)
        {
            Name = "GrenadeBlock";

            Position = position;
            Size = new Vector2(64, 64);
            // Depth is 75 plus 0.000 to 0.999.
            Zdepth = 75f + (((float)Game1.RandomNumber.Next(1000)) / 1000);
            Alive = true;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/GrenadeBlock/grenadeBlock-16x16");
            return;
        }

        /// <summary>
        /// Collisions are handled only while Alive, so a destroyed block no longer pushes the
        /// player.
        /// </summary>
        public override void onCollision(String xy)
        {
            if (Alive == true)
            {

                if (xy == "y")
                {
                    // Hit from below: the player goes to the underside and upward speed is capped
                    // at 12, so for example -15 becomes -12.
                    if (Game1.player.position.Y > Position.Y)
                    {
                        Game1.player.position.Y = Position.Y + 64;

                        if (Game1.player.velocity.Y < -12)
                        {
                            Game1.player.velocity.Y = -12;
                        }
                    }
                    else
                    {
                        // NotPrevOnGround is called only on the first grounded frame. This landing
                        // branch leaves usingJetpack unchanged.
                        if (Game1.player.prevOnGround == false)
                        {
                            Game1.player.NotPrevOnGround();
                        }

                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1f;
                        Game1.player.position.Y = Position.Y - 64;
                    }
                }

                else
                {
                    // Airborne side contact without the jetpack: vertical speed above -4,
                    // including falling, becomes -4. Wall state is then reset unless the player
                    // was rising at 12 or more.
                    if (Game1.player.onGround == false && Game1.player.usingJetpack == false)
                    {
                        if (Game1.player.velocity.Y > -4)
                        {
                            Game1.player.velocity.Y = -4;
                        }

                        if (Game1.player.velocity.Y > -12)
                        {
                            Game1.player.jumpOffWallTimer = 0;

                            Game1.player.doubleJump = false;
                            Game1.player.gunOutTimer = 0;

                            // On about half the frames (Next(10) > 4 holds for 5 of 10 values),
                            // and only while the player's Y exceeds the block's, one grey square
                            // particle is emitted. y is its shade and randPosition its velocity.
                            if (Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next(10) > 4)
                            {
                                Vector2 position = Vector2.Zero;
                                Vector2 randPosition = Vector2.Zero;

                                int y = Game1.RandomNumber.Next(100, 255);

                                if (Game1.player.direction == 1)
                                {
                                    position = Game1.player.position + new Vector2(64, 30);
                                    randPosition = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                                }
                                else
                                {
                                    position = Game1.player.position + new Vector2(0, 30);
                                    randPosition = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                                }

                                Game1.particles.Add(new Particle(position, randPosition, Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(y, y, y), 1, "square", Game1.RandomNumber.Next(21, 75) + .03f, 20));
                            }
                        }
                    }

                    // Player to the right of the block: 8-pixel overlap, and the block is a wall
                    // on the player's left.
                    if (Game1.player.position.X > Position.X)
                    {
                        Game1.player.position.X = Position.X + 64 - 8;
                        Game1.player.velocity.X = 0;

                        if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                        {
                            Game1.player.onLeftWall = true;
                        }
                    }
                    else
                    {
                        // Player on the left side: the block is a wall on the player's right. The
                        // overlap is 8 pixels on the ground, and in the air it is 8 when holding
                        // right and 7 otherwise.
                        if (Game1.player.onGround == false && Game1.player.usingJetpack == false && Game1.player.velocity.Y > -12)
                        {
                            Game1.player.onRightWall = true;
                        }

                        if (Game1.player.onGround == true)
                        {
                            Game1.player.position.X = Position.X - 64 + 8;
                            Game1.player.velocity.X = 0;
                        }
                        else
                        {
                            if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > .4f)
                            {
                                Game1.player.position.X = Position.X - 64 + 8;
                            }
                            else
                            {
                                Game1.player.position.X = Position.X - 64 + 7;
                            }

                            Game1.player.velocity.X = 0;
                        }
                    }
                }
            }
            return;
        }

        public void Die()
        {
            // Stores the current level's name, Name and Position, so the destroyed block can later
            // be matched by those three values.
            Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, Name, Position));
            Alive = false;

            Game1.playSoundCue("blockBreak", Position);

            // Nine giblets, each starting 12 to 51 pixels inside the block on both axes. Their
            // velocity is x -10.0 to 9.9 and y -4.0 to -3.1, and their depth is 62.00 to 69.99.
            // Only the last argument, 220 plus the index, differs between the calls.
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 0));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 1));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 2));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 3));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 4));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 5));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 6));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 7));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(12, 52), Game1.RandomNumber.Next(12, 52)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 24, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(62, 70) + Game1.RandomNumber.Next(100) / 100f, 220 + 8));

            // A band around the block's top edge: 8 pixels wider on each side (width 80) and from
            // 16 above to 16 below the top (height 32). Example: a block at (640, 320) covers x
            // 632..711 and y 304..335, so a grenade at (650, 310) is inside.
            Rectangle area = new Rectangle((int)Position.X - 8, (int)Position.Y - 16, 64 + 16, 32);

            for (int i = 0; i < Game1.allGrenades.Count; i++)
            {
                // Only grenades with stop set are affected. Those whose position falls inside the
                // band get zero velocity and have stop cleared. The loop removes nothing, so
                // indexing stays valid.
                if (Game1.allGrenades[i].stop)
                {
                    if (area.Contains((int)Game1.allGrenades[i].Position.X, (int)Game1.allGrenades[i].Position.Y))
                    {
                        Game1.allGrenades[i].Velocity = Vector2.Zero;
                        Game1.allGrenades[i].stop = false;
                    }
                }
            }

            return;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive == true)
            {
                // A single 16x16 cell scaled by 4 to 64x64; no animation frame is used.
                spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
            }

            return;
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {
            // Draws at the given position whether or not the block is Alive.
            spriteBatch.Draw(Sprite, Pos, new Rectangle(0, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
            return;
        }
    }
}
