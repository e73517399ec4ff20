/*
 * Runs the elevator-shaft descent as a scrolling backdrop. Each Update moves three background
 * tiles and five wall tiles upward and wraps them to the bottom. The background speed falls from
 * 12 toward 5, and crossing 5 sets the objective and spawns the slime mech boss exactly once. The
 * public counters paraTimer and endLevelTimer do nothing until other code makes them positive.
 * After that, paraTimer spawns parachuting guards on a cadence, and endLevelTimer fades to the
 * next level after five seconds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SYSAZA;

namespace SYSAZA
{
    public class LiftSceneController : LevelObject
    {
        private Texture2D wall;
        private Texture2D light;
        private Texture2D fog;
        /// <summary>
        /// Starts far below the screen; Update lifts it 10 px per update and respawns it at a
        /// random spot 3000 to 3999 px down once it passes fogEndY.
        /// </summary>
        private Microsoft.Xna.Framework.Vector2 fogPosition = new Microsoft.Xna.Framework.Vector2(500f, 2000f);
        /// <summary>
        /// Random limit in [-5000, -1000), rerolled on every respawn.
        /// </summary>
        private int fogEndY = Game1.RandomNumber.Next(-5000, -1000);
        /// <summary>
        /// Five wall rows 192 px apart, forming a 960 px loop.
        /// </summary>
        public int[] wallYPositions = { 0, 192, 384, 576, 768};
        public int paraTimer;
        public int endLevelTimer;
        private int[] bgYPositions = { 0, 512, 1024 };
        /// <summary>
        /// Pixels moved per update; the value is cast to int when applied, so a bgMover of 11.95
        /// moves tiles 11 px.
        /// </summary>
        private float wallMover = 8;
        private float bgMover = 12;

        public LiftSceneController(Microsoft.Xna.Framework.Vector2 position)
		{
            Name = "LiftSceneController";
            Position = position;
            Sprite = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/background-tile");
            wall = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/tilingWall-32x48");
            light = Game1.content.Load<Texture2D>("Sprites/ElevatorScene/repeatingRedLight-8x14-2");
            fog = Game1.content.Load<Texture2D>("Sprites/AnimatedTiles/fog-59x36-5");
			Alive = true;
		}

        // Level Object Methods =========================================
        public override void onCollision(string xy)
        {
        }

        public override void Update(GameTime gameTime)
        {
            fogPosition.Y -= 10;
            if (fogPosition.Y < fogEndY)
            {
                fogPosition = new Microsoft.Xna.Framework.Vector2(Game1.RandomNumber.Next(0, 1280), Game1.RandomNumber.Next(3000, 4000));
                fogEndY = Game1.RandomNumber.Next(-5000, -1000);
            }

            //anim timer
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 300)
            {
                Timer = 0;

                // The red lights alternate between frames 0 and 1 every 300+ ms.
                Frame += 1;
                if (Frame > 1)
                    Frame = 0;
            }

            //main timer
            if (wallMover > 9)
                wallMover += 0.05f;

            // Dropping 0.05 per update from 12, bgMover takes about 140 updates to reach 5. The
            // spawn block runs only on the update that crosses 5, because the outer test fails
            // from then on.
            if (bgMover > 5)
            {
                bgMover -= 0.05f;
                if (bgMover <= 5)
                {
                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_mechInto;
                    Boss_SlimeMech slime = new Boss_SlimeMech(new Microsoft.Xna.Framework.Vector2(300, 0));
                    slime.currentAnimation = Boss_SlimeMech.Animations.falling;
                    slime.Frame = 3;
                    Game1.CurrentLevel.Enemies.Add(slime);
                    Game1.gui.boss = slime;
                }
            }

            // A wall tile that passes -192 jumps down 960 px: one at -196 moves to 764, just below
            // the last tile.
            for (int a = 0; a < 5; a++)
            {
                wallYPositions[a] -= (int)wallMover;
                if (wallYPositions[a] < -192)
                    wallYPositions[a] += 960;
            }

            // Same wrap for the 512 px background tiles, over a 1536 px loop.
            for (int a = 0; a < 3; a++)
            {
                bgYPositions[a] -= (int)bgMover;
                if (bgYPositions[a] < -512)
                    bgYPositions[a] += 1536;
            }

            // paraTimer counts updates, not milliseconds; every 650th update adds a parachuting
            // guard at an x in [300, 900).
            if (paraTimer > 0)
            {
                paraTimer++;
                if (paraTimer % 650 == 0)
                    Game1.CurrentLevel.Enemies.Add(new SlimeGuardParachute(new Microsoft.Xna.Framework.Vector2(Game1.RandomNumber.Next(300, 900), 0)));
            }

            if (endLevelTimer > 0)
            {
                endLevelTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Checking fadeOut stops the target level and door from being set again on later
                // updates while the fade runs.
                if (endLevelTimer > 5000 && Game1.fadeOut != true)
                {
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = "liftScene-Bottom.tmx";
                    Game1.fadeNewDoorNumber = 90;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            for (int a = 0; a < 3; a++)
            {
                spriteBatch.Draw(Sprite, new Microsoft.Xna.Framework.Vector2(0, bgYPositions[a]), new Rectangle?(), Color.White, 0f, new Microsoft.Xna.Framework.Vector2(0f), 4, SpriteEffects.None, 40f);
            }

            // Walls sit at x 0 and 1152, with their red lights on the inner side at different
            // heights; the right-hand light is mirrored.
            for (int x = 0; x < 5; x++)
            {
                spriteBatch.Draw(wall, new Vector2(0, wallYPositions[x]), new Rectangle?(), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, 50f);
                spriteBatch.Draw(light, new Vector2(128, wallYPositions[x] + 180), new Rectangle?(new Rectangle(Frame*8, 0, 8, 14)), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, 50f);

                spriteBatch.Draw(wall, new Vector2(1152, wallYPositions[x]), new Rectangle?(), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, 50f);
                spriteBatch.Draw(light, new Vector2(1120, wallYPositions[x] + 70), new Rectangle?(new Rectangle(Frame * 8, 0, 8, 14)), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.FlipHorizontally, 50f);
            }
        }

        /// <summary>
        /// Draws one 14x14 frame of Sprite centred on position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Microsoft.Xna.Framework.Vector2(0, 0), new Rectangle?(new Rectangle(Frame*14, 0, 14, 14)),
                Color.White, 0f, new Microsoft.Xna.Framework.Vector2(7f, 7f), 4f, SpriteEffects.None, Zdepth);
        }
    }
}
