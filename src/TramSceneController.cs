/*
 * Draws and scrolls a tram backdrop and keeps level elements moving with it. Each update shifts
 * background strips, chains, ceiling pipes and wall segments left by 2, 3, 4 and 8 px, wrapping
 * each to the right once it leaves the screen, which gives the layers parallax. Track, fence and
 * lower wall are drawn from wallXPositions. Slime bubble tiles, resting grenades and greenEmitor
 * particles are also shifted 8 px so they keep pace. Once platformKiller drops below 1001, a
 * countdown sets killTimer on one of two TramPlatform objects at 400 and restarts at 1000.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class TramSceneController : LevelObject
    {
        private Texture2D wall;
        private Texture2D light;
        private Texture2D fence;
        private Texture2D track;
        private Texture2D pipe;
        private Texture2D chain;
        public Texture2D lightOverlay;
        /// <summary>
        /// Left edges of five 512 px wall segments; together they span 2560 px, which is the wrap
        /// distance.
        /// </summary>
        public int[] wallXPositions = new int[]
        {
            0,
            512,
            1024,
            1536,
            2048
        };
        /// <summary>
        /// Eight strips 192 px apart, 1536 px in all, which is the wrap distance used in Update.
        /// </summary>
        private int[] bgXPositions = new int[]
        {
            0,
            192,
            384,
            576,
            768,
            960,
            1152,
            1344
        };
        private int[] pipeXPositions = new int[]
        {
            0,
            192,
            384,
            576,
            768,
            960,
            1152,
            1344
        };
        /// <summary>
        /// Two chains 640 px apart; they re-enter at random gaps rather than a fixed wrap.
        /// </summary>
        private int[] chainXPositions = new int[]
        {
            0,
            640
        };
        /// <summary>
        /// Update only decrements this while it is below 1001, so the default leaves the platform
        /// sequence idle. Once started, it cycles from 1000 down to 0.
        /// </summary>
        public int platformKiller = 1001;
        public int endLevelTimer;

        public TramSceneController(Vector2 position)
        {
            Name = "TramSceneController";
            Position = position;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/backgroundStrip-48x229");
            wall = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/wall128x16");
            light = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/light-32x16");
            fence = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/fence");
            track = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/tramPlatformsAndRail");
            pipe = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/parallaxPipeForTop-48x16");
            chain = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/chain-12x217");
            lightOverlay = Game1.content.Load<Texture2D>("Sprites/LevelObjects/TramScene/light-92x57");
            Alive = true;
        }

        public override void onCollision(string xy)
        {
        }

        public override void Update(GameTime gameTime)
        {
 // Frame toggles between 0 and 1 every 300 ms; only the selector Draw reads it.
 Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 300f)
            {
 Timer = 0f;
 Frame++;
    if (Frame > 1)
    {
  Frame = 0;
    }
            }
            for (int i = 0; i < 8; i++)
            {
                bgXPositions[i] -= 2;  //- moves background poles every frame
                // Wraps after passing -192. For example, -194 + 1536 = 1342, which is exactly 192
                // px past the last strip, then at 1150.
                if (bgXPositions[i] < -192)
                {
 bgXPositions[i] += 1536;  //resets background poles once off-camera
                }
            }
            for (int i = 0; i < 2; i++)
            {
                chainXPositions[i] -= 3;  //moving chains
                if (chainXPositions[i] < -192)
                {
 // Next(8, 12) yields 8–11, so a chain re-enters 1536 to 2112 px further right, varying the gap
 // between chains.
 chainXPositions[i] += Game1.RandomNumber.Next(8, 12) * 48 * 4; //resetting chains
                }
            }
            for (int i = 0; i < 8; i++)
            {
                pipeXPositions[i] -= 4;//moving top pipes
                if (pipeXPositions[i] < -192)
                {
 pipeXPositions[i] += 1536;//resetting top pipes
                }
            }
            for (int i = 0; i < 5; i++)
            {
                wallXPositions[i] -= 8;//moving walls
                // The wrap at -512 keeps the five segments seamless. At -520, the others sit at
                // -8, 504, 1016 and 1528, and -520 + 2560 = 2040 is where the rightmost segment
                // ends.
                if (wallXPositions[i] < -512)
                {
 wallXPositions[i] += 2560;//resetting walls
                }
            }

			#region Tram2 Goop update
            // Bubble tiles move at wall speed and wrap from below -64 by 1344 px.
            for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count; i++)
            {
                if (Game1.CurrentLevel.AnimatedTiles[i].name.Contains("slimeBubble"))
                {//for the slime bubbles in the background of tram2
 Game1.CurrentLevel.AnimatedTiles[i].position.X -= 8f;
    if (Game1.CurrentLevel.AnimatedTiles[i].position.X < -64f)
    {
     Game1.CurrentLevel.AnimatedTiles[i].position.X += 1344f;
    }
                }
            }
            // Only grenades with stop set are shifted, so resting grenades slide along with the
            // floor while moving ones keep their own motion.
            for (int i = 0; i < Game1.allGrenades.Count; i++)
            {
                if (Game1.allGrenades[i].stop)
                {//for the grenades that have come to rest on the ground
 Game1.allGrenades[i].Position.X -= 8f;
                }
            }
            for (int i = 0; i < Game1.particles.Count; i++)
            {
                if (Game1.particles[i].type == "greenEmitor")
                {//for the particle effects in tram2
 Game1.particles[i].position.X -= 8f;
                }
            }
            if (platformKiller < 1001)
            {
 platformKiller--;//starting the countdown for when later the chains will fall
            }
            if (platformKiller == 400)
            {//when the number hits 400 set the chains above the platform one of them to fall. It will choose randomly between the two
                // Platforms are matched by exact Y: 272 for the top and 560 for the bottom, the
                // same heights as the track rows in Draw.
                int num = Game1.RandomNumber.Next(2);
                if (num == 0)
                {
    for (int j = 0; j < Game1.CurrentLevel.LevelObjects.Count; j++)
    {
     if (Game1.CurrentLevel.LevelObjects[j] is TramPlatform && ((TramPlatform)Game1.CurrentLevel.LevelObjects[j]).Position.Y == 272f)
     {
      ((TramPlatform)Game1.CurrentLevel.LevelObjects[j]).killTimer = 400;//starts the countdown before the top platform falls
     }
    }
                }
                else
                {
    for (int j2 = 0; j2 < Game1.CurrentLevel.LevelObjects.Count; j2++)
    {
     if (Game1.CurrentLevel.LevelObjects[j2] is TramPlatform && ((TramPlatform)Game1.CurrentLevel.LevelObjects[j2]).Position.Y == 560f)
     {
      ((TramPlatform)Game1.CurrentLevel.LevelObjects[j2]).killTimer = 400;//starts the countdown before the bottom platform falls
     }
    }
                }
            }
            // Resetting to 1000 keeps the value below 1001, so the sequence repeats every 1000
            // updates and picks a platform again each time it reaches 400.
            if (platformKiller < 1)
            {
 platformKiller = 1000;//will reset the countdown
            }
			#endregion
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Layer depths order the scene: background 20, chains 23, pipes 25, lights 30, tracks
            // 30–34, walls 40–44, fences 90–94.
            for (int i = 0; i < 8; i++)
            {
 spriteBatch.Draw(Sprite, new Vector2((float)bgXPositions[i], 0f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, 20f);
 spriteBatch.Draw(pipe, new Vector2((float)pipeXPositions[i], 96f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, 25f);
            }
            for (int i = 0; i < 2; i++)
            {
 spriteBatch.Draw(chain, new Vector2((float)chainXPositions[i], 56f), null, new Color(200, 200, 200), 0f, new Vector2(0f), 4f, SpriteEffects.None, 23f);
            }
            for (int i = 0; i < 5; i++)
            {
 spriteBatch.Draw(wall, new Vector2((float)wallXPositions[i], 0f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, 40f);
 spriteBatch.Draw(light, new Vector2((float)(wallXPositions[i] + 180), 32f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, 30f);
 // Each wall segment carries eight 64 px track tiles, filling its 512 px, on rows at Y 272, 416
 // and 560. Each tile is cut from the 16 px cell at x 32 of the track sheet.
 for (int j = 0; j < 8; j++)
 {
     spriteBatch.Draw(track, new Vector2((float)(wallXPositions[i] + j * 64), 272f), new Rectangle?(new Rectangle(32, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(30 + i));
     spriteBatch.Draw(track, new Vector2((float)(wallXPositions[i] + j * 64), 416f), new Rectangle?(new Rectangle(32, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(30 + i));
     spriteBatch.Draw(track, new Vector2((float)(wallXPositions[i] + j * 64), 560f), new Rectangle?(new Rectangle(32, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(30 + i));
 }
 // Four fence pieces at 128 px steps cover the same 512 px as the wall segment.
 spriteBatch.Draw(fence, new Vector2((float)wallXPositions[i], 656f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(90 + i));
 spriteBatch.Draw(fence, new Vector2((float)(wallXPositions[i] + 128), 656f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(90 + i));
 spriteBatch.Draw(fence, new Vector2((float)(wallXPositions[i] + 256), 656f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(90 + i));
 spriteBatch.Draw(fence, new Vector2((float)(wallXPositions[i] + 384), 656f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(90 + i));
 spriteBatch.Draw(wall, new Vector2((float)wallXPositions[i], 848f), null, Color.White, 0f, new Vector2(0f), 4f, SpriteEffects.None, (float)(40 + i));
            }
        }



        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Frame picks a 14 px cell of Sprite, centered by the (7, 7) origin.
            spriteBatch.Draw(Sprite, position - new Vector2(0f, 0f), new Rectangle?(new Rectangle(Frame * 14, 0, 14, 14)), Color.White, 0f, new Vector2(7f, 7f), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
