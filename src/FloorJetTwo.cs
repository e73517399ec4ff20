/*
 * Implements a timed flame jet that kills a player who touches its flame while it burns.
 * Velocity.X is an orientation code, not a speed: 1 upright, 3 flipped vertically, 2 turned a
 * quarter clockwise, 4 turned a quarter counter-clockwise. onCollision and Draw branch on it.
 * Update runs a one-second step clock that moves state through idle (0), firing (1) and shutting
 * off (2). A 50 ms animation clock advances frame within bands set by state. Collision treats the
 * base as solid and frames 5–7 as lethal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class FloorJetTwo : LevelObject
    {
        Texture2D jetSprite;
        /// <summary>
        /// Schedule in seconds: state becomes 1 when step reaches onStep and 2 when it reaches
        /// offStep, and step wraps at totalSteps. With 4/2/4 the jet fires 2 s after each wrap and
        /// starts shutting off 2 s later, giving a 4-second cycle.
        /// </summary>
        public int totalSteps = 4;
        public int onStep = 2;
        public int offStep = 4;
        /// <summary>
        /// Column index shared by both sprite sheets, running 0–8. Frames 5–7 are lethal in
        /// onCollision, and frames 5–6 emit flame-top particles.
        /// </summary>
        public int frame;
        public float animTimer;
        /// <summary>
        /// 0 idle, 1 firing, 2 shutting off. The step clock sets 1 and 2; the animation clock
        /// returns it to 0 when shut-off ends.
        /// </summary>
        public int state;
        public float stateTimer;
        public int step;
        public float stepsTimer;

        public FloorJetTwo(Vector2 position)
        {
            Name = "FloorJetTwo";
            Position = position;
            // Velocity.X defaults to 1, the upright orientation.
            Velocity = new Vector2(1, 0);
            // 492 = 364 for the flame (91 × 4) plus 128 for the base (32 × 4), matching the
            // upright layout in Draw.
            Size = new Vector2(128, 492);
            Zdepth = 58 + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FloorJet/floorJetBase-44x32-9");
            jetSprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/FloorJet/floorJetFlame-31x91-9");
        }

        public override void onCollision(string xy)
        {

            // Upright: everything from 300 below Position downward counts as the solid base; above
            // it is the flame column.
            if (Velocity.X == 1)
            {
                if (xy == "x")
                {
                    // A horizontal hit in the base zone pushes the player out of the side. On the
                    // right the origin goes to Position.X + Size.X - 7, which is 121 past
                    // Position.X at the default width.
                    if (Game1.player.position.Y > Position.Y + 300)
                    {
                        if (Game1.player.position.X > Position.X)
                        {
                            Game1.player.position.X = Position.X + Size.X - 7;
                            Game1.player.velocity.X = 0;
                        }
                        else
                        {
                            // On the left the snap is 56 when the player moves right or is
                            // grounded, and 57 when airborne otherwise.
                            if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f)
                            {
                                Game1.player.position.X = Position.X - 56;
                            }
                            else
                            {
                                if (Game1.player.onGround)
                                    Game1.player.position.X = Position.X - 56;
                                else
                                {
                                    Game1.player.position.X = Position.X - 57;
                                }
                            }

                            Game1.player.velocity.X = 0;
                        }
                    }
                    else if (frame > 4 && frame < 8 && Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.position.X + 8 > Position.X && Game1.player.position.X + 56 < Position.X + Size.X)
                    {
                        // A flame hit requires frame 5–7, no teleport, invincibility mode off, no
                        // star time, and the player's inner box (x + 8 to x + 56) wholly inside
                        // the jet's width.
                        Game1.player.disintegrateTimer = 900;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                        Game1.Analytiker.LogSomething("PLAYER DIED on floor jet");
                    }
                }
                else if (xy == "y" && Game1.player.position.Y > Position.Y + 300)
                {
                    // Landing on the base: if the inner box sticks out past either edge, the
                    // player stands at Position.Y + 300. If it lies wholly within the width, they
                    // die. This kill checks only teleport, invincibility and star time, not frame,
                    // so it applies in every state.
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
                        if (Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1)
                        {
                            Game1.player.position.Y = Position.Y + 300;
                            Game1.player.disintegrateTimer = 900;
                            Game1.playSoundCue("hero_disintigration", Position);
                            Game1.player.KillSoundFX();
                            Game1.Analytiker.LogSomething("PLAYER DIED on floor jet");
                        }
                    }
                }
            }
            else if (Velocity.X == 3)
            {
                // Flipped: the base is the top 128 pixels and the flame hangs below, so the solid
                // zone is player Y < Position.Y + 128.
                if (xy == "x")
                {
                    if (Game1.player.position.Y < Position.Y + 128)
                    {
                        if (Game1.player.position.X > Position.X)
                        {
                            Game1.player.position.X = Position.X + Size.X - 7;
                            Game1.player.velocity.X = 0;
                        }
                        else
                        {
                            if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f)
                            {
                                Game1.player.position.X = Position.X - 56;
                            }
                            else
                            {
                                if (Game1.player.onGround)
                                    Game1.player.position.X = Position.X - 56;
                                else
                                {
                                    Game1.player.position.X = Position.X - 57;
                                }
                            }

                            Game1.player.velocity.X = 0;
                        }

                    }
                    else if (frame > 4 && frame < 8 && Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.position.X + 8 > Position.X && Game1.player.position.X + 56 < Position.X + Size.X)
                    {
                        Game1.player.disintegrateTimer = 900;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                    }
                }
                else if (xy == "y" && Game1.player.position.Y < Position.Y + 128)
                {
                    // Mirrors the upright case against the top band: contact sets onGround and
                    // places the player at Position.Y + 128. The kill path moves the player to
                    // Position.Y + 300, as the upright branch does. Only the upright branch logs
                    // analytics.
                    if (Game1.player.position.X + 8 < Position.X || Game1.player.position.X + 56 > Position.X + Size.X)
                    {
                        Game1.player.position.Y = Position.Y + 128;
                        Game1.player.jumpOffWallTimer = 0;
                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 0;
                        Game1.player.GRAVITY = 1;
                    }
                    else
                    {
                        if (Game1.player.teleportState == 0 && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1)
                        {
                            Game1.player.position.Y = Position.Y + 300;
                            Game1.player.disintegrateTimer = 900;
                            Game1.playSoundCue("hero_disintigration", Position);
                            Game1.player.KillSoundFX();
                        }
                    }
                }
            }
            else if (Velocity.X == 2)
            {
                // Turned clockwise: the base is the strip left of Position.X + 128 and the flame
                // extends right. The vertical overlap is tested against Position.Y to Position.Y +
                // Size.Y.
                if (xy == "x")
                {
                    // Kills when the inner box's left edge is past the base, frame is 5–7, and the
                    // player's band from y + 16 to y + 48 overlaps the jet vertically.
                    if (Game1.player.position.X + 8 > Position.X + 128 && Game1.player.teleportState == 0 && frame > 4 && frame < 8 && Game1.player.position.Y + 48 > Position.Y && Game1.player.position.Y + 16 < Position.Y + Size.Y && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1)
                    {
                        Game1.player.disintegrateTimer = 900;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                    }
                }
                else if (xy == "y")
                {
                    // Over the base, a player above Position.Y stands at Position.Y - 64.
                    // Otherwise the player is placed at Position.Y + Size.Y with upward speed
                    // capped at 12.
                    if (Game1.player.position.X + 8 < Position.X + 128)
                    {
                        if (Game1.player.position.Y < Position.Y)
                        {
                            Game1.player.position.Y = Position.Y - 64;
                            Game1.player.jumpOffWallTimer = 0;
                            Game1.player.onGround = true;
                            Game1.player.doubleJump = false;
                            Game1.player.usingJetpack = false;
                            Game1.player.velocity.Y = 0;
                            Game1.player.GRAVITY = 1;
                        }
                        else
                        {
                            Game1.player.position.Y = Position.Y + Size.Y;
                            if (Game1.player.velocity.Y < -12)
                            {
                                Game1.player.velocity.Y = -12;
                            }
                        }
                    }
                    else if (Game1.player.position.Y + 48 > Position.Y && Game1.player.position.Y + 16 < Position.Y + Size.Y)
                    {
                        // Past the base, a vertical hit kills under the same frame and player-flag
                        // conditions as the horizontal test.
                        if (!Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.teleportState == 0 && frame > 4 && frame < 8)
                        {
                            Game1.player.disintegrateTimer = 900;
                            Game1.playSoundCue("hero_disintigration", Position);
                            Game1.player.KillSoundFX();
                        }
                    }
                }
            }
            else if (Velocity.X == 4)
            {
                // Turned counter-clockwise: the flame is on the left and the base is the part
                // right of Position.X + 364, mirroring the Velocity.X == 2 branch.
                if (xy == "x")
                {
                    // Lethal only while the inner box is inside the jet horizontally and its right
                    // edge (x + 56) is short of the base.
                    if (Game1.player.position.X + 56 < Position.X + 364 && Game1.player.teleportState == 0 && frame > 4 && frame < 8 && Game1.player.position.X + 8 > Position.X && Game1.player.position.X + 56 < Position.X + Size.X && !Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1)
                    {
                        Game1.player.disintegrateTimer = 900;
                        Game1.playSoundCue("hero_disintigration", Position);
                        Game1.player.KillSoundFX();
                    }
                }
                else if (xy == "y")
                {
                    // An inner box reaching past Position.X + 364 is over the base and is treated
                    // like the base in the clockwise branch.
                    if (Game1.player.position.X + 56 > Position.X + 364)
                    {
                        if (Game1.player.position.Y < Position.Y)
                        {
                            Game1.player.position.Y = Position.Y - 64;
                            Game1.player.jumpOffWallTimer = 0;
                            Game1.player.onGround = true;
                            Game1.player.doubleJump = false;
                            Game1.player.usingJetpack = false;
                            Game1.player.velocity.Y = 0;
                            Game1.player.GRAVITY = 1;
                        }
                        else
                        {
                            Game1.player.position.Y = Position.Y + Size.Y;
                            if (Game1.player.velocity.Y < -12)
                            {
                                Game1.player.velocity.Y = -12;
                            }
                        }
                    }
                    else if (Game1.player.position.Y + 48 > Position.Y && Game1.player.position.Y + 16 < Position.Y + Size.Y)
                    {
                        if (!Game1.INVICIBILITYMODE && Game1.player.MarioStarTIME < 1 && Game1.player.teleportState == 0 && frame > 4 && frame < 8)
                        {
                            Game1.player.disintegrateTimer = 900;
                            // The cue is positioned at the camera centre here, while the other
                            // branches use Position.
                            Game1.playSoundCue("hero_disintigration", Game1.Camera.Center);
                            Game1.player.KillSoundFX();
                        }
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Animation clock: each tick past 50 accumulated ms advances frame by one and drops
            // the remainder. The state checks below then clamp frame into its band.
            animTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (animTimer > 50f)
            {
                animTimer = 0;
                frame++;
                // Sounds fire on the exact frame reached: frame 3 while ramping up to fire, and
                // frame 7 while shutting off.
                if (state == 1 && frame == 3)
                {
                    Game1.playSoundCue("floorJet", Position);
                }
                if (state == 2 && frame == 7)
                {
                    Game1.playSoundCue("floorJetOff", Position);
                }
                // Trace: idle cycles 0, 1; firing climbs to 6, then loops 5, 6; shutting off
                // continues through 7 and 8, and on reaching 9 it returns to frame 0 and state 0.
                // The lethal window 5–7 therefore covers the firing loop and the first shut-off
                // frame.
                if (state == 0 && frame > 1)
                    frame = 0;
                if (state == 1 && frame > 6)
                    frame = 5;
                if (state == 2 && frame > 8)
                {
                    frame = 0;
                    state = 0;
                }

            }
            // Step clock: one step per accumulated second, remainder dropped. Because offStep
            // equals totalSteps by default, state 2 is set on the same tick that step wraps to 0.
            stepsTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (stepsTimer > 1000)
            {
                stepsTimer = 0;
                step++;
                if (step == onStep)
                {
                    state = 1;
                }
                if (step == offStep)
                {
                    state = 2;
                }
                if (step >= totalSteps)
                    step = 0;
            }

            // Particle offsets do not depend on Velocity.X. During frames 5–6 they rise from 30
            // below Position, inset 50 each side; otherwise they rise from about 354–364 below it,
            // inset 40.
            if (frame > 4 && frame < 7)
            {
                // A white and a light-blue particle spawn together only on a random roll above 7,
                // not every tick.
                if (Game1.RandomNumber.Next(10) > 7)
                {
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
            // Both sprites are drawn at 4× scale: the base is 176×128 and the flame 124×364.
            // Upright puts the flame at Position and the base 364 below it, shifted 24 left to
            // centre its 176 width over the 128-wide box.
            if (Velocity.X == 1)
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(-24, 364), new Rectangle?(new Rectangle(frame * 44, 0, 44, 32)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                spriteBatch.Draw(jetSprite, Position, new Rectangle?(new Rectangle(frame * 31, 0, 31, 91)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (Velocity.X == 3)
            {
                // Flipped: the base sits at the top and the flame starts 128 below it, both
                // mirrored vertically.
                spriteBatch.Draw(Sprite, Position + new Vector2(-24, 0), new Rectangle?(new Rectangle(frame * 44, 0, 44, 32)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                spriteBatch.Draw(jetSprite, Position + new Vector2(0, 128), new Rectangle?(new Rectangle(frame * 31, 0, 31, 91)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
            }
            else if (Velocity.X == 2)
            {
                // A clockwise quarter turn about the top-left origin swings each sprite to the
                // left of its draw point, so the points are shifted right: the base covers x 0–128
                // and the flame x 128–492.
                spriteBatch.Draw(Sprite, Position + new Vector2(128, -24), new Rectangle?(new Rectangle(frame * 44, 0, 44, 32)), Color.White, MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                spriteBatch.Draw(jetSprite, Position + new Vector2(492, 0), new Rectangle?(new Rectangle(frame * 31, 0, 31, 91)), Color.White, MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (Velocity.X == 4)
            {
                // A counter-clockwise quarter turn swings sprites upward, so the draw points sit
                // lower: the base from y + 152 covers x 364–492, and the flame from y + 128 covers
                // x 0–364.
                spriteBatch.Draw(Sprite, Position + new Vector2(364, 152), new Rectangle?(new Rectangle(frame * 44, 0, 44, 32)), Color.White, -MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                spriteBatch.Draw(jetSprite, Position + new Vector2(0, 128), new Rectangle?(new Rectangle(frame * 31, 0, 31, 91)), Color.White, -MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws a fixed upright image at the given position instead of Position: base column 0
            // and flame column 5 (155 = 5 × 31), ignoring frame and orientation.
            spriteBatch.Draw(Sprite, position + new Vector2(-24, 364), new Rectangle?(new Rectangle(0, 0, 44, 32)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(jetSprite, position, new Rectangle?(new Rectangle(155, 0, 31, 91)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
