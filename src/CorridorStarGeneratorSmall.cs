/*
 * Starfield of 80 points kept in a 1280 by 720 box around the camera centre. Each star drifts left
 * on every update. Once it passes the left edge it is respawned just beyond the right edge with a
 * new random speed, size and alpha, and vertical overflow wraps by 720.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace SYSAZA
{
    public class CorridorStarGeneratorSmall : CorridorStars
    {
        List<Stars> starList = new List<Stars>();

        public CorridorStarGeneratorSmall()
        {
            for (int i = 0; i < 80; i++)
            {
                Stars star = new Stars();
                star.position = new Vector2(Game1.RandomNumber.Next((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.X + 640), Game1.RandomNumber.Next((int)Game1.Camera.Center.Y - 360, (int)Game1.Camera.Center.Y + 360));
                // Horizontal speed is -7.0 to -3.1 pixels per update. Size scales the 2x2 source
                // square by 1.0 to 2.9, and alpha is 200 to 254.
                star.velocity = new Vector2((Game1.RandomNumber.Next(-70, -30) / 10f), 0);
                star.size = Game1.RandomNumber.Next(10, 30) / 10f;
                star.alpha = Game1.RandomNumber.Next(200, 255);
                starList.Add(star);
            }
        }

        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i < starList.Count; i++)
            {
                starList[i].position += starList[i].velocity;
                if (starList[i].position.X < (int)Game1.Camera.Center.X - 640)
                {
                    // The respawn X lands 640 to 699 pixels right of the centre, just past the
                    // right edge, so stars enter from the right.
                    starList[i].position = new Vector2(Game1.RandomNumber.Next((int)Game1.Camera.Center.X + 640, (int)Game1.Camera.Center.X + 700), Game1.RandomNumber.Next((int)Game1.Camera.Center.Y - 360, (int)Game1.Camera.Center.Y + 360));
                    starList[i].velocity = new Vector2((Game1.RandomNumber.Next(-70, -30) / 10f), 0);
                    starList[i].size = Game1.RandomNumber.Next(10, 30) / 10f;
                    starList[i].alpha = Game1.RandomNumber.Next(200, 255);
                }
                // The vertical wrap keeps stars in the band as the camera moves. For example, a
                // star at centre+370 moves to centre-350.
                if (starList[i].position.Y > (int)Game1.Camera.Center.Y + 360)
                    starList[i].position.Y -= 720;
                if (starList[i].position.Y < (int)Game1.Camera.Center.Y - 360)
                    starList[i].position.Y += 720;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Layer depth is 2 + alpha/255, about 2.78 to 3.0, so brighter stars get higher depth
            // values.
            foreach (Stars eachStar in starList)
                spriteBatch.Draw(Game1.whiteSquare, eachStar.position, new Rectangle(0, 0, 2, 2), new Color(255, 255, 255, eachStar.alpha), 0, Vector2.Zero, eachStar.size, SpriteEffects.None, 2 + (eachStar.alpha / 255f));
        }
    }
}
