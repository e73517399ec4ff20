/*
 * Animates a level object whose sprite frame steps between 0 and 3 depending on Velocity.X, with a
 * separate tube sprite that slides sideways as the frame changes. Update moves the frame one step
 * every 100 ms and plays a sound at one point in each direction. Draw positions and mirrors the
 * tube based on which side of x = 640 the object sits.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA
{
    public class FinalRoomTubes : LevelObject
    {
        Texture2D tube;

        public FinalRoomTubes(Vector2 position)
        {
            Name = "FinalRoomTubes";
            Position = position;
            Size = new Vector2(128, 16);
            // Depth lands between 85.00 and 85.99, so overlapping instances get distinct draw
            // order.
            this.Zdepth = 85f + Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/FinalRoomTubes/laurenBoss-sidePortalAni-16x64-4");
            tube = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RedZone/FinalRoomTubes/laurenBoss-sidePortal-32x30");            
            save = false;
            Velocity.X = 0;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if ( Timer > 100f )
            {
                Timer = 0;
                // Velocity.X is used as a direction flag: 0 steps the frame down towards 0, 1
                // steps it up towards 3, and any other value freezes the frame.
                if (Velocity.X == 0)
                {
                    if (Frame > 0)
                        Frame--;
                    // Checked after the decrement, so the sound fires only on the 3 → 2 step, once
                    // per lowering pass.
                    if (Frame == 2)
                    {
                        Game1.playSoundCue("commando_lowering", Position);
                    }
                }
                else if (Velocity.X == 1)
                {
                    if (Frame < 3)
                        Frame++;
                    if (Frame == 1)
                    {
                        Game1.playSoundCue("commando_raising", Position);
                    }
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each frame is a 16x64 strip drawn at scale 4, so it covers 64x256 pixels.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 16, 0, 16, 64), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            if (Position.X < 640)
            {
                // The tube moves 32 pixels right per frame. At frame 0 it starts 128 pixels left
                // of the object, and at frame 3 it starts 32 pixels left.
                spriteBatch.Draw(tube, new Vector2((int)Position.X - 128 + (Frame * 32), (int)Position.Y + 68), new Rectangle(0, 0, 32, 30), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 1f);
            }
            else
            {
                // This mirrors the left-side case: the tube is flipped and moves 32 pixels left
                // per frame, starting at X+64 at frame 0.
                spriteBatch.Draw(tube, new Vector2(Position.X + 64 - (Frame * 32), (int)Position.Y + 68), new Rectangle(0, 0, 32, 30), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, Zdepth + 1f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 32, 20), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
