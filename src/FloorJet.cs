/*
 * A floor-mounted flame jet that cycles through idle, firing and shutting off, and disintegrates
 * the player who touches the flame while it fires. Update runs two clocks: a 50 ms animation clock
 * that steps and loops frames per state and plays the start and stop sounds, and a 2000 ms clock
 * that moves the state from 0 to 1 to 2 and back to 0. State 2 also returns to 0 by itself once
 * its frames finish. onCollision reads the current frame to decide whether the flame column is
 * lethal and treats everything below 300 pixels as a solid base. Particles rise from the flame top
 * while firing and from the base otherwise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class FloorJet : LevelObject
    {
        Texture2D jetSprite;

        public int frame;
        public float animTimer;

        /// <summary>
        /// Each state loops its own frame range in Update: 0 uses 0 to 1, 1 climbs to 6 and then
        /// loops 5 to 6, and 2 plays 7 to 8 before resetting to frame 0 and state 0.
        /// </summary>
        public int state = 0; //0:idle 1:shooting 2:off

        public float stateTimer;

        

        public FloorJet(Vector2 position)
        {
            this.Name = "floorJet";
            this.Position = position;
            this.Size = new Vector2(128, 512 - 20);

            Zdepth = 58 + Game1.RandomNumber.Next(100) / 100.0f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FloorJet/floorJetBase-44x32-9");
            
            jetSprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FloorJet/floorJetFlame-31x91-9");
        }

        public override void onCollision(string xy)
        {



            if (xy == "x")
            {
                // A player lower than Position.Y + 300 is beside the base, so is pushed out
                // sideways instead of being hurt.
                if (Game1.player.position.Y > Position.Y + 300)
                {
                    if (Game1.player.position.X > Position.X)
                    {
                        Game1.player.position.X = Position.X + Size.X - 7;
                        Game1.player.velocity.X = 0;
                    }
                    else
                    {
                        // On the left the player ends 56 pixels left of the jet, or 57 when
                        // airborne and not pushing right; the stick counts as pushing right above
                        // 0.4.
                        if(Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f)
                            Game1.player.position.X = Position.X - 72 + 16;
                        else if(!Game1.player.onGround)
                            Game1.player.position.X = Position.X - 72 + 15;
                        else
                            Game1.player.position.X = Position.X - 72 + 16;
                        Game1.player.velocity.X = 0;
                    }


                }
                else 
                {
                    // Only frames 5 to 7 are lethal, covering the looping firing frames 5 to 6 and
                    // the first shut-off frame 7.
                    if (frame > 4 && frame < 8)
                    {
                        // The player's span from X+8 to X+56 must lie strictly inside the
                        // 128-pixel width, so brushing an edge does no harm; teleporting,
                        // invincibility mode or remaining star time all protect.
                        if (Game1.player.teleportState == 0 &&
                            !Game1.INVICIBILITYMODE &&
                            Game1.player.MarioStarTIME < 1 &&
                            Game1.player.position.X + 8 > Position.X &&
                            Game1.player.position.X + 56 < Position.X + Size.X)
                        {
                            Game1.player.disintegrateTimer = 15 * 60;
                            Game1.playSoundCue("hero_disintigration", Position);
                            Game1.player.KillSoundFX();
                        }
                    }
                }
            }
            else if (xy == "y")
            {
                if (Game1.player.position.Y > Position.Y + 300)
                {
                    // If the player's span reaches past either edge, the base acts as a floor: the
                    // player is placed on top at Y+300 with jumping, jetpack, vertical speed and
                    // gravity reset.
                    if (Game1.player.position.X + 8 < Position.X || Game1.player.position.X + 56 > Position.X + Size.X)
                    {
                        Game1.player.position.Y = Position.Y + 300;
                        Game1.player.jumpOffWallTimer = 0;
                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1;
                    }
                    else
                    {
                        // With the span fully inside the edges, landing on the base disintegrates
                        // the player whatever the animation frame.
                        if (Game1.player.teleportState == 0 &&
                            !Game1.INVICIBILITYMODE &&
                            Game1.player.MarioStarTIME < 1)
                        {
                            Game1.player.position.Y = Position.Y + 300;
                            Game1.player.disintegrateTimer = 15 * 60;
                            Game1.playSoundCue("hero_disintigration", Position);
                            Game1.player.KillSoundFX();
                        }
                        
                    }
                }
               
            }
            
            
            
        }

        public override void Update(GameTime gameTime)
        {

            animTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Resetting to 0 drops any time over 50 ms, so frames advance at most once per update.
            if (animTimer > 50)
            {
                animTimer = 0;
                frame++;

                // Each sound plays on a single frame: the start cue when firing reaches frame 3,
                // the stop cue at frame 7 while shutting off.
                if (state == 1 && frame == 3)
                    Game1.playSoundCue("floorJet", Position);
                if (state == 2 && frame == 7)
                    Game1.playSoundCue("floorJetOff", Position);

                if (state == 0 && frame > 1)
                    frame = 0;

                if (state == 1 && frame > 6)
                    frame = 5;

                // The off sequence ends by itself after frame 8, so idle starts before the 2000 ms
                // clock next increments state, which then moves 0 to 1.
                if (state == 2 && frame > 8)
                {
                    frame = 0;
                    state = 0;
                }
            }


            stateTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (stateTimer > 2000)
            {
                stateTimer = 0;
                state++;
                if (state > 2)
                    state = 0;
            }


            //do particles
            if (frame > 4 && frame < 7)
            {
                // Next(10) > 7 holds only for 8 or 9, a 2-in-10 chance per update to emit a pair.
                if (Game1.RandomNumber.Next(10) > 7)
                {
                    // Firing particles start 30 pixels down at x 50 to 77, the random bound being
                    // Size.X - 100 = 28, with a depth 0.0456 below the jet's; the idle pair below
                    // start at the base at x 40 to 87 and 0.0456 above.
                    Game1.particles.Add(new Particle(Position + new Vector2(50, 30) + new Vector2(Game1.RandomNumber.Next(0, (int)Size.X - 100), 0), new Vector2(0, -2), 1, 1, Game1.RandomNumber.Next(222, 255), Color.White, 1, "whiteSquare", Zdepth - 0.0456f, 1));
                    Game1.particles.Add(new Particle(Position + new Vector2(50, 30) + new Vector2(Game1.RandomNumber.Next(0, (int)Size.X - 100), 0), new Vector2(0, -2), 1, 1, Game1.RandomNumber.Next(222, 255), Color.LightBlue, 1, "square", Zdepth - 0.0456f, 1));
                }
            }
            else
            {
                if (Game1.RandomNumber.Next(10) > 7)
                {
                    Game1.particles.Add(new Particle(Position + new Vector2(40, 364) + new Vector2(Game1.RandomNumber.Next(0, (int)Size.X - 80), 0), new Vector2(0, -2), 1, 1, Game1.RandomNumber.Next(222, 255), Color.White, 1, "whiteSquare", Zdepth + 0.0456f, 1));
                    Game1.particles.Add(new Particle(Position + new Vector2(40, 354) + new Vector2(Game1.RandomNumber.Next(0, (int)Size.X - 80), 0), new Vector2(0, -2), 1, 1, Game1.RandomNumber.Next(222, 255), Color.LightBlue, 1, "square", Zdepth + 0.0456f, 1));
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The flame frame is 91 tall at scale 4, 364 pixels, so the base is drawn starting
            // where the flame ends, shifted 24 left because it is wider, 176 against 124 pixels.
            spriteBatch.Draw(Sprite, Position + new Vector2(-24, 364), new Rectangle(frame * 44, 0, 44, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(jetSprite, Position, new Rectangle(frame * 31, 0, 31, 91), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // This overload ignores frame: base frame 0, and flame column 155 / 31 = frame 5.
            spriteBatch.Draw(Sprite, position + new Vector2(-24, 364), new Rectangle(0, 0, 44, 32), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(jetSprite, position, new Rectangle(155, 0, 31, 91), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }


    }
}
