using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#if WINDOWS
using Steamworks;
#endif

namespace SYSAZA
{
    public class CorridorStarGenerator : CorridorStars
    {

        private bool normal;
        private List<Stars> starList = new List<Stars>();
        int num;

        public CorridorStarGenerator(bool norm)
            : base()
        {

            normal = norm;

            num = 12;
            if (normal)
            {
                num = 36;
            }

            for (int i = 0; i < num; i++)
            {
                Stars newStar = new Stars();
                newStar.position = new Vector2(Game1.RandomNumber.Next((int)Game1.Camera.Center.X + 640, (int)Game1.Camera.Center.X + 1280), Game1.RandomNumber.Next((int)Game1.Camera.Center.Y - 400, (int)Game1.Camera.Center.Y + 360));
                newStar.velocity = new Vector2(Game1.RandomNumber.Next(-800, -300) / 10f, Game1.RandomNumber.Next(2));
                newStar.size = Game1.RandomNumber.Next(10, 20) / 10f;
                newStar.alpha = Game1.RandomNumber.Next(200, 255);
                starList.Add(newStar);
            }
        }

        public override void Update(GameTime gameTime)
        {

            if (running)
            {
                for (int i = 0; i < starList.Count; i++)
                {
                    starList[i].position += starList[i].velocity;
                    if (starList[i].position.X < (int)Game1.Camera.Center.X - 1820)
                    {
                        starList[i].position = new Vector2(Game1.RandomNumber.Next((int)Game1.Camera.Center.X + 640, (int)Game1.Camera.Center.X + 700), Game1.RandomNumber.Next((int)Game1.Camera.Center.Y - 400, (int)Game1.Camera.Center.Y + 360));
                        starList[i].alpha = Game1.RandomNumber.Next(100, 255);
                        if (!normal)
                        {
                            starList[i].velocity = new Vector2(Game1.RandomNumber.Next(-1400, -700) / 10f, Game1.RandomNumber.Next(2));
                            starList[i].size = Game1.RandomNumber.Next(10, 25) / 10f;
                        }
                        else
                        {
                            starList[i].velocity = new Vector2(Game1.RandomNumber.Next(-900, -600) / 10f, Game1.RandomNumber.Next(2));
                            starList[i].size = Game1.RandomNumber.Next(30, 65) / 10f;
                        }
                    }

                    if (starList[i].position.Y > (int)Game1.Camera.Center.Y + 360)
                    {
                        starList[i].position.Y -= 720;
                    }
                    if (starList[i].position.Y < (int)Game1.Camera.Center.Y - 360)
                    {
                        starList[i].position.Y += 720;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (running)
            {
                foreach (Stars currentstar in starList)
                {
                    if (normal)
                    {
                        spriteBatch.Draw(Game1.Texturer.star3, currentstar.position, null, new Color(255, 255, 255) * (currentstar.alpha / 255f), 0, Vector2.Zero, currentstar.size, SpriteEffects.None, 3f + currentstar.alpha / 255f);
                    }
                    else
                    {
                        if (currentstar.velocity.X == 1)
                        {
                            spriteBatch.Draw(Game1.Texturer.star2, currentstar.position, null, new Color(255, 255, 255, currentstar.alpha), 0, Vector2.Zero, currentstar.size, SpriteEffects.None, 3f + currentstar.alpha / 255f);
                        }
                        else
                        {
                            spriteBatch.Draw(Game1.Texturer.star1, currentstar.position, null, new Color(255, 255, 255, currentstar.alpha), 0, Vector2.Zero, currentstar.size, SpriteEffects.None, 3f + currentstar.alpha / 255f);
                        }
                    }
                }
            }
        }

    }
}
