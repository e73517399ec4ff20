/*
 * Two particle types that move by a fixed velocity each update and draw one 5×5 cell at scale 4;
 * ship bits keep their alpha until they leave the 1280×720 area, and blue-jet bits fade by speed
 * each update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Particle_Ship : Particle
    {
        /// <summary>
        /// Picks one of eleven 5-pixel-wide cells (frame 0 to 10) at random as the source rectangle
        /// used in Draw.
        /// </summary>
        public Particle_Ship(Vector2 position, Vector2 velocity, float alpha, float zdepth, int speed)
            : base(position, velocity, 0, 0, alpha, Color.White, 1, "", zdepth, speed)
        { frame = Game1.RandomNumber.Next(11); }
        public override void Update(GameTime gameTime)
        {
            this.position += this.velocity;
            if (position.X < 0 || position.Y < 0 || position.X > 1280 || position.Y > 720)
                alpha = 0;
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.particleShip, this.position, new Rectangle(frame * 5, 0, 5, 5), Color.White, 0, new Vector2(2), 4, SpriteEffects.None, this.zDepth);
        }
    }
    public class Particle_BlueJet : Particle
    {
        public Particle_BlueJet(Vector2 position, Vector2 velocity, float alpha, float zdepth, int speed)
            : base(position, velocity, 0, 0, alpha, Color.White, 1, "", zdepth, speed)
        {}
        public override void Update(GameTime gameTime)
        {
            this.position += this.velocity;
            // Fades linearly and clamps at zero; e.g. alpha 255 with speed 15 reaches 0 after 17
            // updates.
            alpha -= speed;
            if (alpha < 0) alpha = 0;
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The tint is scaled by alpha/255, so alpha is kept on a 0 to 255 scale.
            spriteBatch.Draw(Game1.Texturer.particleBluejet, this.position, new Rectangle(0, 0, 5, 5), Color.White * (alpha/255), rotation, new Vector2(2), 4, SpriteEffects.None, this.zDepth);
        }
    }
}
