/*
 * A one-shot explosion animation that picks its sprite row from the constructor and plays five 50
 * ms frames before marking itself dead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Explosion_Boss : Explosion
    {
        private int Row;
        public Explosion_Boss(Vector2 position, int row)
            : base()
        {
            Position = position;
            Frame = 0;
            Row = row;
            Zdepth = Game1.RandomNumber.Next(70, 90) + (Game1.RandomNumber.Next(1000) / 1000f);
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Frames 0 to 4 each last just over 50 ms. The advance past frame 4 sets Alive to
            // false, about a quarter second in.
            if (Timer > 50f)
            {
                Frame += 1;
                Timer = 0f;
                if (Frame > 4)
                {
                    Alive = false;
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The 64 by 64 cells are scaled by 4 and centred on Position by the (32, 32) origin.
            spriteBatch.Draw(Game1.Texturer.explosion_boss, Position, new Rectangle(Frame * 64, Row * 64, 64, 64), Color.White, 0, new Vector2(32, 32), 4, SpriteEffects.None, Zdepth);
        }
    }
}
