/*
 * Drives a moving laser wall that sweeps across a level while running is set. Update animates the
 * beam and, while no dialogue lines are queued, moves it by Velocity. It takes one health point
 * per frame from each overlapping enemy and stops when it reaches any DoomLaser's end target. It
 * also keeps the camera ahead of the beam and keeps the player on screen. onCollision
 * disintegrates the player on contact, and Draw picks an upright or flat layout from Velocity.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class DoomLaserBeam : LevelObject
    {
        Texture2D laserBeam;
        /// <summary>
        /// While false, the beam does not move, hurt or draw; Update clears it on reaching a
        /// DoomLaser end target.
        /// </summary>
        public bool running;

        public DoomLaserBeam(Vector2 position)
        {
            Name = "doomLaserBeam";

            Velocity = new Vector2(1, 0);
            Size = new Vector2(40);

            Position = position;

            Zdepth = 99.999f;


            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/DoomLaser/base-18x10-2");
            laserBeam = Game1.content.Load<Texture2D>("Sprites/LevelObjects/DoomLaser/doomLaser-16x1-2");

        }



        public override void onCollision(string xy)
        {
            if (running == true)
            {
                // Star invincibility time and an active teleport both spare the player.
                if (Game1.player.MarioStarTIME < 1)
                {
                    if (Game1.player.teleportState == 0)
                    {
                        Rectangle t = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y);
                        // The player box is narrowed to 52 pixels, starting 6 in from the player's
                        // X.
                        Rectangle p = new Rectangle((int)Game1.player.position.X + 6, (int)Game1.player.position.Y, 52, 64);

                        if (t.Intersects(p))
                        {
                            Game1.player.disintegrateTimer = 900;

                            Game1.playSoundCue("hero_disintigration", Position);
                            Game1.player.KillSoundFX();
                        }
                    }
                }

            }
        }

        public override void Update(GameTime gameTime)
        {

            // Steps the six-frame beam animation (frames 0 to 5) once more than 60 ms have built
            // up.
            Timer += (float)gameTime.ElapsedGameTime.Milliseconds;

            if (Timer > 60)
            {
                Timer = 0;
                Frame++;
                if (Frame > 5)
                    Frame = 0;
            }

            if (running == true)
            {
                if (Game1.dialoguer.DLines.Count < 1)
                {
                    Position += Velocity;

                    Rectangle t = new Rectangle((int)Position.X + 6, (int)Position.Y, (int)Size.X, (int)Size.Y);

                    for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                    {
                        // Enemy Position is treated as a centre, so half the size is subtracted to
                        // get the top-left corner; the beam box is shifted 6 pixels right.
                        Rectangle p = new Rectangle((int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2, (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y);

                        if (p.Intersects(t))
                        {
                            // Health drops by one on every frame of overlap, so longer contact
                            // deals more damage.
                            Game1.CurrentLevel.Enemies[i].Health--;
                        }

                    }

                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is DoomLaser)
                        {
                            // Each DoomLaser end target is a 192x192 box anchored at
                            // endTargetPosition; touching any one of them stops the beam.
                            Rectangle p = new Rectangle((int)((DoomLaser)Game1.CurrentLevel.LevelObjects[i]).endTargetPosition.X, (int)((DoomLaser)Game1.CurrentLevel.LevelObjects[i]).endTargetPosition.Y, 192, 192);
                            t = new Rectangle((int)Position.X + 6, (int)Position.Y, (int)Size.X, (int)Size.Y);
                            if (p.Intersects(t))
                            {
                                running = false;
                            }
                        }



                    }

                    // Leads the camera 400 pixels ahead of a horizontal sweep or 200 pixels ahead
                    // of a vertical one, keeping the player's other coordinate. The X checks come
                    // first, so they win when both components are set.
                    if (Velocity.X < 0)
                    {
                        Game1.Camera.OverridePosition(new Vector2(Position.X - 400, Game1.player.position.Y), 1);
                    }
                    else if (Velocity.X > 0)
                    {
                        Game1.Camera.OverridePosition(new Vector2(Position.X + 400, Game1.player.position.Y), 1);
                    }
                    else if (Velocity.Y > 0)
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.player.position.X, Position.Y + 200), 1);
                    }
                    else if (Velocity.Y < 0)
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.player.position.X, Position.Y - 200), 1);
                    }


                    // Keeps the player from going past the screen edge the beam is heading toward,
                    // 640 pixels from the camera centre. Moving left, a player at X 0 or below is
                    // not moved. Moving right, the clamp applies only while the player's right
                    // edge is inside the level's camera width.
                    if (Velocity.X < 0)
                    {
                        if (Game1.player.position.X > 0 && Game1.player.position.X < (Game1.Camera.Center.X - 640))
                        {
                            Game1.player.position.X = (Game1.Camera.Center.X - 640);
                        }
                    }
                    else if (Velocity.X > 0)
                    {
                        if (Game1.player.position.X + 64 < Game1.CurrentLevel.cameraBoundsWidthStart + Game1.CurrentLevel.cameraBoundsWidth * 64)
                        {
                            if (Game1.player.position.X + 64 > Game1.Camera.Center.X + 640)
                            {
                                Game1.player.position.X = (Game1.Camera.Center.X + 640) - 64;
                            }
                        }
                    }



                }

            }


        }

        public override void Draw(SpriteBatch spriteBatch)
        {

            if (running == true)
            {
                // A zero Velocity.Y means a horizontal sweep, drawn as an upright wall. Each
                // emitter is an 18x10 source at scale 4, so 72x40 pixels, one at the top and one
                // flipped at the bottom. The beam's one-pixel row is stretched to Size.Y - 80 to
                // fill the gap between them. For Size.Y 720 the beam is 640 pixels tall and starts
                // 40 below the top emitter.
                if (Velocity.Y == 0)
                {
                    spriteBatch.Draw(Sprite, Position - new Vector2(20, 0), new Rectangle(0, 0, 18, 10), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    spriteBatch.Draw(Sprite, Position + new Vector2(-20, Size.Y - 40), new Rectangle(0, 0, 18, 10), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);

                    spriteBatch.Draw(laserBeam, Position + new Vector2(-16, 40), new Rectangle(Frame * 16, 0, 16, 1), Color.White, 0, Vector2.Zero, new Vector2(4, Size.Y - 80), SpriteEffects.None, Zdepth - 0.12f);
                }
                else
                {
                    // Vertical sweeps rotate the same parts by -90 degrees so the wall lies flat
                    // and spans Size.X.
                    spriteBatch.Draw(Sprite, Position + new Vector2(0, 52), new Rectangle(0, 0, 18, 10), Color.White, -MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    spriteBatch.Draw(Sprite, Position + new Vector2(Size.X - 40, 52), new Rectangle(0, 0, 18, 10), Color.White, -MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);

                    spriteBatch.Draw(laserBeam, Position + new Vector2(40, 48), new Rectangle(Frame * 16, 0, 16, 1), Color.White, -MathHelper.PiOver2, Vector2.Zero, new Vector2(4, Size.X - 80), SpriteEffects.None, Zdepth - 0.12f);
                }
            }



        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Keeps pos.X but replaces Y with the camera centre minus 360. With a centre Y of 500,
            // the 40x720 region draws at Y 140, whatever pos.Y was.
            Vector2 targetPos = pos - new Vector2(0, pos.Y - (Game1.Camera.Center.Y - 360));
            spriteBatch.Draw(Sprite, targetPos, new Rectangle(0, 0, 40, 720), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }


    }


}
