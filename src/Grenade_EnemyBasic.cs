/*
 * Enemy bomb whose detonation hurts the player and makes nearby destructible objects die. Blow
 * marks the grenade dead, tests a 192x192 blast box centred on Position against the player and
 * every live level object, and adds the explosion effect and sound; Update and Draw just defer to
 * Grenade.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;

namespace SYSAZA
{
    public class Grenade_EnemyBasic : Grenade
    {
        public Grenade_EnemyBasic()
        {
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BombDropper/bomberBomb");
        }
        public override void Blow()
        {
            Alive = false;
            // The box spans Position ± 96 on each axis; the player is tested as a 64x64 box at
            // player.position.
            Rectangle rect = new Rectangle((int)Position.X - 96, (int)Position.Y - 96, 192, 192);
            Rectangle hitRectangle = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 64, 64);
            if (rect.Intersects(hitRectangle) || rect.Contains(hitRectangle))
            {
                // Knockback points away from the blast: a player centre (position.X + 32) right of
                // Position.X gets (10, -12), otherwise (-10, -12), with 2 damage either way.
                if (Game1.player.position.X + 32 > Position.X)
                    Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                else
                    Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            }
            Game1.explosions.Add(new Explosion_Enemy_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag", Position);
            for (int x = 0; x < Game1.CurrentLevel.LevelObjects.Count; x++)
            {
                if (Game1.CurrentLevel.LevelObjects[x].Alive)
                {
                    hitRectangle = new Rectangle((int)Game1.CurrentLevel.LevelObjects[x].Position.X, (int)Game1.CurrentLevel.LevelObjects[x].Position.Y, (int)Game1.CurrentLevel.LevelObjects[x].Size.X, (int)Game1.CurrentLevel.LevelObjects[x].Size.Y);
                    if (rect.Intersects(hitRectangle) || rect.Contains(hitRectangle))
                    {
                        // Only ExplodingBarrel and GrenadeBlock react, through Die; other
                        // overlapping objects are left untouched.
                        if (Game1.CurrentLevel.LevelObjects[x] is ExplodingBarrel)
                        {
                            ((ExplodingBarrel)Game1.CurrentLevel.LevelObjects[x]).Die();
                        }else if (Game1.CurrentLevel.LevelObjects[x] is GrenadeBlock)
                        {
                            ((GrenadeBlock)Game1.CurrentLevel.LevelObjects[x]).Die();
                        }
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
