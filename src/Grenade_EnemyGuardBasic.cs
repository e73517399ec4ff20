/*
 * Defines a grenade whose explosion hurts the player and breaks nearby barrels and grenade blocks.
 * Blow does all the work, and Update and Draw only call the base grenade.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Grenade_EnemyGuardBasic : Grenade
    {
        public Grenade_EnemyGuardBasic()
        {
            Sprite = Game1.content.Load<Texture2D>("Sprites/Player/Grenades/fragGrenade-5x6-5");
        }

        public override void Blow()
        {
            Alive = false;

            // The blast area is a 192-pixel square centred on the grenade, since 4 * 24 = 96
            // pixels lie on each side of Position. The player box instead uses the player's
            // position as its top-left corner and is 64 pixels square.
            Rectangle b = new Rectangle((int)Position.X - 4 * 24, (int)Position.Y - 4 * 24, 8 * 24, 8 * 24);

            Rectangle PlayerRect = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 16 * 4, 16 * 4);
            if (b.Intersects(PlayerRect) ||
                b.Contains(PlayerRect))
            {
                // The player's centre is position.X + 32. If it lies right of the grenade the
                // knockback is +10 in X, otherwise -10, and both cases use -12 in Y.
                if (Game1.player.position.X + 8 * 4 > Position.X)
                {
                    Game1.player.DamagePlayer(2, new Vector2(2.5f * 4, -12), 0);
                }
                else
                {
                    Game1.player.DamagePlayer(2, new Vector2(-2.5f * 4, -12), 0);
                }
            }

            Game1.explosions.Add(new Explosion_Enemy_NovaSmall(Position));

            Game1.playSoundCue("blank043", Position);

            // Only live objects inside the same blast square are hit. Of those, only
            // ExplodingBarrel and GrenadeBlock react, by having Die called, and any other type is
            // left alone.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i].Alive)
                {
                    PlayerRect = new Rectangle(
                        (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                        (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                        (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                        (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                    if (b.Intersects(PlayerRect) ||
                        b.Contains(PlayerRect))
                    {
                        ExplodingBarrel a = Game1.CurrentLevel.LevelObjects[i] as ExplodingBarrel;

                        if (a != null)
                        {
                            a.Die();
                        }
                        else
                        {
                            GrenadeBlock c = Game1.CurrentLevel.LevelObjects[i] as GrenadeBlock;

                            if (c != null)
                            {
                                c.Die();
                            }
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
