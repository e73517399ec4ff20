/*
 * A stationary enemy that turns back and forth, firing one red bullet per cycle and damaging the
 * player on touch. Update steps the animation after more than 100 ms: row 0 plays frames 0-4, then
 * row 1 plays frames 0-4 and fires on frame 2. After the firing row the row resets and direction
 * flips, so the next shot goes the other way. Projectile hits lower Health and start DamageTimer,
 * and base.Update runs at the end of every update. Die spawns a small explosion and ten giblets,
 * and Draw mirrors the sprite by direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// Spinning enemy that attacks the player with projectiles
    /// </summary>
    public class RotatingCanon : Enemy
    {

        /// <summary>
        /// Spinning enemy that attacks the player with projectiles
        /// </summary>
        /// <param name="pos"></param>
        public RotatingCanon(Vector2 pos)
        {
            Name = "RotatingCanon";
            Position = pos;
            StartPosition = pos;
            Size = new Vector2(64, 64);
            // Base layer from Constants.ENEMY plus a random 0 to 0.99, so overlapping cannons
            // rarely share a depth.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/Enemies/RotatingCanon/rotatingCannon-61x21");
            Health = 20;
            DamageHeight = 0;
            // Starts at frame 1 of row 0, so the first idle row shows four frames before the first
            // firing row.
            Frame = 1;
            // Starts facing left, so the first shot goes left; direction flips after each firing
            // row.
            direction = -1;
        }

        /// <summary>
        /// Harms the player on contact
        /// </summary>
        public override void onCollision()
        {
            // Knockback points away from the cannon: when the cannon's X is more than 32 right of
            // the player the push is left (-10), otherwise right (+10), and both push upward by
            // 12.
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }

        /// <summary>
        /// Reduces enemy health when shot
        /// </summary>
        /// <param name="projectile"></param>
        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits after Health reaches 0 or below are ignored, and the projectile is not
            // consumed.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 100;
                // Health can go below zero: a 20-health cannon hit twice by power 15 ends at -10.
                Health -= projectile.Power;
                projectile.MakeParticles(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }

        /// <summary>
        /// Increments sprite frame, spinner Direction, and attack
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Each step happens on the first update after more than 100 ms; Timer restarts at 0,
            // so the leftover is dropped and a step takes slightly over 100 ms.
            if (Timer > 100)
            {
                Timer = 0;
                Frame++;
                // Fires once per firing row, at frame 2; a full idle-plus-firing cycle is 10
                // steps, so about one shot per second, alternating sides.
                if (Row == 1 && Frame == 2)
                {
                    Game1.playSoundCue("slime_gaurdShoot", Position);
                    //create projectile
                    Bullet_E_RedMedium p = new Bullet_E_RedMedium(Position + new Vector2(32 * direction, -12), new Vector2(12 * direction, 0));
                    // Gives the bullet a depth 0.1 to 0.99 lower than the cannon's.
                    p.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100f;
                    Game1.allProjectiles.Add(p);
                }
                // Frames run 0 to 4; reaching 5 wraps to 0 and switches rows, and direction flips
                // only when leaving the firing row.
                if (Frame > 4)
                {
                    Frame = 0;
                    if (Row == 0)
                    {
                        Row = 1;
                    }
                    else
                    {
                        Row = 0;
                        direction = direction * -1;
                    }
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// KILL CONSTANTLY SPINNING ENEMY
        /// </summary>
        public override void Die()
        {
            // Alive is cleared first; the explosion, sound and giblets are then added at the
            // current Position.
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            // Each giblet gets a random X velocity of -10 to 9.9, a Y velocity of -4 to -3.1, a
            // random value from -18 to 17 and a depth from 52 to just under 70; the fixed number
            // pair and the last argument (110 to 119) differ per giblet.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 56, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 110));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 111));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 56, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 112));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 113));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 114));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 64, 64, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 115));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 116));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 28, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 117));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 64, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 118));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 56, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 119));
        }

        /// <summary>
        /// Draws the canon at a specified position
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="poss"></param>
        public override void Draw(SpriteBatch spriteBatch, Vector2 poss)
        {
            // The preview uses row 0 and no flip; the origin (18,11) is the pivot inside the 61x21
            // cell, so poss is where that point lands.
            spriteBatch.Draw(Sprite, poss + new Vector2(0, 0), new Rectangle(Frame * 61, 0, 61, 21), Color.White, 0, new Vector2(18, 11), 4, 0, Zdepth);
            // A fixed 20x9 region of the sheet at (8,12) is drawn as a second layer, 36 pixels
            // left and 4 down.
            spriteBatch.Draw(Sprite, poss + new Vector2(-36, 4), new Rectangle(8, 12, 20, 9), Color.White, 0, new Vector2(0, 0), 4, 0, Zdepth);
        }

        /// <summary>
        /// Draws the shooter and spinning pistol
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Facing left, the sprite is mirrored and shifted 100 pixels left; facing right, it is
            // drawn at a depth 0.1 higher.
            if (direction == -1)
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(-100, 0), new Rectangle(Frame * 61, Row * 21, 61, 21), Color.White, 0, new Vector2(18, 11), 4, SpriteEffects.FlipHorizontally, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(0, 0), new Rectangle(Frame * 61, Row * 21, 61, 21), Color.White, 0, new Vector2(18, 11), 4, 0, Zdepth + 0.1f);
            }
            // The fixed 20x9 region is drawn at Zdepth plus 0.2, at the same offset for both
            // directions.
            spriteBatch.Draw(Sprite, Position + new Vector2(-40, 4), new Rectangle(8, 12, 20, 9), Color.White, 0, new Vector2(0, 0), 4, 0, Zdepth + 0.2f);
        }
    }
}
