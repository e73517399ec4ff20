/*
 * Runs a scripted boss scene as an enemy. A stage counter steps through idle, shaking, rising, a
 * turret reveal and a floor break, and stageTimer counts each stage in milliseconds. Update has no
 * step out of stage 0, so the sequence starts only once something sets the public stage field;
 * after that stages 1 to 5 advance themselves and stage 6 is final. Draw reads the same stage and
 * Frame to choose between the idle sheet at a fixed spot, the idle sheet following Position, and
 * the reveal sheet with a flame under it. The column and the floor stop being drawn at set stages.
 * Stage 5 also removes the first CollisionBlock from the level and launches the player upward.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYSAZA
{
    public class Fake_Lauren : Enemy
    {
        public enum Animations
        {
            chat,
            rumble,
            breakOff
        }

        /// <summary>
        /// Extra sheets for the scene: the animated column, the turret reveal, the floor strip and
        /// the flame drawn under the reveal.
        /// </summary>
        public Texture2D column, reveal, floor, flame;
        /// <summary>
        /// Column animation frame and its millisecond timer, kept apart from the Frame and Timer
        /// used by the body sprite.
        /// </summary>
        int cFrame, cTimer;
        

        /// <summary>
        /// 0 idle, 1 shaking, 2 a short second shake, 3 rising, 4 reveal, 5 dropping then breaking
        /// the floor, 6 final rise.
        /// </summary>
        public int stage;
        /// <summary>
        /// Milliseconds spent in the current stage, reset to 0 at each stage change.
        /// </summary>
        int stageTimer;

        public Fake_Lauren(Vector2 pos)
        {
            Name = "Fake_Lauren";
            // The scene position is fixed at (956,464) whatever pos is given; pos is kept only as
            // StartPosition.
            Position = new Vector2(956,464);
            StartPosition = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(128,128);
            Zdepth = Constants.ENEMY + ((float)Game1.RandomNumber.Next(100)/100);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/Scene/idle-noturretPoles-128x96-4");
            column = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/Scene/roomColumn-88x76-7");
            reveal = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/Scene/turretReveal-128x96-18");
            floor = Game1.content.Load<Texture2D>("Sprites/Bosses/Lauren/Scene/floor96x32");
            flame = Game1.content.Load<Texture2D>("Sprites/Bosses/CrusherBot/baseFlame-55x39");

            Health = 10;
            Alive = true;
            save = false;
        }

        public override void Update(GameTime gameTime)
        {
            // Before stage 3 the column cycles through 7 frames and the body through 4. Each
            // advances once its timer exceeds 100 ms.
            if (stage < 3)
            {
                cTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (cTimer > 100)
                {
                    cTimer = 0;
                    cFrame++;
                    if (cFrame > 6)
                    {
                        cFrame = 0;
                    }
                }

                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 0;
                    }
                }
            }

            if (stage != 0)
            {
                if (stage == 1)
                {
                    // Shakes on every update for the whole stage, which lasts just over 2000 ms.
                    Game1.Camera.Shake(8f, 9.5f);
                    stageTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (stageTimer > 2000)
                    {
                        stageTimer = 0;
                        stage = 2;

                        string[] s = { "blank029", "blank029", "explosion_grenadeNova" };
                        Game1.playSounds(s, new List<int>() { 75, 50 });
                        // Switches to the boss track only if it is not already playing, stopping
                        // the old cue at once and disposing it before the new one starts.
                        if (!Game1.CurrentMusic.Name.Contains("bgMusic_909"))
                        {
                            Game1.CurrentMusic.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                            Game1.CurrentMusic.Dispose();
                            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_909");
                            Game1.CurrentMusic.Play();
                        }
                        Game1.Camera.Shake(16f, 0.98f);
                        // Two bursts of 30 giblets. The first is scattered 64 to 299 right of
                        // (768,128) and -32 to 127 below it; the second fills a 96 by 128 area
                        // starting at (896,256).
                        for (int x = 0; x < 30; x++)
                        {
                            var xy = new Vector2(768, 128) + new Vector2(Game1.RandomNumber.Next(64, 300), Game1.RandomNumber.Next(-32, 128));
                            Game1.giblets.Add(new Giblet(xy,
                                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10, (float)Game1.RandomNumber.Next(-40, -30) / 10),
                                32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + ((float)(Game1.RandomNumber.Next(1000)) / 1000),
                                410 + Game1.RandomNumber.Next(15)));
                        }

                        for (int x = 0; x < 30; x++)
                        {
                            var xy = new Vector2(768, 128) + new Vector2(128, 128) + new Vector2(Game1.RandomNumber.Next(96), Game1.RandomNumber.Next(128));
                            Game1.giblets.Add(new Giblet(xy,
                                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10, (float)Game1.RandomNumber.Next(-40, -30) / 10),
                                32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + ((float)(Game1.RandomNumber.Next(1000)) / 1000),
                                410 + Game1.RandomNumber.Next(14, 30)));
                        }

                        
                        
                    }
                    

                }
                else if (stage == 2)
                {
                    // The same per-update shake, lasting just over 500 ms before the rise begins.
                    Game1.Camera.Shake(8f, 9.5f);
                    stageTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (stageTimer > 500)
                    {
                        stageTimer = 0;
                        stage = 3;
                        Game1.playSoundCue("blank061", Position);
                        Game1.Camera.Shake(16f, 0.98f);
                    }
                }
                else if (stage == 3)
                {
                    // Rises 1 unit per update until Y is at most 360; from 464 that takes 104
                    // updates. Stage 4 repeats this rise, so the body keeps climbing if this
                    // stage's 1000 ms run out first.
                    if (Position.Y > 360)
                    {
                        Position.Y -= 1f;
                    }
                    
                    stageTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (stageTimer > 1000)
                    {
                        stageTimer = 0;
                        stage = 4;
                        Game1.Camera.Shake(16f, 0.98f);
                    }

                    // The body animation block at the top stops at stage 3, so the 4-frame loop
                    // continues here.
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 100)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame > 3)
                        {
                            Frame = 0;
                        }
                    }
                    
                }
                else if (stage == 4)
                {
                    stageTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (stageTimer > 2000)
                    {
                        stageTimer = 0;
                        stage = 5;
                        Game1.Camera.Shake(16f, 0.98f);
                    }

                    if (Position.Y > 360)
                    {
                        Position.Y -= 1f;
                    }

                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 100)
                    {
                        // This check comes before the increment, so the cue plays as Frame leaves
                        // 1, 5 and 9.
                        if (Frame == 1 || Frame == 5 || Frame == 9)
                        {
                            Game1.playSoundCue("commando_raising", Position);
                        }
                        Timer = 0;
                        Frame++;
                        // Frame enters stage 4 at 0 to 3 and counts up to 16. Past 16 it falls
                        // back to 15, so frames 15 and 16 alternate and the laugh plays on every
                        // second advance.
                        if (Frame > 16)
                        {
                            Frame = 15;
                            Game1.playSoundCue("gameOver_evilLaugh", Game1.Camera.Center);
                        }
                    }
                }
                else if (stage == 5)
                {
                    // Drops 20 units per update; from 360 it reaches 500 after 7 updates, and the
                    // floor breaks on the next one.
                    if (Position.Y < 500)
                    {
                        Position.Y += 20;
                    }
                    else
                    {
                        // Removes only the first CollisionBlock it finds, then stops scanning.
                        for (int x = 0; x < Game1.CurrentLevel.LevelObjects.Count; x++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[x] is CollisionBlock)
                            {
                                Game1.CurrentLevel.LevelObjects.RemoveAt(x);
                                break;
                            }
                        }
                        string[] s = { "blank029", "explosion_grenadeNova", "gameOver_evilLaugh" };
                        Game1.playSounds(s, new List<int>() { 25, 1000 });
                        // Moving to stage 6 right away makes this burst run once.
                        stage = 6;
                        // A negative Y velocity moves the player upward on screen.
                        Game1.player.velocity.Y = -14;
                        for (int x = 0; x < 40; x++)
                        {
                            // Forty giblets and forty particles are spread over a 400 by 128 area
                            // starting at (750,600), with particle depths within 10 of this
                            // enemy's Zdepth.
                            var xy = new Vector2(750, 600) + new Vector2(Game1.RandomNumber.Next(400), Game1.RandomNumber.Next(128));
                            Game1.giblets.Add(new Giblet(xy,
                                new Vector2((float)Game1.RandomNumber.Next(-100, 100) / 10, (float)Game1.RandomNumber.Next(-40, -30) / 10),
                                32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + ((float)(Game1.RandomNumber.Next(1000)) / 1000),
                                440 + Game1.RandomNumber.Next(7)));
                            Game1.particles.Add(new Particle(xy, new Vector2(Game1.RandomNumber.Next(-2,2), Game1.RandomNumber.Next(-2,2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor",
                                Game1.RandomNumber.Next((int)Zdepth-10, (int)Zdepth+10) + 0.033f, 8));
                        }
                    }
                }
                else if (stage == 6)
                {
                    // The final rise of 8 per update stops at or just below 360: from 500 it takes
                    // 18 updates and ends at 356.
                    if (Position.Y > 360)
                    {
                        Position.Y -= 8f;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The column shows only in stages 0 and 1. Stages 0 to 2 draw the idle body at the
            // fixed scene point, not at Position.
            if (stage < 3)
            {
                if (stage < 2)
                {
                    spriteBatch.Draw(column, new Vector2(780, 64), new Rectangle(cFrame * 88, 0, 88, 76), Color.White, 0, new Vector2(0, 0), 4, Se, 52f);
                }

                spriteBatch.Draw(Sprite, new Vector2(956, 464), new Rectangle(Frame * 128, 0, 128, 96), Color.White, 0, new Vector2(64, 48), 4, Se, 51f);
            }
            else if (stage == 3)
            {
                // Stage 3 draws the idle sheet at Position, so the body follows the rise.
                spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 128, 0, 128, 96), Color.White, 0, new Vector2(64, 48), 4, Se, 51f);
            }
            else if (stage > 3)
            {
                // Reveal frames are laid out in rows of seven 128 by 96 cells, and Frame picks the
                // row in steps of 7. Example: Frame 15 is column 1 of the third row, at Y 192.
                if (Frame < 7)
                {
                    spriteBatch.Draw(reveal, Position, new Rectangle(Frame * 128, 0, 128, 96), Color.White, 0, new Vector2(64, 48), 4, Se, 51f);
                }
                else if (Frame < 14)
                {
                    spriteBatch.Draw(reveal, Position, new Rectangle((Frame - 7) * 128, 96, 128, 96), Color.White, 0, new Vector2(64, 48), 4, Se, 51f);
                }
                else
                {
                    spriteBatch.Draw(reveal, Position, new Rectangle((Frame - 14) * 128, 192, 128, 96), Color.White, 0, new Vector2(64, 48), 4, Se, 51f);
                }

                // The flame sits 196 below Position with 0 to 3 units of vertical jitter and a
                // scale from 3.5 to 4.4, both chosen afresh on each call.
                spriteBatch.Draw(flame, new Vector2((int)Position.X, ((int)Position.Y + 196)) + new Vector2(0, Game1.RandomNumber.Next(4)), new Rectangle(0, 0, 55, 39),
                Color.White, 0, new Vector2(27, 20), (float)Game1.RandomNumber.Next(35, 45) / 10, SpriteEffects.None, 50f);
            }

            // The same update that removes the CollisionBlock sets stage 6, which stops the floor
            // from being drawn.
            if (stage < 6)
            {
                spriteBatch.Draw(floor, new Vector2(768, 640), null, Color.White, 0, Vector2.Zero, 4, Se, 55);
            }
        }
    }
}
