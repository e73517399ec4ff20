/*
 * Animates a figure that puts a shield on the player when touched. onCollision starts the 7-frame
 * animation and a 4000 ms lockout. Update then steps one frame every 120 ms, sets the player's
 * DumbShield at frame 3, and stops when the frame wraps back to 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class ShieldGiver : LevelObject
    {
        public Texture2D light;
        /// <summary>
        /// -1 means idle. Collisions are ignored while this is 0 or more, so a new touch counts
        /// only after the 4000 ms countdown has gone below zero.
        /// </summary>
        private int runningTimer = -1;
        public ShieldGiver(Vector2 position)
        {
            Name = "ShieldGiver";
            Position = position;
            Size = new Vector2(32f, 156f);
            Velocity.X = 0f;
            Zdepth = 80f + (float)Game1.RandomNumber.Next(100) / (float)100;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ShieldGiver/shieldGuy-base-66x47-7");
            light = Game1.content.Load<Texture2D>("Sprites/LevelObjects/ShieldGiver/shieldGuy-lightOverlay-58x27");
        }
        public override void onCollision(string xy)
        {
            if (runningTimer < 0)
            {
 runningTimer = 4000;
 Frame = 1;
 Timer = 0f;
            }
        }
        public override void Update(GameTime gameTime)
        {
 if (runningTimer > -1)
 {
     runningTimer -= gameTime.ElapsedGameTime.Milliseconds;
 }
 if (Frame > 0)
 {
     Timer += gameTime.ElapsedGameTime.Milliseconds;
     if (Timer > 120f)
     {//this part animates the shield guy lighting up when touched
  Timer = 0f;
  Frame++;
  // Wrapping to 0 ends the animation, since Update only steps frames while Frame is above 0.
  if (Frame > 6)
  {
      Frame = 0;
  }
  if (Frame == 3)
  {
      Game1.player.DumbShield = 3;//3/6ths of the way through the shield guy animation he pops the green shield on the player
  }
     }
 }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
 // Frame selects a 66 px wide cell of the sheet, drawn at scale 4.
 spriteBatch.Draw(Sprite, new Vector2((float)((int)Position.X), (float)((int)Position.Y)) + new Vector2(0f, 0f), new Rectangle?(new Rectangle(Frame * 66, 0, 66, 47)), Color.White, 0f, new Vector2(29f, 16f), 4f, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
    spriteBatch.Draw(Sprite, position, new Rectangle?(new Rectangle(0, 0, 66, 47)), Color.White, 0f, new Vector2(29f, 16f), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
