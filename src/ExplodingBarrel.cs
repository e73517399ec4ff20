/*
 * A breakable barrel that stays still and is destroyed whenever a projectile reaches
 * ProjectileCollision. On destruction it plays a sound, spawns a damaging explosion and five
 * debris giblets. Its destruction is recorded in the global Objects_Status list before Alive is
 * cleared. Both Draw overloads render the single 15x14 sprite cell scaled by four.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class ExplodingBarrel: LevelObject
    {
        public ExplodingBarrel(Vector2 position)
        {
            Name = "ExplodingBarrel";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            // A random fraction from 0 to 0.999 is added to the base depth so overlapping barrels
            // get distinct draw depths.
            Zdepth = 63 + (Game1.RandomNumber.Next(1000) / 1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ExplodingBarrel/barrel-15x14");
        }
        public override void onCollision(string xy) { }
        /// <summary>
        /// Every projectile hit destroys the barrel and then removes the projectile through
        /// KillProjectile(0, 0).
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            Die();
            projectile.KillProjectile(0, 0);
        }
        public override void Update(GameTime gameTime)
        {
        }

        public void Die()
        {
            // Records this barrel by level name, Name and Position in the global status list
            // before Alive is cleared.
            Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, Name, Position));
            Alive = false;

            Game1.playSoundCue("barrel_explode", Position);

            // Adding (32, 32) centres the explosion on the 64x64 barrel.
            Game1.explosions.Add(new Explosion_NovaS_PlusDamage(Position + new Vector2(32,32)));

            // Next excludes its upper bound, so each giblet gets a horizontal speed of -6.0 to
            // 5.9, a vertical speed of -1.0 to -0.6 and a depth of 52 to 69.999. Only the last
            // argument, 200 to 204, differs between the five.
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-60, 60) / 10f, Game1.RandomNumber.Next(-10, -5) / 10f), 28, 28, 0, Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 200));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-60, 60) / 10f, Game1.RandomNumber.Next(-10, -5) / 10f), 28, 28, 0, Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 201));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-60, 60) / 10f, Game1.RandomNumber.Next(-10, -5) / 10f), 28, 28, 0, Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 202));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-60, 60) / 10f, Game1.RandomNumber.Next(-10, -5) / 10f), 28, 28, 0, Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 203));
            Game1.giblets.Add(new Giblet(Position, new Vector2(Game1.RandomNumber.Next(-60, 60) / 10f, Game1.RandomNumber.Next(-10, -5) / 10f), 28, 28, 0, Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 204));
        }

        /// <summary>
        /// The 15x14 cell at scale 4 covers 60x56 pixels, inside the 64x64 Size.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        { spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, 15, 14), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth); }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        { spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 15, 14), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth); }
    }
    
}
