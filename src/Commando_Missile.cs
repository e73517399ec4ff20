/*
 * Explosion effect that loops five 64-pixel frames from one row of the boss explosion sheet,
 * fading by 0.02 and growing by 0.06 in scale each update. It is removed only when a loop ends
 * after the opacity has dropped below zero, roughly 50 updates in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Commando_Missile : Explosion
    {
        int Row;
        float opacity = 1f;
        float Scale = 1f;

        public Commando_Missile(Vector2 position, int row)
        {
            Position = position;
            Frame = 0;
            Row = row;

            // Depth ranges from 70 to just under 90.
            Zdepth = Game1.RandomNumber.Next(70, 90) + (Game1.RandomNumber.Next(1000) / 1000f);
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 50)
            {
                Frame++;
                Timer = 0;
                if (Frame > 4)
                {
                    Frame = 0;
                    // Opacity is checked only on the wrap back to frame 0, so removal waits for
                    // the current loop to finish.
                    if (opacity < 0)
                    {
                        Alive = false;
                    }
                }
            }

            opacity -= .02f;
            Scale += .06f;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.Texturer.explosion_boss, Position, new Rectangle(Frame * 64, Row * 64, 64, 64), Color.White * opacity, 0, new Vector2(32, 32), Scale, SpriteEffects.None, Zdepth);
        }
    }
}
