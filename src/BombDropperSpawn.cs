/*
 * A stationary enemy that periodically spawns BombDropper enemies from one of its two ends. Update
 * alternates between a wait of waitTime milliseconds and a dropping phase counted in updates. In
 * that phase droppingTimer releases one dropper every 30 updates until dropAmount have been
 * spawned. Draw renders two mirrored end pieces spaced by Size.X.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// Bomb dropping stationary enemy
    /// </summary>
    public class BombDropperSpawn : Enemy
    {
        /// <summary>
        /// Milliseconds waited since the last dropping phase ended.
        /// </summary>
        public float wTimer;
        public bool isDropping;
        /// <summary>
        /// Counts down one per update during a dropping phase; a dropper spawns whenever it reaches
        /// a multiple of 30.
        /// </summary>
        public int droppingTimer;
        public int waitTime = 2000;
        public int dropAmount = 1;
        /// <summary>
        /// Bomb dropping stationary enemy 
        /// </summary>
        /// <param name="position"></param>
        public BombDropperSpawn(Vector2 position)
        {
            Name = "BombDropperSpawn";
            Position = position;
            StartPosition = position;
            Health = 10;
            Size = new Vector2(192, 72);
            Zdepth = 65 + (Game1.RandomNumber.Next(10)) + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/Enemies/BombDropper/bomberSpawn-9x18-2");
            direction = 1;
        }

        /// <summary>
        /// Creates and spawns bomb droppers at a regular interval, then waits to restart the process
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            if (isDropping)
            {
                // With more than 200 enemies the timer is forced to 2, so it drops to 1, spawns
                // nothing and ends the phase in this same update.
                if (Game1.CurrentLevel.Enemies.Count > 200)
                {
                    droppingTimer = 2;
                }
                droppingTimer--;
                // Trace with dropAmount 2: the timer starts at 61, spawns at 60 and at 30, and 29
                // ends the phase, giving two droppers in total.
                if (droppingTimer % 30 == 0)
                {
                    // Spawns 106 pixels left of Position and 4 lower; for direction -1 it moves
                    // 208 to the right, ending 102 right of Position.
                    BombDropper b = new BombDropper(Position - new Vector2((int)Size.X / 2 + 10, -4));
                    b.direction = direction;
                    if (direction == -1)
                    {
                        b.Position.X += (int)Size.X + 16;
                    }
                    // Keeps each dropper between 5 and just under 6 below the spawner's depth.
                    b.Zdepth = Zdepth - 5 - (Game1.RandomNumber.Next(1000) / 1000f);
                    // Gives 220 for the default width of 192.
                    b.travelDistance = Size.X + 28;
                    Game1.CurrentLevel.Enemies.Add(b);
                }
                if (droppingTimer < 30)
                {
                    isDropping = false;
                    wTimer = 0;
                }
            }
            else
            {
                if (wTimer < waitTime)
                {
                    wTimer += gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    isDropping = true;
                    // The extra 1 makes the first decrement land on a multiple of 30, so the first
                    // dropper appears on the first dropping update.
                    droppingTimer = (dropAmount * 30) + 1;
                }
            }
        }

        /// <summary>
        /// Draws dropper spawn according to direction
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each 9x18 cell scaled by 4 is 36x72; the left piece ends Size.X/2 left of Position,
            // and the flipped right piece starts Size.X/2 right of it, both centred vertically.
            spriteBatch.Draw(Sprite, Position - new Vector2((int)Size.X / 2 + 36, 36), new Rectangle(0, 0, 9, 18), Color.White, 0, new Vector2(0), 4, 0, Zdepth);
            spriteBatch.Draw(Sprite, Position + new Vector2((int)Size.X / 2, -36), new Rectangle(0, 0, 9, 18), Color.White, 0, new Vector2(0), 4, SpriteEffects.FlipHorizontally, Zdepth);
        }

        /// <summary>
        /// Draws dropper spawms around a specific position
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="position"></param>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2((int)Size.X / 2 + 36, 36), new Rectangle(0, 0, 9, 18), Color.White, 0, new Vector2(0), 4, 0, Zdepth);
            spriteBatch.Draw(Sprite, position + new Vector2((int)Size.X / 2, -36), new Rectangle(0, 0, 9, 18), Color.White, 0, new Vector2(0), 4, SpriteEffects.FlipHorizontally, Zdepth);
        }
    }
}
