/*
 * Level object that loops a two-cell idle animation, draws itself centred in its 64x64 area and
 * does nothing on collision.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    public class ShootToMoveReset : LevelObject
    {
        public ShootToMoveReset(Vector2 position)
        {
            Name = "ShootToMoveReset";

            Position = position;
            Velocity = new Vector2(0, 0);

            Size = new Vector2(64, 64);
            // Adding a random fraction in [0, 0.999] to 75 gives each instance a slightly
            // different depth.
            Zdepth = 75f + (Game1.RandomNumber.Next(1000) / 1000f);

            Frame = 0;
            Alive = true;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ShootToMove/resetSwitch-Frames1-2Idle-3-10Shot-16x16-10");
        }
        public override void onCollision(string xy)
        {

        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Advances one cell after more than 80 ms. Reaching 2 wraps to 0, so idle loops cells
            // 0 and 1; a Frame already at 2 or more climbs past 9, then wraps to 0.
            if (Timer > 80)
            {
                Timer = 0;
                Frame++;
                if (Frame == 2)
                {
                    Frame = 0;
                }
                else if (Frame > 9)
                {
                    Frame = 0;
                }
            }

        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Adding 32 and using origin (8,8) centres the 16-pixel cell, scaled by 4 to 64, on
            // the 64x64 Size.
            spriteBatch.Draw(Sprite, new Vector2(((int)Position.X) + 32, ((int)Position.Y) + 32),
                            new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(8, 8), 4,
                            SpriteEffects.None, Zdepth - 0.2f);
        }

        /// <summary>
        /// Draws the first cell with its top-left corner at a point the caller gives.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 Pos)
        {
            spriteBatch.Draw(Sprite, Pos,
                new Rectangle(0, 0, 16, 16), Color.White, 0, Vector2.Zero, 4,
                SpriteEffects.None, Zdepth);
        }
    }
}
