/*
 * Implements a one-shot speaker that the player can trigger by touching it and pressing interact.
 * The trigger replaces the shared star-music cue with a pickup cue and starts the animation.
 * Update then advances Frame once every 80+ ms. On frame 5 it sets the blownSpeaker global, knocks
 * the player back and sprays particles and giblets, and on frame 6 it sprays a second burst. Frame
 * is the only state in this class: it runs 0, 1 … 8, and after 8 neither onCollision nor Update
 * acts.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class BackToTheAmp : LevelObject
    {
        public BackToTheAmp(Vector2 position)
        {
            Name = "BackToTheAmp";
            Position = position;
            Velocity = new Vector2(0, 0);
            // The collision box is 24 wide and 64 tall (24 * 2 + 16), much smaller than the
            // 376×316 image drawn in Draw.
            Size = new Vector2(24, 24 * 2 + 16);
            Zdepth = 60.8f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/speaker-94x79-9");
            save = false;
        }

        public override void onCollision(string xy)
        {

            // Frame 0 means untriggered; this class only ever sets Frame to 1 or increments it, so
            // the prompt and the trigger happen once.
            if (Frame == 0)
            {
                Game1.player.canInteract = Player.InteractOptions.general;
                if (Input.PressedInteract())
                {
                    Frame = 1;
                    // The current star cue is stopped and disposed before the shared field is
                    // pointed at the new pickup cue; frame 5 later stops that new cue.
                    Game1.sfx_MarioStar.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                    Game1.sfx_MarioStar.Dispose();
                    Game1.sfx_MarioStar = Game1.soundBank.GetCue("pickup_marioPill");
                    Game1.sfx_MarioStar.Play();
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Frame > 0 && Frame < 8)
            {
                // Whole milliseconds accumulate, and the remainder is dropped on reset, so each
                // step needs at least 81 ms and frame 1 to frame 5 takes at least 4 × 81 ms.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 5)
                    {

                        Game1.Globals.blownSpeaker = true;
                        Game1.sfx_MarioStar.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.Immediate);
                        Game1.playSoundCue("boss_finalExplosion", Position);
                        // Knock-back: positive X pushes the player right and negative Y pushes
                        // them up.
                        Game1.player.velocity.X = 20;
                        Game1.player.velocity.Y = -10;
                        for (int i = 0; i < 40; i++)
                        {
                           
                            // The spawn centre sits 160 left of and 96 above Position, jittered by
                            // the random offsets on each axis.
                            Vector2 p = new Vector2(Position.X - 128 - 32, Position.Y - 96) + new Vector2(Game1.RandomNumber.Next(-96, 96), Game1.RandomNumber.Next(-96, 96));
                            // Depth is drawn between (int)60.8 + 2 = 62 and 68 + i, plus 0.33.
                            Game1.particles.Add(new Particle(p, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-4, 0)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Game1.RandomNumber.Next((int)Zdepth + 2, 68 + i) + 0.33f, 15));
                            if (i < 10)
                            {
                                
                                Game1.giblets.Add(new Giblet(p, new Vector2(Game1.RandomNumber.Next(40, 130) / 10f, Game1.RandomNumber.Next(-60, -40) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 580 + i));
                            }
                        }
                    }
                    // One step later a second burst reuses the same spawn area, with no giblets or
                    // sound.
                    if (Frame == 6)
                    {
                        for (int i = 0; i < 40; i++)
                        {

                            Vector2 p = new Vector2(Position.X - 128 - 32, Position.Y - 96) + new Vector2(Game1.RandomNumber.Next(-96, 96), Game1.RandomNumber.Next(-96, 96));
                            Game1.particles.Add(new Particle(p, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-4, 0)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Game1.RandomNumber.Next((int)Zdepth + 2, 68 + i) + 0.33f, 15));
                            
                        }
                    }
                }
            }
        }


        public override void Draw (SpriteBatch spriteBatch)
		{
            // Draws the 94×79 cell for Frame at 4× scale, 384 left and 256 up from Position, at a
            // fixed layer depth rather than Zdepth; frame 8 starts at x = 752.
            spriteBatch.Draw (Sprite, new Vector2 ((int)Position.X - 64 - 320, (int)Position.Y - 128-128), new Rectangle? (new Rectangle (Frame * 94, 0, 94, 79)), Color.White, 0, new Vector2 (0), 4, SpriteEffects.None, 56.92f);
		}
    }
}
