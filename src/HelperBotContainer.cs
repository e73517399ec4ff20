/*
 * Runs a dispenser enemy that waits, opens, releases LightningRobot enemies into the current
 * level, and closes again. Update keys the cycle on openAmount: at 0 it counts wTimer up to
 * waitTime, from 2 it opens by 2 per update, at 128 it holds while droppingTimer counts down, and
 * from 126 it closes back to 0. Both Draw overloads read openAmount, so the lid follows the same
 * state.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class HelperBotContainer : Enemy
    {
        Texture2D top;
        Texture2D bottom;

        public float wTimer;
        public int waitTime = 6000;
        /// <summary>
        /// Counts down once per update while fully open, from 130 to 100, so the lid holds open for
        /// 30 updates.
        /// </summary>
        public int droppingTimer;
        public int dropAmount = 2;
        /// <summary>
        /// Lid offset in pixels, 0 closed to 128 open; at 2 per update each swing takes 63 updates.
        /// </summary>
        public int openAmount;
        public bool opening;

        public HelperBotContainer(Vector2 position)
        {
            Name = "HelperBotContainer";
            Position = position;
            StartPosition = position;
            Size = new Vector2(192, 192);
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/Enemies/HelperBotContainer/back-42x64");
            top = Game1.content.Load<Texture2D>(@"Sprites/Enemies/HelperBotContainer/top-48x44");
            bottom = Game1.content.Load<Texture2D>(@"Sprites/Enemies/HelperBotContainer/bottom-38x34");
        }

        public override void Update(GameTime gameTime)
        {
            if (openAmount > 0 && openAmount < 128)
            {
                if (opening)
                    openAmount += 2;
                else
                    openAmount -= 2;
            }
            else if (openAmount == 128)
            {
                droppingTimer--;

                if (droppingTimer == 100)
                {
                    opening = false;
                    openAmount = 126;
                    wTimer = 0;
                }
            }
            else
            {
                if (wTimer < waitTime)
                    wTimer += gameTime.ElapsedGameTime.Milliseconds;
                else
                {
                    wTimer = 0;
                    // The timer resets even when the level holds 200 or more enemies, so a full
                    // level skips this batch and waits another full period.
                    if (Game1.CurrentLevel.Enemies.Count < 200)
                    {
                        openAmount = 2;
                        opening = true;
                        droppingTimer = 130;

                        // Robots are added as the lid starts opening.
                        for (int i = 0; i < dropAmount; i++)
                        {
                            LightningRobot robot = new LightningRobot(Position + new Vector2(Game1.RandomNumber.Next(-40, 60), Game1.RandomNumber.Next(-60, 20)));
                            int offsetY = 0;
                            int offsetX = 0;

                            // Next(0, 5) above 2 is a 2 in 5 chance: StartPosition lands 40..99 px
                            // below, else 121..180 px above; horizontally it is 180..239 px right,
                            // else 181..240 px left.
                            if (Game1.RandomNumber.Next(0, 5) > 2)
                                offsetY = Game1.RandomNumber.Next(40, 100);
                            else
                                offsetY = Game1.RandomNumber.Next(-180, -120);

                            if (Game1.RandomNumber.Next(0, 5) > 2)
                                offsetX = Game1.RandomNumber.Next(180, 240);
                            else
                                offsetX = Game1.RandomNumber.Next(-240, -180);

                            robot.StartPosition = Position + new Vector2(offsetX, offsetY);
                            // E.g. rolls 2 and 45 put a robot at the container's depth plus 2.45.
                            robot.Zdepth = Zdepth + Game1.RandomNumber.Next(5) + Game1.RandomNumber.Next(100) / 100f;
                            robot.pauseTimer = Game1.RandomNumber.Next(30, 100);
                            Game1.CurrentLevel.Enemies.Add(robot);
                        }
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The back grows by openAmount / 4 source rows as it shifts up by openAmount; at scale
            // 4 its bottom stays 188 px below the corner, e.g. open at 128 it starts at -68 and is
            // 256 px tall.
            spriteBatch.Draw(Sprite, Position - new Vector2(96) + new Vector2(12, 60 - openAmount), new Rectangle(0, 0, 42, 32 + (openAmount / 4)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            // The lid rises one pixel per unit of openAmount.
            spriteBatch.Draw(top, Position - new Vector2(96) + new Vector2(0, -openAmount), null, Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 5.0f);
            spriteBatch.Draw(bottom, Position - new Vector2(96) + new Vector2(0, 96), null, Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 5.2f);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(96) + new Vector2(12, 60 - openAmount), new Rectangle(0, 0, 42, 32 + (openAmount / 4)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(top, position - new Vector2(96) + new Vector2(0, -openAmount), null, Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 5.0f);
            spriteBatch.Draw(bottom, position - new Vector2(96) + new Vector2(0, 96), null, Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 5.2f);
        }
    }
}
