/*
 * An enemy grenade that explodes once its Y passes 460. The explosion adds a nova effect and a
 * sound, then destroys any live barrels and grenade blocks that its area touches.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Steamworks;

namespace SYSAZA
{
    public class Grenade_EnemySlimeMech : Grenade
    {
        public Grenade_EnemySlimeMech()
        {
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Player/Grenades/fragGrenade-5x6-5");
        }

        public override void Blow()
        {
            this.Alive = false;

            // A 192 by 192 square centred on the grenade.
            Rectangle explosionRect = new Rectangle((int)(Position.X - 96), (int)(Position.Y - 96), 192, 96 * 2);
            Rectangle targetRect = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 64, 64);

            Game1.explosions.Add(
                new Explosion_Enemy_NovaSmall(Position)
            );

            Game1.playSoundCue("explosion_grenadeFrag", this.Position);
            // Each live level object's box is tested against that square; only ExplodingBarrel and
            // GrenadeBlock types are destroyed, and other types are left alone.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i].Alive)
                {
                    targetRect = new Rectangle(
                        (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                        (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                        (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                        (int)Game1.CurrentLevel.LevelObjects[i].Size.Y
                    );

                    if (explosionRect.Intersects(targetRect) || explosionRect.Contains(targetRect))
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is ExplodingBarrel)
                        {
                            ((ExplodingBarrel)Game1.CurrentLevel.LevelObjects[i]).Die();
                        }
                        else if (Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock)
                        {
                            ((GrenadeBlock)Game1.CurrentLevel.LevelObjects[i]).Die();
                        }
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // A fixed world height, checked before base.Update moves the grenade this frame.
            if (this.Position.Y > 460)
            {
                this.Blow();
            }

            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
