/*
 * A player grenade with the nova grenade sprite that relies on Grenade for updating and drawing.
 * When it blows, it marks itself dead, plays a sound at its position, adds a damage explosion,
 * shakes the camera and sets Game1.white.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Grenade_Player : Grenade
    {

        public Grenade_Player()
        {
            Sprite = Game1.content.Load<Texture2D>("Sprites/Player/Grenades/novaGrenade-5x6-5");
        }

        public override void Blow()
        {
            Alive = false;
            
            Game1.playSoundCue("blank009", Position);
            Game1.explosions.Add(new Explosion_NovaM_PlusDamage(Position));
            Game1.Camera.Shake(8, 0.95f);
            // The upper bound is exclusive, so the value is 60 to 79.
            Game1.white = Game1.RandomNumber.Next(60, 80);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch SpriteBatch)
        {
            base.Draw(SpriteBatch);
        }
    }
}
