/*
 * Plays an animated space scene: a bobbing ship with animated thrusters, a particle trail behind
 * them, scrolling stars, a pulsing purple backdrop and a periodic white flash on the ship, all
 * under black overlays that fade in and later fade out. The constructor loads textures and seeds
 * the star and particle arrays. customUpdate advances every animation by one step per call and
 * customDraw renders the current state, so the caller is expected to call both once per frame.
 * After 4000 ms of accumulated update time the scene fades to black, then clears PLAYING, sets
 * Game1's fade fields and swaps the music cue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    public class CutScene
    {
        /// <summary>
        /// Milliseconds left before the title frame cycle starts; it is reloaded with 1000–2999 ms
        /// after each 12-frame cycle.
        /// </summary>
        private float titleWaitTimer = 2000;

        /// <summary>
        /// customUpdate sets this to false once the fade-out overlay reaches 400; nothing in this
        /// class sets it to true.
        /// </summary>
        public bool PLAYING = false;
        private int titleFrame = 0;
        private float titleTimer = 0;
        private float menuTimer = 0;

        /// <summary>
        /// Top-left of the ship sprite. The thrusters, the particle spawn rows and the white flash
        /// are all placed relative to it, and only its Y changes as the ship bobs.
        /// </summary>
        private Vector2 shipPosition = new Vector2(210,150);
        /// <summary>
        /// One background star: position, velocity in pixels per update (not per millisecond), draw
        /// scale and alpha.
        /// </summary>
        public struct Stars
        {
            public Vector2 position;
            public Vector2 velocity; 
            public float size;
            public int alpha;
        }
        /// <summary>
        /// One trail particle; a slot is free for reuse whenever its alpha is 0 or less.
        /// </summary>
        public struct Partycles
        {
            public Vector2 position;
            public Vector2 velocity;
            public int alpha;
        }

        private Texture2D ship;
        private Texture2D star1;
        private Texture2D star2;
        private Texture2D thrusters;
        private Texture2D purpleBG;
        private Texture2D textOverlay;
        private int thrustersFrame = 0;
        private float thrustersTimer = 0;
        private float moveTimer = 0;
        private int moveFrame = 0;
        private int shipWhiteAlpha = 0;
        private int desShipWhiteAlpha = 0;
        private float shipWhiteWaitTimer = 2000;

        /// <summary>
        /// Backdrop alpha, its current target and the step per update. Color clamps any alpha above
        /// 255 when drawn.
        /// </summary>
        private int bgAlpha = 200;
        private int desBGAlpha = 0;
        private int bgChange = 2;

        private Vector2 blackBoxPosition = new Vector2(640, 580);
        private Vector2 blackBoxSize = new Vector2(290 , 190);

        private Stars[] stars;
        private int totalStars = 20;

        private Partycles[] partycles;
        private int totalPartycles = 100;

        /// <summary>
        /// Counts up to about 1000 ms and then stops; customDraw turns it into the fade-in overlay.
        /// </summary>
        private float stateTimer = 0;
        /// <summary>
        /// Alpha of the black fade overlay. Values above 255 still draw fully opaque because Color
        /// clamps them, so a fade from 400 stays solid black until it drops below 255.
        /// </summary>
        private int fadeAlpha = 400;
        private bool fadeOut = false;
        private bool fadeBlack = false;

        /// <summary>
        /// Accumulated update time in ms; once it passes 4000 it starts the fade-out.
        /// </summary>
        public float GeneralTimer;


        /// <summary>
        /// Content is loaded immediately, so Game1.content must already be usable when a CutScene
        /// is constructed.
        /// </summary>
        public CutScene()
        {
            customLoadContent();
        }
        /// <summary>
        /// Restores timers, positions and alphas so the scene can be replayed, with the fade
        /// overlay restarting at 280. Stars and particles keep their current state; only
        /// customLoadContent reseeds them.
        /// </summary>
        public void Reset()
        {
            PLAYING = false;
            titleFrame = 0;
            titleTimer = 0;
            titleWaitTimer = 2000;
            menuTimer = 0;
            shipPosition = new Vector2(210, 150);
            thrustersFrame = 0;
            thrustersTimer = 0;
            moveTimer = 0;
            moveFrame = 0;
            shipWhiteAlpha = 0;
            desShipWhiteAlpha = 0;
            shipWhiteWaitTimer = 2000;
            bgAlpha = 200;
            desBGAlpha = 0;
            bgChange = 2;
            blackBoxPosition = new Vector2(640, 580);
            blackBoxSize = new Vector2(290, 190);
            stateTimer = 0;
            fadeOut = false;
            fadeAlpha = 280;
            fadeBlack = false;
            GeneralTimer = 0;
        }
        public void customLoadContent()
        {
           
            ship = Game1.content.Load<Texture2D>("Sprites/Menu/ship-blink-230x91-2");
            star1 = Game1.content.Load<Texture2D>("Sprites/Menu/star1");
            star2 = Game1.content.Load<Texture2D>("Sprites/Menu/star2");
            thrusters = Game1.content.Load<Texture2D>("Sprites/Menu/thruster-260x148-8");
            purpleBG = Game1.content.Load<Texture2D>("Sprites/Menu/purple-bg-176x1");
            textOverlay = Game1.content.Load<Texture2D>("Sprites/Menu/somewhereindeepspace");

            // Stars start anywhere from one screen width left of view to well right of it, so some
            // are visible at once and the rest stream in. Next excludes its upper bound, so speeds
            // run from -80.0 to -30.1 px per update and sizes from 1.0 to 1.9.
            stars = new Stars[totalStars];

            for (int i = 0; i < totalStars; i++)
            {
                stars[i].position = new Vector2(Game1.RandomNumber.Next(-1280, 2400), Game1.RandomNumber.Next(-100, 740));
                stars[i].velocity = new Vector2(Game1.RandomNumber.Next(-800, -300) / 10f, 0);
                stars[i].size = Game1.RandomNumber.Next(10, 20) / 10f;
                stars[i].alpha = Game1.RandomNumber.Next(200, 255);
            }

            // Every particle starts with alpha 0, so all slots begin free.
            partycles = new Partycles[totalPartycles];

            for (int i = 0; i < totalPartycles; i++)
            {
                partycles[i].position = new Vector2(0);
                partycles[i].velocity = new Vector2(0);
                partycles[i].alpha = 0;
            }


        }
        public void customUpdate(GameTime gameTime)
        {

            // ElapsedGameTime.Milliseconds is a whole number, so every timer here drops fractions;
            // a steady 16.67 ms frame adds 16.
            GeneralTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Fires once. fadeAlpha restarts at 1 so the overlay rises from transparent.
            if (GeneralTimer > 4000 && !fadeOut)
            {
                fadeOut = true;
                fadeAlpha = 1;
            }
            





            #region thruster animation
            thrustersTimer += gameTime.ElapsedGameTime.Milliseconds;
            // 1000 / 100 is integer 10, so the frame advances on any update longer than 10 ms. The
            // reset to 0 drops the leftover, so at 16 ms frames it steps once per update through
            // frames 0–7.
            if (thrustersTimer > 1000 / 100)
            {
                thrustersTimer = 0;
                thrustersFrame++;
                if (thrustersFrame > 7)
                {
                    thrustersFrame = 0;
                }
            }
            #endregion

            #region partycles animation
            // Particles move and fade per update, not per millisecond: at 19 alpha per call, a
            // particle spawned at 254 stays visible for 14 updates.
            for (int i = 0; i < totalPartycles; i++)
            {
                if (partycles[i].alpha > 0)
                {
                    partycles[i].position += partycles[i].velocity;
                    partycles[i].alpha -= 19; 
                }
            }

            #endregion

            #region move ship animation
            moveTimer += gameTime.ElapsedGameTime.Milliseconds;
            // 1000 / 2.5 is 400 ms. moveFrame values 1–3 move the ship down a pixel and 4–6 move
            // it up, and 6 wraps to 0, so it bobs 3 px over a 2.4 s cycle and returns to the same
            // Y.
            if (moveTimer > 1000 / 2.5)
            {
                moveTimer = 0;
                moveFrame++;
                if (moveFrame < 4)
                {
                    shipPosition.Y += 1;
                }
                else
                {
                    shipPosition.Y -= 1;
                }
                if (moveFrame > 5)
                {
                    moveFrame = 0;
                }
            }

            // On half of all updates (Next(10) returns 5–9), free slots get particles: the first
            // free slot gets one behind the large thruster, and the next three, one per smaller
            // thruster, each need a 70% roll. A failed roll or a fifth free slot breaks the loop,
            // so a miss on the second row also skips the third and fourth.
            if (Game1.RandomNumber.Next(10) > 4)
            {
                int partyclesSpawned = 0;
                for (int i = 0; i < totalPartycles; i++)
                {
                    if (partycles[i].alpha <= 0)
                    {
                        if (partyclesSpawned == 0)
                        {
                            // Each spawn band lies inside a thruster drawn in customDraw. The
                            // full-size thruster spans shipPosition.Y+63 to Y+203, and Y+100 to
                            // Y+179 falls within it; the smaller rows match the scaled copies the
                            // same way.
                            partycles[i].position = new Vector2(200, Game1.RandomNumber.Next((int)shipPosition.Y + 100, (int)shipPosition.Y + 180));
                            // Next(-17, -13) gives -17 to -14 px per update, moving leftward.
                            partycles[i].velocity = new Vector2(Game1.RandomNumber.Next(-17, -13), 0);
                            partycles[i].alpha = Game1.RandomNumber.Next(200, 255);
                        }
                        else if (partyclesSpawned == 1 && Game1.RandomNumber.Next(10) > 2)
                        {
                            partycles[i].position = new Vector2(200, Game1.RandomNumber.Next((int)shipPosition.Y + 235, (int)shipPosition.Y + 265));
                            partycles[i].velocity = new Vector2(Game1.RandomNumber.Next(-17, -13), 0);
                            partycles[i].alpha = Game1.RandomNumber.Next(180, 225);
                        }
                        else if (partyclesSpawned == 2 && Game1.RandomNumber.Next(10) > 2)
                        {
                            partycles[i].position = new Vector2(270, Game1.RandomNumber.Next((int)shipPosition.Y + 290, (int)shipPosition.Y + 310));
                            partycles[i].velocity = new Vector2(Game1.RandomNumber.Next(-17, -13), 0);
                            partycles[i].alpha = Game1.RandomNumber.Next(170, 215);
                        }
                        else if (partyclesSpawned == 3 && Game1.RandomNumber.Next(10) > 2)
                        {
                            partycles[i].position = new Vector2(270, Game1.RandomNumber.Next((int)shipPosition.Y + 330, (int)shipPosition.Y + 350));
                            partycles[i].velocity = new Vector2(Game1.RandomNumber.Next(-17, -13), 0);
                            partycles[i].alpha = Game1.RandomNumber.Next(170, 215);
                        }
                        else
                        {
                            break;
                        }


                        partyclesSpawned++;
                    }
                }
            }
            #endregion

            #region starsMove
            for (int i = 0; i < totalStars; i++ )
            {
                // Once a star is more than a screen width off the left, it respawns right of view
                // with a faster speed (80.1–150 px per update) and a size of up to 2.4.
                stars[i].position += stars[i].velocity;
                if(stars[i].position.X < -1280)
                {
                    stars[i].position = new Vector2(Game1.RandomNumber.Next(1280, 2400), Game1.RandomNumber.Next(-100, 740));
                    stars[i].velocity = new Vector2(Game1.RandomNumber.Next(-1500, -800) / 10f, 0);
                    stars[i].size = Game1.RandomNumber.Next(10, 25) / 10f;
                    stars[i].alpha = Game1.RandomNumber.Next(200, 255);
                }
            }
            #endregion

            #region ShipWhite
            // While the wait timer runs, the flash fades by a third of the last target per update.
            // When the timer expires, a target of 100–199 is picked, and the else branch raises
            // alpha by the same step until it reaches the target and then restarts the wait.
            // Example: target 100 gives step 33, rising 0, 33, 66, 99, 132 and falling 99, 66, 33,
            // 0.
            if (shipWhiteWaitTimer > 0)
            {
                if (shipWhiteAlpha > 0)
                {
                    shipWhiteAlpha -= desShipWhiteAlpha / 3;
                }
                shipWhiteWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;

                if (shipWhiteWaitTimer <= 0)
                {
                    desShipWhiteAlpha = Game1.RandomNumber.Next(100, 200);
                }
            }
            else
            {
                if (shipWhiteAlpha < desShipWhiteAlpha)
                {
                    shipWhiteAlpha += desShipWhiteAlpha / 3;
                }
                else
                {
                    shipWhiteWaitTimer = Game1.RandomNumber.Next(1000, 4000);
                }
            }
            #endregion

            #region BG

            // Three phases: rise by bgChange until the target is reached, then retarget to 150;
            // fall while above 150; once at or below 150, pick a new peak of 180–299 and a step of
            // 1–4. From the start values of 200 and target 0, it falls by 2 for 25 updates to 150
            // before the first random peak.
            if (bgAlpha < desBGAlpha)
            {
                bgAlpha = bgAlpha + bgChange;
                if (bgAlpha >= desBGAlpha)
                {
                    desBGAlpha = 150;
                }
            }
            else if (bgAlpha > 150)
            {
                bgAlpha = bgAlpha - bgChange;
            }
            else
            {
                desBGAlpha = Game1.RandomNumber.Next(180, 300);
                bgChange = Game1.RandomNumber.Next(1, 5);
            }

            #endregion
            // Growth stops once 1000 is reached, but the last step can overshoot, e.g. 992 + 16 =
            // 1008.
            if (stateTimer < 1000)
            {
                stateTimer += gameTime.ElapsedGameTime.Milliseconds;
            }
            menuTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (menuTimer > 1000)
            {
                menuTimer = 0;
            }

            #region TitleScreenAnimation
            // After the wait, titleFrame steps whenever titleTimer exceeds 30 ms (1000 / 33 in
            // integer math), runs 0–11, then waits 1–3 s.
            if (titleWaitTimer > 0)
            {
                titleWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                titleTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (titleTimer > 1000 / 33)
                {
                    titleTimer = 0;
                    titleFrame++;
                    if (titleFrame > 11)
                    {
                        titleFrame = 0;
                        titleWaitTimer = Game1.RandomNumber.Next(1000, 3000);
                    }

                }
            }



            #endregion
            if (fadeOut)
            {
                // Integer ms / 5 adds 3 per 16 ms update, so going from 1 to 400 takes 133
                // updates, about 2.1 s. Updates under 5 ms add nothing. The screen is already
                // fully black from 255 on.
                fadeAlpha += (gameTime.ElapsedGameTime.Milliseconds / 5);

                if (fadeAlpha >= 400)
                {
                    PLAYING = false;
                    Game1.fadeOut = false;
                    Game1.fadeAlpha = 254;

                    // In this level, unless bgMusic_002 is already playing, leaving the scene
                    // advances the objective and switches to bgMusic_002. Otherwise control falls
                    // through to resume lastPlayingSong.
                    if (Game1.CurrentLevel.name == "bad-cryoRoom2.tmx" && Game1.CurrentMusic.Name != "bgMusic_002")
                    {
                        // Out of the tube: the room's script starts the dying scientist's talk.
                        if (Game1.Globals.CurrentObjective == Globaler.MainGameObjective.pre_GetOutTube)
                            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.pre_SayHelloAnybody;
                        // A stopped XACT cue cannot be played again, so the old one is disposed
                        // and a fresh cue is fetched by name.
                        Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                        Game1.CurrentMusic.Dispose();
                        Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_002");
                        Game1.CurrentMusic.Play();
                        return;
                    }


                    Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                    Game1.CurrentMusic.Dispose();
                    Game1.CurrentMusic = Game1.soundBank.GetCue(Game1.Globals.lastPlayingSong);
                    Game1.CurrentMusic.Play();
                    return;

                }

            }
            else
            {

                if (fadeAlpha > 0)
                {
                    // The fade-in from the start steps down by ms / 5 and can end slightly below
                    // 0, which Color clamps to transparent.
                    fadeAlpha -= (gameTime.ElapsedGameTime.Milliseconds / 5);

                }

            }
        }
        public void customDraw(SpriteBatch spriteBatch)
        {
            // Immediate sort mode draws in call order, so the sequence of calls below is the
            // layering. NonPremultiplied makes white tinted with an alpha blend as plain
            // transparency, and PointClamp keeps the scaled pixel art unfiltered.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);

            spriteBatch.Draw(Game1.square, Vector2.Zero, new Rectangle(0, 0, 1280, 720), Color.Black);

            if (desBGAlpha == 2)
            {
                spriteBatch.Draw(purpleBG, Vector2.Zero, null, new Color(255, 255, 255, bgAlpha), 0, Vector2.Zero, new Vector2(1280, 4), SpriteEffects.FlipVertically, 0f);
            }
            else
                spriteBatch.Draw(purpleBG, Vector2.Zero, null, new Color(255, 255, 255, bgAlpha), 0, Vector2.Zero, new Vector2(1280, 4), SpriteEffects.None, 0f);

            foreach (Stars s in stars)
            {
                if (s.velocity.X > -20)
                {
                    spriteBatch.Draw(star1, s.position, null, new Color(255, 255, 255, s.alpha), 0, Vector2.Zero, s.size, SpriteEffects.None, 0f);
                }
                else
                {
                    spriteBatch.Draw(star2, s.position, null, new Color(255, 255, 255, s.alpha), 0, Vector2.Zero, s.size, SpriteEffects.None, 0f);
                }
            }
            // Four copies of the same thruster frame, scaled 1, 0.45, 0.25 and 0.25. A source x of
            // 260 × thrustersFrame picks one of 8 frames in the strip.
            spriteBatch.Draw(thrusters, shipPosition + new Vector2(-85, 63), new Rectangle(260 * thrustersFrame, 0, 260, 140), Color.White);
            spriteBatch.Draw(thrusters, shipPosition + new Vector2(-33, 215), new Rectangle(260 * thrustersFrame, 0, 260, 140), Color.White, 0, Vector2.Zero, 0.45f, SpriteEffects.None, 0f);
            spriteBatch.Draw(thrusters, shipPosition + new Vector2(38, 282), new Rectangle(260 * thrustersFrame, 0, 260, 140), Color.White, 0, Vector2.Zero, 0.25f, SpriteEffects.None, 0f);
            spriteBatch.Draw(thrusters, shipPosition + new Vector2(38, 320), new Rectangle(260 * thrustersFrame, 0, 260, 140), Color.White, 0, Vector2.Zero, 0.25f, SpriteEffects.None, 0f);
            for (int i = 0; i < totalPartycles; i++)
            {
                if (partycles[i].alpha > 0)
                {
                    spriteBatch.Draw(Game1.whiteSquare, partycles[i].position, new Rectangle(0, 0, 4, 4), new Color(255, 255, 255, partycles[i].alpha), 0, Vector2.Zero, 1, SpriteEffects.None, 0f);
                }

            }
            // The ship is drawn at 4× scale from its first 230×91 frame, then the second frame is
            // drawn on top with shipWhiteAlpha as the flash.
            spriteBatch.Draw(ship, shipPosition, new Rectangle(0, 0, 230, 91), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
            spriteBatch.Draw(ship, shipPosition, new Rectangle(230, 0, 230, 91), new Color(255, 255, 255, shipWhiteAlpha), 0, Vector2.Zero, 4, SpriteEffects.None, 0);
            // The enum values are compared by their underlying numbers, so the overlay appears for
            // every objective ordered after tutorial_18.
            if(Game1.Globals.CurrentObjective > Globals.GlobalList.objective.tutorial_18)
            {
                spriteBatch.Draw(textOverlay, Vector2.Zero, new Color(255,255,255, 255));
            }
            
            if (!fadeBlack)
            {
                // Alpha 500 − stateTimer / 2 stays clamped at 255 until stateTimer reaches 490 ms,
                // then falls to 0 at 1000 ms, so the scene appears over the second half-second.
                spriteBatch.Draw(Game1.square, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, 500 - ((int)stateTimer / 2)));
               
            }
            else
            {
                spriteBatch.Draw(Game1.square, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, 500 - ((int)stateTimer / 2)));
            }
            if (!fadeBlack)
            {
                // Drawn last, so the fade overlay covers every other layer, including the entry
                // overlay.
                spriteBatch.Draw(Game1.square, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, fadeAlpha));

            }
            else
            {
                spriteBatch.Draw(Game1.square, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, fadeAlpha));

            }

            spriteBatch.End();
        }

    }
}
