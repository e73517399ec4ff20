/*
 * Defines an invisible solid block that pushes the player out along the axis the collision caller
 * reports. Vertical hits either set the player on top as grounded or bump them down from
 * underneath. Horizontal hits pin the player against a side, set the player's wall flags and
 * occasionally shed dust particles. Every effect is written straight into Game1.player, and the
 * block keeps no state of its own after construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class CollisionBlock : LevelObject
    {

        public CollisionBlock(Vector2 position, Vector2 size)
        {
            Name = "CollisionBlock";
            Position = position;
            Size = size;
            // Depth is 75 plus a random thousandths fraction, e.g. 75.437.
            Zdepth = 75 + (Game1.RandomNumber.Next(1000) / 1000f);
            Alive = true;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/GrenadeBlock/grenadeBlock-16x16");
        }

        public override void onCollision(string xy)
        {
            // xy names the axis being resolved; any value other than "y" is handled as a
            // horizontal hit.
            if (xy == "y")
            {
                // An origin below the block's top means a hit from underneath: the player is
                // placed a fixed 64 below Position.Y (not Size.Y), and upward speed beyond 12 is
                // cut to 12.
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
                    // NotPrevOnGround runs only on the frame of arrival, when prevOnGround is
                    // still false.
                    if (!Game1.player.prevOnGround)
                    {
                        Game1.player.NotPrevOnGround();
                    }
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 0;
                    Game1.player.GRAVITY = 1;
                    // The player's origin is set 64 above the block's top so they rest on it.
                    Game1.player.position.Y = Position.Y - 64;
                }
            }
            else
            {
                // While the player is airborne without the jetpack, a falling or slowly rising
                // vertical speed is replaced by -4; faster rises are left alone.
                if (!Game1.player.onGround && !Game1.player.usingJetpack && (Game1.player.velocity.Y > -4))
                {
                    Game1.player.velocity.Y = -4;
                }

                // Any speed changed above is now -4 and passes here too; this test also catches
                // rises between -12 and -4. For example, at -8 the line above does nothing, but
                // these timers are still reset.
                if (!Game1.player.onGround && !Game1.player.usingJetpack && (Game1.player.velocity.Y > -12))
                {
                    Game1.player.jumpOffWallTimer = 0;
                    Game1.player.doubleJump = false;
                    Game1.player.gunOutTimer = 0;
                    // Dust appears only when the player's origin is below the block's top and the
                    // random roll passes. It spawns on the player's facing side (x + 64 when
                    // direction is 1) and drifts the opposite way.
                    if (Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next(10) > 4)
                    {
                        Vector2 pos;
                        Vector2 vel = Vector2.Zero;
                        int b = Game1.RandomNumber.Next(100, 255);
                        if (Game1.player.direction == 1)
                        {
                            pos = Game1.player.position + new Vector2(64, 30);
                            vel = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));

                        }
                        else
                        {
                            pos = Game1.player.position + new Vector2(0, 30);
                            vel = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                        }
                        Game1.particles.Add(new Particle(pos, vel, Game1.RandomNumber.Next (1, 5), Game1.RandomNumber.Next (1, 5), Game1.RandomNumber.Next(100, 200), new Color(b, b, b), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f,20));
                    }
                }
                // A player right of the block's origin is snapped to Position.X + 56 with
                // horizontal speed zeroed; the wall is then on their left, hence onLeftWall.
                if (Game1.player.position.X > Position.X)
                {
                    Game1.player.position.X = Position.X + 64 - 8;
                    Game1.player.velocity.X = 0;
                    if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -12)
                    {
                        Game1.player.onLeftWall = true;
                    }
                }
                else
                {
                    if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -12)
                    {
                        Game1.player.onRightWall = true;
                    }

                    if (Game1.player.onGround)
                    {
                        Game1.player.position.X = Position.X - 64 + 8;
                        Game1.player.velocity.X = 0;
                    }
                    else
                    {
                        // In the air, the left-side snap uses 56 when right is held or the stick
                        // is past 0.4, and 57 otherwise, leaving the player one pixel further out.
                        if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f)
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

        public void Die()
        {

        }

        /// <summary>
        /// Neither Draw overload renders anything, so the block is invisible in play.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {

        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {

        }
    }
}
