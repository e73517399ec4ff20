/*
 * Scenery guard that loops a four-frame firing animation and adds a rightward
 * Bullet_P_RegularSmall at frame 3 of each loop. Once the level's enemy list is empty it switches
 * to row 0, which cycles only frames 0 and 1, so it stops shooting.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace SYSAZA
{
    public class NPCGaurd : LevelObject
    {
        public int Row = 1;

        public NPCGaurd(Vector2 position)
        {
            Name = "NPCGaurd";
            Position = position;
            Size = new Vector2(64, 64);
            Zdepth = 65 + (Game1.RandomNumber.Next(100) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/NPCs/Crew/councilGuardFire-32x32");
        }

        public override void onCollision(string xy)
        {

        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // This runs on every update, and nothing in this class sets Row back to 1, so the
            // guard stays quiet once the level has no enemies.
            if (Game1.CurrentLevel.Enemies.Count < 1)
            {
                Row = 0;
                Frame = 0;
            }

            // Row 1 steps frames 0 to 3 every 60 ms. On wrapping, Timer is left at 60, so the next
            // update advances again at once.
            if (Timer > 60)
            {
                Timer = 0;
                Frame++;

                if (Row == 0 && Frame > 1)
                {
                    Frame = 0;
                }

                if (Frame == 3)
                {
                    // The bullet spawns 64 right and 40 down from Position with speed 10 to the
                    // right; the last argument is 0.
                    Game1.allProjectiles.Add(new Bullet_P_RegularSmall(Position + new Vector2(64, 40), new Vector2(10, 0), 0));
                }

                if (Frame > 3)
                {
                    Frame = 0;
                    Timer = 60;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Sprite, Position - new Vector2(32, 64), new Rectangle(Frame * 32, Row * 32, 32, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // The editor preview reads 16-pixel cells, while the in-game Draw uses 32-pixel cells
            // offset by (32, 64).
            spriteBatch.Draw(Sprite, pos, new Rectangle(Frame * 16, Row * 16, 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
