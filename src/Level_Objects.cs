/*
 * Gives a level six scripted objects: a spike trap, an elevator, a retracting crank platform, an
 * invisible tube that changes level, a confetti particle and two explosion effects. Each one
 * subclasses LevelObject, Particle or Explosion. Update advances millisecond timers and animation
 * frames, onCollision reacts to contact with the player, and Draw picks a cell from a sprite strip
 * by Frame and draws it at scale 4. The level objects act directly on the global Game1.player,
 * writing its position, velocity, ground, jump and interact fields. Elevator and MTube both set
 * Game1.player.elevating, which the tube's Update also reads to run its scripted movement.
 */
#region Using Statements

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace SYSAZA
{
    /// <summary>
    /// A one-tile spike trap that rises and drops on a fixed step clock and kills the player only
    /// while its blades are in the raised frames.
    /// </summary>
    public class TimedSpike : LevelObject
    {
        /// <summary>
        /// True between the on step and the off step; it decides which half of the frame animation
        /// Update runs.
        /// </summary>
        public bool on = false;
        /// <summary>
        /// Counts ticks of a little over 400 ms from 0 and wraps to 0 when it reaches totalSteps.
        /// </summary>
        public int step = 0;
        public float stepTimer = 0;
        /// <summary>
        /// Values 1 to 4 choose the orientation in Draw; any other value draws nothing.
        /// </summary>
        public int direction = 1;
        /// <summary>
        /// With onStep 3 and offStep 6 the spike rises on the third tick and drops on the sixth, so
        /// it is raised for about half of a cycle of roughly 2.4 s; offStep must not exceed
        /// totalSteps or the spike never lowers.
        /// </summary>
        public int onStep = 3;
        public int offStep = 6;
        public int totalSteps = 6;

        public TimedSpike(Vector2 position, int direction)
        {
            Name = "timedSpike";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            Zdepth = 50;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/groundSpikes-16x35-10");
            this.direction = direction;
        }

        /// <summary>
        /// Only the horizontal collision pass can kill, only when the player's damageTimer is below
        /// 1, and only inside the central 32x32 square of the 64x64 tile.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (xy == "x")
            {
                if (Game1.player.damageTimer < 1)
                {
                    Rectangle temp_collect = new Rectangle((int)Position.X + 16, (int)Position.Y + 16, 32, 32);
                    if (Game1.player.GetRectangle().Intersects(temp_collect))
                    {
                        // Frames 4 to 7 count as lethal: the rise plays frames 2 to 5 and the drop
                        // plays 6 to 9, so the hit window opens late in the rise and closes
                        // partway through the drop.
                        if(Frame > 3 && Frame < 8)
                        {
                            Game1.Achievementer.CheckAchievment(13);
                            Game1.player.Die();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// A coarse step clock decides when the spike goes on and off, while the shared Timer steps
        /// the sprite frames every 70 ms between those changes.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            stepTimer += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (stepTimer > 400)
            {
                // Resetting to 0 instead of subtracting 400 throws away the overshoot, so each
                // step lasts slightly longer than 400 ms.
                stepTimer = 0;
                step++;
                if (step == onStep)
                {
                    on = true;
                    Frame = 2;
                    Game1.playSoundCue("spikeUp", Position);
                }
                else if (step == offStep)
                {
                    on = false;
                    Frame = 6;
                    Game1.playSoundCue("spikeDown", Position);
                }
                // This runs after the off branch, so step 6 both lowers the spike and wraps to 0
                // in the same tick.
                if(step >= totalSteps) { step = 0; }
            }

            if (on == true)
            {
                // Rising animation: starting from Frame 2, set at the on step, it climbs to 5 in
                // three 70 ms steps and holds there.
                if (Frame < 5)
                {
                    Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 70)
                    {
                        Timer = 0;
                        Frame++;
                    }
                }
            }
            else
            {
                // Lowering animation: starting from Frame 6, set at the off step, it plays 7, 8
                // and 9 and then wraps to 0, which falls into the resting branch below.
                if (Frame > 2)
                {
                    Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
                    if (Timer > 70)
                    {
                        Timer = 0;
                        Frame++;
                        if (Frame == 10)
                        {
                            Frame = 0;
                        }
                    }
                }
                else
                {
                    Frame = 0;
                    // On the tick just before the rise (step 2), Frame 1 appears during the first
                    // and third 100 ms slices, so the spike blinks before it comes up.
                    if (step == onStep - 1)
                    {
                        if ((stepTimer > 0 && stepTimer < 100) || (stepTimer > 200 && stepTimer < 300) || (stepTimer > 000 && stepTimer < 000))
                        {
                            Frame = 1;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Each cell is 16x35, drawn at scale 4 (64x140 px). Direction 1 is upright, 2 is turned a
        /// quarter clockwise, 3 a quarter counter-clockwise, and 4 is flipped vertically. The
        /// offsets move the cell back over the tile because rotation pivots on the top-left corner.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (direction == 1)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(0, 12), new Rectangle(Frame * 16, 0, 16, 35), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (direction == 2)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(-64 - 12, 0), new Rectangle(Frame * 16, 0, 16, 35), Color.White, MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (direction == 3)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(12, -64), new Rectangle(Frame * 16, 0, 16, 35), Color.White, (MathHelper.PiOver2) * -1, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (direction == 4)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(0, 64), new Rectangle(Frame * 16, 0, 16, 35), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
            }
        }

        /// <summary>
        /// Draws the same four orientations, but always with the first cell and at the caller's
        /// position instead of Position, whatever the animation state.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            if (direction == 1)
            {
                spriteBatch.Draw(Sprite, position - new Vector2(0, 12), new Rectangle(0, 0, 16, 35), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (direction == 2)
            {
                spriteBatch.Draw(Sprite, position - new Vector2(-64 - 12, 0), new Rectangle(0, 0, 16, 35), Color.White, MathHelper.PiOver2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (direction == 3)
            {
                spriteBatch.Draw(Sprite, position - new Vector2(12, -64), new Rectangle(0, 0, 16, 35), Color.White, (MathHelper.PiOver2) * -1, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else if (direction == 4)
            {
                spriteBatch.Draw(Sprite, position - new Vector2(0, 64), new Rectangle(0, 0, 16, 35), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
            }
        }
    }

    /// <summary>
    /// An elevator car driven by state: 0 is idle, 1 is the front glass closing over 1 s, 2 is
    /// travelling, and 3 is the glass opening over 1 s. The player is locked to the car from state
    /// 1 until state 3 ends.
    /// </summary>
    public class Elevator : LevelObject
    {
        /// <summary>
        /// The stop the car moves toward in state 2; it is taken from positions when a ride starts.
        /// </summary>
        public Vector2 desiredPosition;
        /// <summary>
        /// Index into positions of the car's current stop; each ride moves it by exactly one.
        /// </summary>
        public int currentPosition = 0;
        public int cableFrame = 0;
        public int state = 0;
        /// <summary>
        /// Rises from 0 to 1000 in state 1 and falls back to 0 in state 3; Draw turns it into the
        /// visible height of the glass.
        /// </summary>
        public float stateTimer = 0;
        /// <summary>
        /// The constructor sets all three stops to the spawn position; totalStops is the index of
        /// the last stop, and the cable drawing runs to it.
        /// </summary>
        public Vector2[] positions = new Vector2[3];
        public int totalStops = 2;
        /// <summary>
        /// When false, the car refuses rides with a denied sound and cycles door frames 4 and 5.
        /// </summary>
        public bool active = true;
        public int startInt = 0;
        public float cableTimer = 0;
        Texture2D glass;
        Texture2D cable;
        float interactTimer = 0;
        bool elevatorEngaged = false;

        public Elevator(Vector2 position)
        {
            Name = "elevator";
            Position = position;
            // Not a speed: Draw uses both components as the 256 px of cable drawn past the first
            // and last stops.
            Velocity = new Vector2(64 * 4);
            Size = new Vector2(128, 64);
            Zdepth = 63.76f;
            positions[0] = position; positions[1] = position; positions[2] = position;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Elevator/elevator-Base-32x41-5");
            glass = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Elevator/frontGlass-26x17");
            cable = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Elevator/spiralCable-16x16-8");
        }
      
        /// <summary>
        /// Any contact stands the player on the car's roof line, 60 px above Position, and grounds
        /// them with double jump restored; only after that does it check for a ride request.
        /// </summary>
        public override void onCollision(string xy)
        {
            Game1.player.onGround = true;
            Game1.player.doubleJump = true;
            Game1.player.velocity.Y = 1;
            Game1.player.GRAVITY = 1;
            Game1.player.position.Y = Position.Y - 60;
            if (active == true)
            {
                // The interact zone is a 60 px band starting at the car's left edge (Size.X of 128
                // minus 68).
                if (Game1.player.position.X > Position.X && Game1.player.position.X < Position.X + Size.X - 68)
                {
                    Game1.player.canInteract = Player.InteractOptions.general;
                    if (Input.PressedInteract())
                    {
                        // A press starts a ride only when the car sits exactly on positions[2] or
                        // positions[0]. From positions[2] it targets the previous index, and from
                        // positions[0] the next one.
                        if (Position == positions[2])
                        {
                            Game1.player.pressAAlpha = 0;
                            state = 1;
                            Game1.player.elevating = true;
                            Game1.player.faceCameraTimer = 0;
                            currentPosition--;
                            desiredPosition = positions[currentPosition];
                            elevatorEngaged = true;
                            Game1.playSoundCue("helmetDown2", Position);
                        }
                        else if (Position == positions[0])
                        {
                            Game1.player.pressAAlpha = 0;
                            state = 1;
                            Game1.player.elevating = true;
                            Game1.player.faceCameraTimer = 0;
                            currentPosition++;
                            desiredPosition = positions[currentPosition];
                            Game1.playSoundCue("helmetDown2", Position);
                            elevatorEngaged = true;
                        }
                    }
                }
            }
            else
            {
                Game1.player.canInteract = Player.InteractOptions.general;
                if (Input.PressedInteract())
                {
                    Game1.playSoundCue("doorDenied", Position);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            interactTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (interactTimer > 800) { interactTimer = 0; }

            // During every ride phase the player is pinned to the roof and walked 2 px per update
            // into the band 30 to 34 px right of the car's left edge.
            if (state > 0)
            {
                Game1.player.pressAAlpha = 0;
                Game1.player.position.Y = Position.Y - 60;
                if (Game1.player.position.X > Position.X + 34)
                {
                    Game1.player.position.X -= 2;
                }
                else if (Game1.player.position.X < Position.X + 30)
                {
                    Game1.player.position.X += 2;
                }
            }

            if (active == true)
            {
                // The cable cycles through eight frames at 100 ms each.
                cableTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (cableTimer > 100)
                {
                    cableTimer = 0;
                    cableFrame++;
                    if (cableFrame > 7) { cableFrame = 0; }
                }

                // Checkin' Frames
                if (Timer > 500)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 4) { Frame = 0; }
                }
            }
            else
            {
                // An inactive car alternates door frames 4 and 5 every 500 ms, and any frame below
                // 4 is forced up to 4.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 500)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 5) { Frame = 4; }
                }
                if (Frame < 4) { Frame = 4; }
            }


            // Stateswitchin however that is spelled
            if (state == 1)
            {
                // Phase 1 lasts 1000 ms; clamping the timer there keeps the glass crop in Draw
                // from going past its 17 rows.
                stateTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (stateTimer > 1000)
                {
                    stateTimer = 1000;
                    state = 2;
                }
            }
            else if (state == 3)
            {
                // Phase 3 counts the same timer back down to 0 and then releases the player from
                // elevating.
                stateTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (stateTimer < 0)
                {
                    stateTimer = 0;
                    state = 0;
                    Game1.player.elevating = false;
                }
            }
            else if (state == 2)
            {
                // The car moves 4 px per update and arrives only on an exact match, so stop Y
                // values need to differ by a multiple of 4.
                if (Position.Y > desiredPosition.Y)
                {
                    Position.Y -= 4;
                }
                if (Position.Y < desiredPosition.Y)
                {
                    Position.Y += 4;
                }
                Game1.player.position.Y = Position.Y - 60 - 4;

                // On arrival the shared running sound is paused; while the car is still moving the
                // sound is resumed on every update.
                if (Position.Y == desiredPosition.Y)
                {
                    Game1.Globals.runningSFX.Pause();
                    state = 3;
                    if (elevatorEngaged == false)
                    {
                        Game1.playSoundCue("helmetUp2", Position);
                    }
                }
                else
                {
                    Game1.Globals.runningSFX.Resume();
                }
            }
        }

        /// <summary>
        /// The cable is a column of 64 px tiles from 256 px above positions[0] to 256 px past
        /// positions[totalStops]. The loop runs downward, so positions[0] is expected to be the top
        /// stop. The cable animates only while the car is travelling.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Cable
            for (int ii = (int)positions[0].Y - (int)Velocity.Y; ii < positions[totalStops].Y + Velocity.X; ii += 64)
            {
                if (state == 2)
                {
                    spriteBatch.Draw(cable, new Vector2(Position.X + 32, ii), new Rectangle(cableFrame * 16, 0, 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth - 5.0f);
                }
                else
                {
                    spriteBatch.Draw(cable, new Vector2(Position.X + 32, ii), new Rectangle(0, 0, 16, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth - 5.0f);
                }

            }

            // Doors
            spriteBatch.Draw(Sprite, Position + new Vector2(0, -120), new Rectangle(Frame * 32, 0, 32, 41), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            
            // Front Glass
            if (state == 2)
            {
                // While travelling, the whole glass sprite covers the car.
                spriteBatch.Draw(glass, Position + new Vector2(12, -64), null, Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 70.738f);
            }
            else if (state == 1 || state == 3)
            {
                // In phases 1 and 3 the glass is cropped to 0.017 × stateTimer of its 17 rows. For
                // example, 500 ms gives 8 rows, so the glass grows downward from the top edge and
                // shrinks back.
                spriteBatch.Draw(glass, Position + new Vector2(12, -64), new Rectangle(0, 0, 26, (int)(0.017f * stateTimer)), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, 70.738f);
            }
        }

        /// <summary>
        /// Draws only the doors at the caller's position, with no cable or glass.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Doors
            spriteBatch.Draw(Sprite, position + new Vector2(0, -120), new Rectangle(Frame * 32, 0, 32, 41), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }

    /// <summary>
    /// A platform whose width shrinks toward its crank on every 40 ms tick. It carries a player
    /// standing on it toward the fixed end and pushes them out of solid tiles they are dragged
    /// into.
    /// </summary>
    public class CrankPlatform : LevelObject
    {
        Texture2D platform;
        /// <summary>
        /// Only chooses the rotation of the target sprite in Draw.
        /// </summary>
        public int direction = 0;
        public int targetFrame = 0;
        /// <summary>
        /// A 40 ms tick clock that drives both the target animation and the shrinking.
        /// </summary>
        public float targetTimer = 0;
        public Vector2 targetPosition = Vector2.Zero;
        /// <summary>
        /// Each landing sets it to 2 and each Update counts it down once; while it is above zero,
        /// the shrinking moves the player along with it.
        /// </summary>
        public int collide = 0;
        public int maxWidth = 256;
        Texture2D target;

        public CrankPlatform(Vector2 position)
        { 
            Name = "crankPlatform";
            Position = position;
            // The sign of X picks which edge stays fixed (positive keeps the left edge, negative
            // the right), and its magnitude is the number of pixels removed per tick.
            Velocity = new Vector2(1, 0);
            Size = new Vector2(16, 16);
            // Adds a random fraction of up to 0.99 so that platforms get different depths.
            Zdepth = 80 + ((Game1.RandomNumber.Next(100)) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CrankPlatform/crankBase-19x16-5");
            target = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CrankPlatform/target-11x20-6");
            platform = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CrankPlatform/tile-32x8");
            targetPosition = position - new Vector2(100);
        }

        /// <summary>
        /// Lands the player only when their vertical velocity is above -10 and the jetpack is off,
        /// and only if a 48x11 strip at their feet overlaps the top 7 px of the platform.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (Game1.player.velocity.Y > -10 && Game1.player.usingJetpack == false)
            {
                Rectangle hb = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 56, 48, 11);
                Rectangle collectHB = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 7);
                if (hb.Intersects(collectHB) == true)
                {
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 1;
                    Game1.player.position.Y = Position.Y - 64;
                    collide = 2;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (collide > 0) { collide--; }

            targetTimer += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (targetTimer > 40)
            {
                targetTimer = 0;
                targetFrame++;
                if (targetFrame > 5) { targetFrame = 0; }

                // Shrinks only while wider than 16 px, removing |Velocity.X| px per tick. For
                // example, width 256 with Velocity.X of -2 becomes 254 and Position.X moves 2
                // right, so the right end stays in place.
                if (Size.X > 16)
                {
                    int spd = (int)Velocity.X;
                    if (spd < 0) { spd *= -1; }
                    Size.X -= spd;
                    if (Velocity.X < 0)
                    {
                        Position.X += spd;
                    }
                    // A carried player moves toward the fixed end by the same number of pixels.
                    if (collide > 0)
                    {
                        if (Velocity.X > 0) // Going right
                        {
                            Game1.player.position.X -= spd;
                        }
                        else
                        {
                            Game1.player.position.X += spd;
                        }

                        #region COLLISION FIX

                        // Get Tiles Player Is Colliding With
                        int map_y_length = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                        int map_x_length = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                        // Scans a 3x3 block of tiles around the player, from one column and row
                        // before their tile to one after. The bottomRight bounds are exclusive,
                        // and the clamps below keep every index inside Grid_Collision.
                        int topLeft = (int)((Game1.player.position.X / Game1.TileSize)) - 1;
                        int bottomRight = (int)(Game1.player.position.X / Game1.TileSize) + 2;

                        int topLeft_y = (int)((Game1.player.position.Y / Game1.TileSize)) - 1;
                        int bottomRight_y = (int)(Game1.player.position.Y / Game1.TileSize) + 2;

                        // OUT OF GRAPHICS RANGE?
                        if (topLeft < 0) { topLeft = 0; }
                        if (bottomRight > map_x_length) { bottomRight = map_x_length; }

                        if (topLeft_y < 0) { topLeft_y = 0; }
                        if (bottomRight_y > map_y_length) { bottomRight_y = map_y_length; }

                        // Player Rectangle
                        Rectangle player_Rect = Game1.player.GetRectangle();

                        for (int yy = topLeft_y; yy < bottomRight_y; yy++)
                        {
                            for (int xx = topLeft; xx < bottomRight; xx++)
                            {
                                if (Game1.CurrentLevel.Grid_Collision[yy, xx] > 0)
                                {
                                    Rectangle temp_Rect = new Rectangle((xx * Game1.TileSize), (yy * Game1.TileSize), Game1.TileSize, Game1.TileSize);
                                    if (player_Rect.Intersects(temp_Rect) == true)
                                    {
                                        // If Solid Tile
                                        if (Game1.CurrentLevel.Grid_Collision[yy, xx] == 1)
                                        {
                                            // Only tiles with value 1 push back. A player whose X
                                            // is right of the tile's left edge is set against its
                                            // right side, otherwise against its left side; the 8
                                            // and 56 offsets line up a box running from X+8 to
                                            // X+56 with the tile edge.
                                            if (Game1.player.position.X > xx * Game1.TileSize)
                                            {
                                                Game1.player.position.X = (xx * Game1.TileSize) + Game1.TileSize - 8;
                                                Game1.player.velocity.X = 0;
                                            }
                                            else
                                            {
                                                Game1.player.position.X = (xx * Game1.TileSize) - 56;
                                                Game1.player.velocity.X = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #endregion
                    }

                    // Here Timer counts ticks, not milliseconds. Every fifth tick the crank steps
                    // down one frame and plays a click, cycling frames 4 to 1 because frame 0 is
                    // replaced with 4.
                    Timer++;
                    
                    if (Frame > 0 && Timer > 4)
                    {
                        Timer = 0;
                        Game1.playSoundCue("blank041", Position);
                        Frame--;
                        
                    }
                    if (Frame == 0) { Frame = 4; }
                    // Below 32 px wide the crank is held at rest on frame 0.
                    if (Size.X < 32) { Frame = 0; }
                }
                else
                {
                    // At 16 px or less the shrinking has stopped and the crank stays at rest.
                    Frame = 0;
                }
            }
        }

        /// <summary>
        /// The crank is drawn at the fixed end: left of Position when Velocity.X is positive, and
        /// mirrored at the right end otherwise.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Velocity.X > 0)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(36, 16), new Rectangle(Frame * 19, 0, 19, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
            else // Going Left
            {
                spriteBatch.Draw(Sprite, Position + new Vector2(Size.X - 40, -16), new Rectangle(Frame * 19, 0, 19, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, Zdepth);
            }

            // A source width of Size.X / 4 drawn at scale 4 makes the deck Size.X px wide; for
            // example, 64 source columns give 256 px.
            if (Velocity.X > 0)
            {
                spriteBatch.Draw(platform, Position, new Rectangle(0, 0, (int)Size.X / 4, 8), Color.White, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, Zdepth - 0.1f);
            }
            else
            {
                spriteBatch.Draw(platform, Position, new Rectangle(0, 0, (int)Size.X / 4, 8), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth - 0.1f);
            }

            // Direction 0, 1 and 2 rotate the target by 90°, 180° and -90° about the centre of its
            // cell (5,10); any other value leaves it unrotated.
            if (direction == 0)
            {
                spriteBatch.Draw(target, targetPosition, new Rectangle(targetFrame * 11, 0, 11, 20), Color.White, MathHelper.PiOver2 * 1, new Vector2(5, 10), 4, SpriteEffects.None, Zdepth+0.1f);
            }
            else if (direction == 1)
            {
                spriteBatch.Draw(target, targetPosition, new Rectangle(targetFrame * 11, 0, 11, 20), Color.White, MathHelper.Pi * 1, new Vector2(5, 10), 4, SpriteEffects.None, Zdepth + 0.1f);
            }
            else if (direction == 2)
            {
                spriteBatch.Draw(target, targetPosition, new Rectangle(targetFrame * 11, 0, 11, 20), Color.White, (MathHelper.PiOver2) * -1, new Vector2(5, 10), 4, SpriteEffects.None, Zdepth + 0.1f);
            }
            else
            {
                spriteBatch.Draw(target, targetPosition, new Rectangle(targetFrame * 11, 0, 11, 20), Color.White, 0, new Vector2(5, 10), 4, SpriteEffects.None, Zdepth + 0.1f);
            }
        }

        /// <summary>
        /// Draws only the crank base, facing right, at the caller's position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(36, 16), new Rectangle(Frame * 19, 0, 19, 16), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }

    /// <summary>
    /// Pressing down while touching this object locks the player, moves them to its centre line,
    /// lowers them into it, and then requests a fade to another level.
    /// </summary>
    public class MTube : LevelObject
    {
        
        public MTube(Vector2 position)
        {
            Name = "MTube";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            Zdepth = 60 + ((Game1.RandomNumber.Next(1000)) / 200f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");
        }

        public override void onCollision(string xy)
        {
            if (Input.PressedDown())
            {
                Game1.playSoundCue("blank098", Position);
                Game1.player.elevating = true;
                // Velocity here holds the player's position at the moment of entry, not a speed.
                Velocity = Game1.player.position;
            }
        }

        /// <summary>
        /// Runs whenever player.elevating is true, whichever object set it. Once the player is in
        /// place, it rewrites the fade request on every update.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Im sorry this is so reptitivious
            if (Game1.player.elevating == true)
            {
                // Moves the player one axis at a time at 1 px per update: first X to Position.X +
                // 20, then Y down to Position.Y + 4.
                if ((int)(Game1.player.position.X) > (int)Position.X + 20)
                {
                    Game1.player.position.X -= 1;
                }
                else if ((int)(Game1.player.position.X) < (int)Position.X + 20)
                {
                    Game1.player.position.X += 1;
                }
                else
                {
                    if (Game1.player.position.Y < Position.Y + 4)
                    {
                        Game1.player.position.Y += 1;
                    }
                    else if (Game1.CurrentLevel.name.Contains("extra") == true)
                    {
                        Game1.fadeNewLevelName = "intro-interior-2-bad-v1.tmx"; Game1.fadeOut = true; Game1.fadeNewDoorNumber = 666;
                    }
                    else
                    {
                        Game1.fadeNewLevelName = "t-extra-1.tmx"; Game1.fadeOut = true; Game1.fadeNewDoorNumber = 666;
                    }
                }
            }
        }

        /// <summary>
        /// Both Draw overloads are empty, so this object puts no sprite of its own on screen.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            
        }
    }
    
    /// <summary>
    /// A confetti speck that falls 1 px per update, starts jittering sideways after 2 s of life,
    /// and loses 2 alpha per update.
    /// </summary>
    public class Particle_Confetti : Particle
    {
        int timer = 0;

        public Particle_Confetti(Vector2 position, Vector2 velocity, float alpha, float zdepth, int speed)
            : base(position, velocity, 0, 0, alpha, Color.White, 1, "", zdepth, speed)
        {
            // Picks one of 15 cells (0 to 14) from a strip of 3x3 cells.
            frame = Game1.RandomNumber.Next(15);
        }

        public override void Update(GameTime gameTime)
        {
            position.Y += 1;

            timer += gameTime.ElapsedGameTime.Milliseconds;
            if (timer > 2000)
            {
                // Next(-1, 2) returns -1, 0 or 1, because the upper bound is exclusive.
                position.X += Game1.RandomNumber.Next(-1, 2);
            }

            // Outside the 1280x720 area, which allows an extra 100 px above the top, alpha drops
            // straight to zero.
            if (position.X < 0 || position.Y < -100 || position.X > 1280 || position.Y > 720)
            {
                alpha = 0;
            }
            // For example, a speck starting at alpha 255 reaches zero after about 128 updates.
            alpha -= 2;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Position is cut to whole pixels, and alpha/255 scales the white tint to fade the
            // speck.
            spriteBatch.Draw(Game1.Texturer.particleConfetti, new Vector2((int)position.X, (int)position.Y), new Rectangle(frame * 3, 0, 3, 3), Color.White * ((float)alpha / 255f), rotation, new Vector2(2), 4, SpriteEffects.None, zDepth);
        }
    }
    
    /// <summary>
    /// Lives for three frames (0 to 2) of 66 ms each and then marks itself dead; it draws nothing.
    /// </summary>
    public class Explosion_SmallCircle : Explosion
    {
        public Explosion_SmallCircle(Vector2 position)
        {
            this.Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 66)
            {
                Frame++;
                Timer = 0;
                if (Frame == 3) { Alive = false; }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            
        }
    }

    /// <summary>
    /// Plays six 48x48 frames at 60 ms each and marks itself dead once Frame passes 5.
    /// </summary>
    public class Explosion_GreenPuff : Explosion
    {
        public Explosion_GreenPuff(Vector2 position)
        {
            this.Position = position;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 60)
            {
                Frame++;
                Timer = 0;
                if (Frame > 5) { Alive = false; }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // An origin of 24 centres each cell on Position; at scale 4 the puff is 192 px across.
            spriteBatch.Draw(Game1.Texturer.explosion_greenPuff, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 48, 0, 48, 48), Color.White, 0, new Vector2(24), 4, SpriteEffects.None, Zdepth);
        }
    }
}
