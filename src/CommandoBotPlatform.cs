/*
 * Provides a solid boss-arena platform: a 176 by 400 block with an animated top and a column drawn
 * beneath it. Its collision handler reads and writes Game1.player directly, pushing the player out
 * sideways or setting them on top. The handler only acts while the platform's top is above Y 574.
 * Update only advances the top's animation, and neither Update nor the collision handler calls
 * KillGrenades, so its owner must call it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// CommandoBot platform.
    /// </summary>
    public class CommandoBotPlatform : LevelObject
    {
        /// <summary>
        /// Column image drawn under the animated top. It is loaded once in the constructor.
        /// </summary>
        private Texture2D colum;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="position">Spawn position.</param>
        public CommandoBotPlatform(Vector2 position)
        {
            Name = "CommandoBotPlatform";
            Position = position;
            Velocity = new Vector2(0.0f);
            Size = new Vector2(44.0f * 4, 100.0f * 4);
            // Base depth 64 plus a random 0.00 to 0.99, so instances get slightly different
            // depths. Only the custom-position draw uses this depth.
            Zdepth = (float)64 + ((float)Game1.RandomNumber.Next(100) / 100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/Platform/platfomTop-20x48-8");
            colum = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/Platform/platformColumn-44x72");
        }

        /// <summary>
        /// Collision event.
        /// </summary>
        /// <param name="xy"></param>
        public override void onCollision(string xy)
        {
            // Collisions are ignored once the platform's top sits at Y 574 or lower.
            if (Position.Y < 574.0f)
            {
                if (xy == "x")
                {
                    // Player to the right: snapped against the right edge with an 8-unit overlap.
                    // If the player is airborne, not on the jetpack and not rising faster than 12,
                    // they are marked as holding a wall on their left.
                    if (Game1.player.position.X > Position.X)
                    {
                        Game1.player.position.X = Position.X + Size.X - 8.0f;
                        Game1.player.velocity.X = 0.0f;
                        if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -12.0f)
                        {
                            Game1.player.onLeftWall = true;
                        }
                    }
                    else
                    {
                        // Player to the left: the same wall condition applies, but the flag set is
                        // onRightWall.
                        if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -12.0f)
                        {
                            Game1.player.onRightWall = true;
                        }
                        if (Game1.player.onGround)
                        {
                            // Example: with Position.X at 400, a grounded player is placed at 344.
                            Game1.player.position.X = Position.X - 64.0f + 8.0f;
                            Game1.player.velocity.X = 0.0f;
                        }
                        else
                        {
                            // In the air, holding right (key, or stick beyond 0.4) keeps the
                            // 8-unit overlap. Otherwise the player is placed one unit further
                            // left, at 343 in the example above.
                            if (Input.IsKeyDown(Input.rightKey) || (Input.gps.ThumbSticks.Left.X > 0.4f))
                            {
                                Game1.player.position.X = Position.X - 64.0f + 8.0f;
                            }
                            else
                            {
                                Game1.player.position.X = Position.X - 64.0f + 7.0f;
                            }
                            Game1.player.velocity.X = 0.0f;
                        }
                    }
                }
                else if (xy == "y")
                {
                    // Only a player whose Y is greater than the platform's Y is moved. Their
                    // position goes 64 above the top and onGround is set; a player with a smaller
                    // Y is left alone.
                    if (Game1.player.position.Y > Position.Y)
                    {
                        Game1.player.position.Y = Position.Y - 64.0f;
                        Game1.player.onGround = true;
                    }
                }
            }
        }

        /// <summary>
        /// Update the level object.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            // Frame advances once more than 100 ms of game time has built up, and wraps after 7,
            // cycling through eight cells.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 100.0f)
            {
                Timer = 0.0f;
                Frame++;
                if (Frame > 7)
                    Frame = 0;
            }
        }

        /// <summary>
        /// Kill every grenade (they blow) that intersect with it.
        /// </summary>
        public void KillGrenades()
        {
            for (int i = 0; i < Game1.allGrenades.Count; i++)
            {
                // 32 by 32 box centred on each grenade's position.
                Rectangle other = new Rectangle((int)(Game1.allGrenades[i].Position.X - 16.0f),
                    (int)(Game1.allGrenades[i].Position.Y - 16.0f), 32, 32);

                // This box is 175*4 = 700 tall, taller than the 400-high Size used for collisions.
                Rectangle me = new Rectangle((int)Position.X, (int)Position.Y, 44*4, 175*4);

                if (me.Intersects(other))
                {
                    // Only grenades whose centre is above Position.Y + 12 blow. With Position.Y at
                    // 500, a grenade at Y 505 blows and one at 520 does not, even though both
                    // overlap the box.
                    if (Game1.allGrenades[i].Position.Y < Position.Y + 12.0f)
                    {
                        Game1.allGrenades[i].Blow();
                    }
                }
            }
        }

        /// <summary>
        /// Let the level object die.
        /// </summary>
        public void Die()
        { }

        /// <summary>
        /// Draw the level object.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Top: cell Frame of a row of 48 by 20 cells, scaled by 4 to 192 by 80 and shifted 8
            // left, at layer depth 23.
            spriteBatch.Draw(Sprite, Position - new Vector2(8.0f, 0.0f),
               new Rectangle(Frame * 48, 0, 48, 20), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, 23.0f);
            // Column: the 44 by 72 image scaled to 176 by 288. The (2,14)*4 offset cancels the
            // 8-unit left shift, so it starts at Position plus (0,56), under the top, at depth 22.
            spriteBatch.Draw(colum, Position - new Vector2(8.0f, 0.0f) + (new Vector2(2, 14) * 4),
                new Rectangle(0, 0, 44, 72), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, 22.0f);
        }

        /// <summary>
        /// Draw the level object in custom position.
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="position">Where to draw</param>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Custom-position draw: only the first top cell, with no column, at Zdepth.
            spriteBatch.Draw(Sprite, position,
                new Rectangle(0, 0, 48, 20), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);
        }
    }
}
