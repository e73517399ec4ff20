/*
 * Runs an ending sequence in two stages kept in the stage field. In stage 0, Update raises a black
 * overlay's opacity. Once the overlay is opaque, Update clears the level's animations, lights and
 * animated tiles, fills the level with crowd members, three walkers and two confetti bots, and
 * moves to stage 1. In stage 1 the overlay fades out while ship and confetti particles keep
 * spawning. A separate tyson frame counter plays an animation that starts a dialogue run partway
 * through, and Draw layers the overlay with scene images that appear only from stage 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class FinalSceneController : LevelObject
    {
        /// <summary>
        /// Second scene image, drawn at layer depth 105, between the background's 102 and the tyson
        /// frame's 106.
        /// </summary>
        private Texture2D bgfg;
        public Texture2D windowLight, centerLight1, centerLight2, tyson;
        /// <summary>
        /// Opacity of the black overlay. It rises by 0.01 per update in stage 0 and falls by 0.01
        /// per update in stage 1, so each fade takes roughly 100 updates.
        /// </summary>
        private float blackAlpha;
        /// <summary>
        /// 0 while fading to black, 1 once the scene is populated. Update only ever moves it from 0
        /// to 1, so the spawn block below runs a single time.
        /// </summary>
        public int stage;
        /// <summary>
        /// tysonTimer collects milliseconds between frame steps. tysonFrame starts at -6, and
        /// Update advances it only while it is strictly between -6 and 20, so it stays idle until
        /// it is set higher. Values -5 to -1 still advance but are drawn as frame 0, so they act as
        /// a delay.
        /// </summary>
        public int tysonTimer, tysonFrame = -6;

        public FinalSceneController(Vector2 position)
        {
            Name = "FinalSceneController";
            Position = position;
            // Sprite holds the 320x176 background; Draw scales it 4x to 1280x704.
            Sprite = Game1.content.Load<Texture2D>("Sprites/FinalScene/background-320x176");
            bgfg = Game1.content.Load<Texture2D>("Sprites/FinalScene/foreground-background-320x176");
            windowLight = Game1.content.Load<Texture2D>("Sprites/FinalScene/window-light-22x94");
            centerLight1 = Game1.content.Load<Texture2D>("Sprites/FinalScene/lightCenterTop-191x134");
            centerLight2 = Game1.content.Load<Texture2D>("Sprites/FinalScene/light-centerTop-54x136");
            tyson = Game1.content.Load<Texture2D>("Sprites/FinalScene/tyson-22x25-21");
            Alive = true;
        }

        public override void Update(GameTime gameTime)
        {
            if (stage == 0)
            {
                // The stage switch waits until the overlay reaches full opacity, so the clearing
                // and spawning below happen only then.
                if (blackAlpha < 1.0f) blackAlpha += 0.01f;
                else
                {
                    // Set before the spawns; otherwise the else branch would run again on every
                    // update and add the whole cast repeatedly.
                    stage = 1;

                    // Existing blank animations, lights and animated tiles are dropped before the
                    // new actors are added.
                    Game1.blankAnimations.Clear();
                    Game1.CurrentLevel.Lights.Clear();
                    Game1.CurrentLevel.AnimatedTiles.Clear();

                    #region Crowd Scatter
                    //TOP
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(133, 576), 0, 0));
                    // Each crowd entry takes a position, a second value from 0 to 7, and a third
                    // value that matches its group label: 0 for TOP, 1 for MIDDLE, 2 for CLOSE.
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(39, 555), 1, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(20, 619), 2, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(91, 619), 3, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(36, 651), 4, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(336, 648), 5, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(185-21, 685-1), 6, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(55, 699), 7, 0));

                    //MIDDLE
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(299, 571), 0, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(267, 679), 1, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(904, 616), 2, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(947, 627), 3, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(960, 564), 4, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1171, 647), 5, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(940, 687), 6, 1));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1151, 568), 7, 1));

                    //CLOSE
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(242, 616), 0, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(168, 625), 1, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(215, 564), 2, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(407, 623), 3, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1033, 663), 4, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1112, 687), 5, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1008, 615), 6, 2));

                    //BIG EMPTY SPOT
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(420, 578), 7, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(850, 586), 7, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1111, 611), 7, 0));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1050, 575), 1, 0));

                    //MAKE EVERYONE ELSE FULL OF PEOPLE
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1243, 627), 1, 2));
                    Game1.CurrentLevel.LevelObjects.Add(new RandomCrowd(new Vector2(1220, 556), 6, 1));
                    #endregion

                    #region Main Three Walkers
                    // Three walkers spaced 100 px apart in x at slightly different heights, given
                    // 1, 0 and 2 from left to right.
                    Game1.CurrentLevel.LevelObjects.Add(new MainThreeWalker(new Vector2(504, 730), 1));
                    Game1.CurrentLevel.LevelObjects.Add(new MainThreeWalker(new Vector2(604, 720), 0));
                    Game1.CurrentLevel.LevelObjects.Add(new MainThreeWalker(new Vector2(704, 735), 2));
                    #endregion

                    #region Confetti Bots
                    // The two bots start at mirrored x positions, 200 and 1080, with opposite
                    // horizontal velocities of 2 and -2.
                    Game1.CurrentLevel.LevelObjects.Add(new ConfettiBot(new Vector2(200, 160), new Vector2(2, 0)));
                    Game1.CurrentLevel.LevelObjects.Add(new ConfettiBot(new Vector2(1080, 160), new Vector2(-2, 0)));
                    #endregion
                }
            }
            else if (stage == 1)
            {
                // This reverses the fade to reveal the populated scene. blackAlpha may end
                // slightly below zero, which Draw's > 0 check tolerates.
                if (blackAlpha > 0.0f) blackAlpha -= 0.01f;

                // Every time Timer passes 300 ms, Frame toggles between 0 and 1 and one ship
                // spawns. Resetting Timer to 0 drops the overshoot, so each period is 300 ms plus
                // part of a frame.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 300)
                {
                    Timer = 0;
                    Frame++;

                    // Next(2) picks each side with equal chance. Left ships start at x 0–99 and
                    // move right at 3–7; right ships start at x 1000–1199 and move left at 3–7;
                    // both use y 100–399, since Next's upper bound is exclusive.
                    if (Game1.RandomNumber.Next(2) == 1)
                    {
                        Game1.particles.Add(new Particle_Ship(new Vector2(Game1.RandomNumber.Next(100), Game1.RandomNumber.Next(100, 400)), new Vector2(Game1.RandomNumber.Next(3, 8), 0), 255, 103, 1));
                    }
                    else
                    {
                        Game1.particles.Add(new Particle_Ship(new Vector2(Game1.RandomNumber.Next(1000, 1200), Game1.RandomNumber.Next(100, 400)), new Vector2(-Game1.RandomNumber.Next(3, 8), 0), 255, 103, 1));
                    }

                    if (Frame > 1) Frame = 0;
                }

                // One confetti particle per update, spawned above the top edge (y -100 to -1)
                // anywhere across x 0–1279, drifting -1, 0 or 1 in x and falling at 1.
                Game1.particles.Add(new Particle_Confetti(new Vector2(Game1.RandomNumber.Next(0, 1280), Game1.RandomNumber.Next(-100, 0)), new Vector2(Game1.RandomNumber.Next(-1, 2), 1), Game1.RandomNumber.Next(700, 1000), 107, 1));
            }

            if (tysonFrame > -6 && tysonFrame < 20)
            {
                tysonTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Steps come every 150 ms or more, and each reset to 0 drops the overshoot.
                if (tysonTimer > 150)
                {
                    // Checked before the increment, so the dialogue run starts on the step that
                    // leaves frame 4.
                    if (tysonFrame == 4) DialogueLibrary.AddRun(693, Position);

                    tysonTimer = 0;
                    tysonFrame++;

                    // While the free dialoguer still holds lines, reaching 19 jumps back to 12,
                    // which loops frames 12–18. After the lines run out, the counter reaches 19
                    // and then 20, and the < 20 guard stops the animation.
                    if (tysonFrame == 19 && Game1.dialoguerFree.DLines.Count > 0)
                    {
                        tysonFrame = 12;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A 1300x740 rectangle centred on the camera by subtracting half its size, tinted by
            // blackAlpha at layer depth 200. It is drawn in both stages so both fades show.
            if (blackAlpha > 0.0f) spriteBatch.Draw(Game1.square, Game1.Camera.Center - new Vector2(650, 370), new Rectangle(0, 0, 1300, 740), Color.Black * blackAlpha, 0f, Vector2.Zero, 1f, SpriteEffects.None, 200);

            if (stage > 0)
            {
                // Both 320x176 scene images are scaled 4x from the world origin.
                spriteBatch.Draw(Sprite, new Vector2(0, 0), null, Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, 102);
                spriteBatch.Draw(bgfg, new Vector2(0, 0), null, Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, 105);

                // Frames are 22 px apart along one row, so frame 12 reads from x 264. Negative
                // frames fall back to frame 0.
                if (tysonFrame > -1) spriteBatch.Draw(tyson, new Vector2(596, 356), new Rectangle(tysonFrame * 22, 0, 22, 25), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, 106);
                else spriteBatch.Draw(tyson, new Vector2(596, 356), new Rectangle(0, 0, 22, 25), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, 106);
            }
        }
    }
}
