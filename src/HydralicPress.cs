/*
 * Moves a press head back and forth along one axis from a fixed start point, draws it as a head,
 * stretching shafts and a fixed base, and resolves contact between the player and the press.
 * Update runs a four-state cycle (extend, wait, retract, wait). The sign of Velocity picks the
 * axis and direction, and the part of Size beyond 128 on that axis sets how far the head travels.
 * After each step Update turns the head's distance from startPosition into the shared length
 * field, which Draw uses as the source height of every shaft sprite. onCollision receives the
 * colliding axis and pushes the player out of the box. It kills the player when the player's flag
 * for that axis is already set, or when the push meets a ceiling, ground or wall state on the
 * other side. Draw chooses one of four layouts from the sign of Velocity, so Velocity, Size and
 * startPosition must agree before the first Update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// A level object whose Position and Size form its box. Travel is measured along the axis where
    /// Velocity is nonzero, and equals that axis of Size minus 128, the size the constructor starts
    /// with.
    /// </summary>
    public class HydralicPress : LevelObject
    {
        /// <summary>
        /// Two shaft textures. Draw takes 22 source columns from the medium one and 16 from the
        /// small one, and sets each origin at the column centre (11 or 8) so the x passed to Draw
        /// is the shaft's middle.
        /// </summary>
        Texture2D mediumMidSection;
        Texture2D smallMidSection;
        /// <summary>
        /// Head texture, read as three 16-by-30 cells: left cap at x 0, middle at 16, right cap at
        /// 32. At scale 4 each cell becomes a 64-by-120 tile, which is why shafts start 120 pixels
        /// from the head's edge.
        /// </summary>
        Texture2D top;
        Texture2D sideBar;
        /// <summary>
        /// Milliseconds the head rests at the far end of its travel (state 1) before it starts
        /// back. The wait ends on the first update where waitTimer exceeds this value.
        /// </summary>
        public int upWaitTime = 3000;
        /// <summary>
        /// Milliseconds the head rests at startPosition (state 3) before it extends again.
        /// </summary>
        public int downWaitTime = 3000;

        /// <summary>
        /// The rest point of the head. Update snaps the head back to it at the end of each
        /// retraction and measures the far end from it, and Draw anchors the base here rather than
        /// at the moving Position.
        /// </summary>
        public Vector2 startPosition;
        /// <summary>
        /// Milliseconds counted in the two wait states. It is reset to 0 on each entry into state 1
        /// or 3.
        /// </summary>
        private int waitTimer;
        public int startState;
        /// <summary>
        /// Cycle phase: 0 moves by +Velocity, 1 waits upWaitTime, 2 moves by -Velocity, 3 waits
        /// downWaitTime, then back to 0. It defaults to 0, so a new press starts extending on its
        /// first update.
        /// </summary>
        public int state;

        /// <summary>
        /// Shaft height in source pixels, written by Update and read by Draw. Draw scales it by 4,
        /// so it tracks the head's distance from startPosition in quarters, plus one.
        /// </summary>
        private int length = 0;

        /// <summary>
        /// Sets the defaults and loads every texture through Game1.content. Any change to Position,
        /// Velocity or Size after construction is the caller's job, and startPosition is not
        /// refreshed automatically.
        /// </summary>
        public HydralicPress(Vector2 position)
        {
            Name = "HydralicPress";

            Position = position;
            // Moves 2 pixels per update to the right by default, so Draw uses its Velocity.X > 0
            // layout unless Velocity is replaced.
            Velocity = new Vector2(2, 0);
            // With this default, travel is Size minus 128 = 0. For example, with Velocity (2,0)
            // the first update moves X to start+2, which is past start+0, so the head is clamped
            // back to start at once and enters the wait. The press only moves once Size grows on
            // its moving axis.
            Size = new Vector2(128, 128);
            // Captured from the constructor argument. If Position is reassigned later,
            // startPosition must be set to match, or the cycle and the base drawing use the old
            // point.
            startPosition = Position;

            // Next(10) gives 0 to 9 and Next(100)/100 gives 0.00 to 0.99, so Zdepth lies from 65
            // up to just under 75. Draw layers the shafts at +0.05 and the base at +0.1 above this
            // value.
            Zdepth = 65 + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100.0f;
            // Base texture. Draw reads it as three 16-by-14 cells (left, middle, right at x 0, 16,
            // 32), giving 64-by-56 tiles at scale 4.
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HydralicPress/base-48x14");

            mediumMidSection = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HydralicPress/midSection-22x33");
            smallMidSection = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HydralicPress/smallPress");
            top = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HydralicPress/top-48x30");
            sideBar = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HydralicPress/hydraulic-press-sidebar-6x16");
        }

        /// <summary>
        /// xy names the axis of the collision: "y" takes the vertical branch and any other string
        /// takes the horizontal one. Each branch first checks the player's flag for its axis, then
        /// may reposition the player, then sets that flag.
        /// </summary>
        public override void onCollision(string xy)
        {
            // Vertical contact: the player meets the press's top or bottom face.
            if (xy == "y")
            {
                // A vertical contact that arrives while onHydralicsY is already set kills the
                // player. The early return skips the repositioning and leaves the flag as it was.
                if (Game1.player.onHydralicsY)
                {
                    Game1.player.Die();
                    return;
                }

                // Repositions only when the point 32 below the player's position lies outside the
                // press's vertical span. For a press at Y 200 with Size.Y 128, a player at Y 150
                // gives 182, which is above 200, so the player is put on top. A player at Y 300
                // gives 332, which is below 328, so the player is pushed under. A player whose
                // point falls inside the span is not moved here, and only the flag is set.
                if (Game1.player.position.Y + 32 < Position.Y || Game1.player.position.Y + 32 > Position.Y + Size.Y)
                {
                    // The player is lower than the press's top edge, so the player is pushed below
                    // the bottom face.
                    if (Game1.player.position.Y > Position.Y) // running into bottom from E/W
                    {
                        // Places the player's position exactly at the bottom face. In the example
                        // above this is 328.
                        Game1.player.position.Y = Position.Y + Size.Y;
                        // Caps upward speed at 12. A velocity of -20 becomes -12, while -5 or any
                        // downward value is kept.
                        if (Game1.player.velocity.Y < -12) { Game1.player.velocity.Y = -12; }
                        // Being pushed down while already on the ground kills the player, but only
                        // while deathTimer is below 1.
                        if (Game1.player.onGround && Game1.player.deathTimer < 1) { Game1.player.Die(); }
                    }
                    else // running into top from E/W
                    {
                        // Being pushed up onto the top while onCeiling is set kills the player.
                        // The landing below still runs, because Die does not return here.
                        if (Game1.player.onCeiling) { Game1.player.Die(); }
                        // Reads prevOnGround before onGround is set on the next line, so
                        // NotPrevOnGround runs only on the first frame of landing on the press.
                        if (!Game1.player.prevOnGround) { Game1.player.NotPrevOnGround(); }
                        Game1.player.onGround = true;
                        // Landing clears the double jump and jetpack flags and sets a small
                        // downward velocity and gravity of 2. This keeps the player pressed onto
                        // the surface as it moves.
                        Game1.player.doubleJump = false;
                        Game1.player.usingJetpack = false;
                        Game1.player.velocity.Y = 2;
                        Game1.player.GRAVITY = 2;
                        // Places the player's position 64 above the press's top. In the example
                        // above, 200 - 64 gives 136.
                        Game1.player.position.Y = Position.Y - 64;
                    }
                }
                // Set on every vertical contact, repositioned or not. The next vertical contact
                // that finds it still set goes to the fatal check above.
                Game1.player.onHydralicsY = true;
            }
            else
            {
                // Same rule as the vertical branch: a horizontal contact while onHydralicsX is
                // already set kills the player and skips the push.
                if (Game1.player.onHydralicsX)
                {
                    Game1.player.Die();
                    return;
                }

                // Pushes only when the point 32 right of the player's X lies outside the press's
                // horizontal span, so the player is judged to be beside the press rather than
                // above or below it.
                if (Game1.player.position.X + 32 < Position.X || Game1.player.position.X + 32 > Position.X + Size.X)
                {
                    // Wall contact in the air without the jetpack. Any vertical velocity above -4
                    // (falling, still, or rising slower than 4) becomes an upward 4. A faster rise
                    // is kept.
                    if (!Game1.player.onGround && !Game1.player.usingJetpack)
                    {
                        if (Game1.player.velocity.Y > -4f) { Game1.player.velocity.Y = -4f; }

                        // After the clamp above, velocity.Y is at most -4. This test therefore
                        // fails only when the player is rising faster than 12, and that case skips
                        // the timer resets and the particles.
                        if (Game1.player.velocity.Y > -12)
                        {
                            Game1.player.jumpOffWallTimer = 0;
                            Game1.player.doubleJump = false;
                            Game1.player.gunOutTimer = 0;
                            // Dust appears only when the player's position is below the press's
                            // top, and only on about half the contacts: Next(10) > 4 holds for 5
                            // to 9.
                            if (Game1.player.position.Y > Position.Y && Game1.RandomNumber.Next(10) > 4)
                            {
                                Vector2 position = Vector2.Zero;
                                Vector2 velocity = Vector2.Zero;
                                // One grey level from 100 to 254, used for all three colour
                                // channels, so the particle stays neutral grey.
                                int c = Game1.RandomNumber.Next(100, 255);
                                // Facing direction 1 spawns the particle 64 pixels right of the
                                // player's position, drifting left (x speed -2 or -1). The other
                                // direction spawns it at the player's X, drifting right (0 to 2).
                                // Both drift upward, with y speed -2 or -1, since Next's upper
                                // bound is exclusive.
                                if (Game1.player.direction == 1)
                                {
                                    position = Game1.player.position + new Vector2(64, 30);
                                    velocity = new Vector2(Game1.RandomNumber.Next(-2, 0), Game1.RandomNumber.Next(-2, 0));
                                }
                                else
                                {
                                    position = Game1.player.position + new Vector2(0, 30);
                                    velocity = new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-2, 0));
                                }
                                // The Particle gets the position and velocity above, the grey
                                // colour and several random arguments, and is added to the shared
                                // Game1.particles list.
                                Game1.particles.Add(new Particle(position, velocity, Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(c, c, c), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                            }
                        }
                    }

                    // The player's position is right of the press's left edge, so the player is
                    // pushed out on the right side.
                    if (Game1.player.position.X > Position.X)
                    {
                        // Leaves the player overlapping the right face by 8 pixels. A press at X
                        // 400 with Size.X 128 puts the player's X at 520.
                        Game1.player.position.X = Position.X + Size.X - 8;
                        // Being pushed right while onRightWall is already set kills the player.
                        // Otherwise an airborne player is marked as touching a wall on the left,
                        // matching the later wall-jump and slide reset.
                        if (Game1.player.onRightWall) { Game1.player.Die(); }
                        else if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -12) { Game1.player.onLeftWall = true; }
                    }
                    else 
                    {
                        // Mirror of the right side: a left push while onLeftWall is set kills the
                        // player, and otherwise an airborne player is marked onRightWall.
                        if (Game1.player.onLeftWall) { Game1.player.Die(); }
                        else if (!Game1.player.onGround && !Game1.player.usingJetpack && Game1.player.velocity.Y > -12) { Game1.player.onRightWall = true; }

                        // Puts the player's X 56 left of the press, or 57 when airborne and not
                        // pressing right. With the press at X 400 this gives 344 or 343. The extra
                        // pixel leaves an airborne player that is not pushing into the press just
                        // clear of it.
                        if (Game1.player.onGround) { Game1.player.position.X = Position.X - 64 + 8; }
                        else if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.4f) { Game1.player.position.X = Position.X - 64 + 8;  }
                        else { Game1.player.position.X = Position.X - 64 + 7; }
                    }
                }
                // Set on every horizontal contact, which arms the fatal check at the top of this
                // branch.
                Game1.player.onHydralicsX = true;
            }
        }
        /// <summary>
        /// Advances the cycle once per call, then recomputes length for Draw. Movement is a fixed
        /// Velocity per call, not scaled by elapsed time, while the waits use elapsed milliseconds.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Extending: each update moves the head by Velocity until it passes the far end, which
            // is startPosition plus Size minus 128 on the moving axis.
            if (state == 0)
            {
                Position += Velocity;

                // when finished
                if (Velocity.Y < 0 && Position.Y < startPosition.Y - (Size.Y - 128)) 
                { 
                    // Clamps the overshoot so the wait starts at exactly the far end and length is
                    // exactly the full travel.
                    Position.Y = startPosition.Y - (Size.Y - 128);
                    waitTimer = 0;
                    state = 1;
                }
                else if (Velocity.X > 0 && Position.X > startPosition.X + (Size.X - 128)) 
                { 
                    // Rightward case: the far end is startPosition.X plus the extra width.
                    Position.X = startPosition.X + (Size.X - 128); 
                    waitTimer = 0;
                    state = 1; 
                }
                else if (Velocity.Y > 0 && Position.Y > startPosition.Y + (Size.Y - 128)) 
                { 
                    // Downward case: the far end is startPosition.Y plus the extra height.
                    Position.Y = startPosition.Y + (Size.Y - 128);
                    waitTimer = 0;
                    state = 1;
                }
                else if (Velocity.X < 0 && Position.X < startPosition.X - (Size.X - 128)) 
                { 
                    // Leftward case: the far end is startPosition.X minus the extra width.
                    Position.X = startPosition.X - (Size.X - 128);
                    waitTimer = 0;
                    state = 1;
                }
            }
            else if (state == 1) // wait after reaching end
            {
                // Adds the millisecond component of the frame's elapsed time. At 60 updates per
                // second that is about 16 per frame, so a wait of 3000 needs 188 updates (16 × 188
                // = 3008 > 3000).
                waitTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (waitTimer > upWaitTime) { state = 2; }
            }
            else if (state == 2)
            {
                // Retracting moves by the opposite of Velocity, so the same sign tests select the
                // direction.
                Position -= Velocity;

                // when finished
                if (Velocity.Y < 0 && Position.Y > startPosition.Y) 
                { 
                    waitTimer = 0;
                    state = 3;
                    // Snaps exactly to startPosition, so rounding or an overshoot from the last
                    // step never builds up over cycles.
                    Position = startPosition;
                }
                else if (Velocity.X > 0 && Position.X < startPosition.X) 
                { 
                    waitTimer = 0;
                    state = 3;
                    // Rightward press returning left past its start.
                    Position = startPosition;
                }
                else if (Velocity.Y > 0 && Position.Y < startPosition.Y) 
                { 
                    waitTimer = 0;
                    state = 3;
                    // Downward press returning up past its start.
                    Position = startPosition;
                }
                else if (Velocity.X < 0 && Position.X > startPosition.X) 
                {
                    waitTimer = 0;
                    state = 3;
                    // Leftward press returning right past its start.
                    Position = startPosition;
                }
            }
            else if (state == 3) // wait after reaching start
            {
                waitTimer += gameTime.ElapsedGameTime.Milliseconds;
                // After the rest at the start, the cycle begins again from state 0.
                if (waitTimer > downWaitTime) { state = 0; }
            }

            // Distance from startPosition along the moving axis, truncated to whole pixels. The
            // line matching the sign of Velocity writes it, and if both components are nonzero the
            // later X lines overwrite the Y result.
            if (Velocity.Y < 0) { length = (int)startPosition.Y - (int)Position.Y; }
            if (Velocity.Y > 0) { length = (int)Position.Y - (int)startPosition.Y; }
            if (Velocity.X < 0) { length = (int)startPosition.X - (int)Position.X; }
            if (Velocity.X > 0) { length = (int)Position.X - (int)startPosition.X; }
            // Converts screen pixels to source rows at Draw's scale of 4, plus one so a shaft
            // never has zero height. Distance 192 gives 49 rows (196 pixels); at rest, 0 gives 1
            // row; 7 gives 2 rows.
            length = (length/4) + 1;
        }
        /// <summary>
        /// Draws three layers in one of four layouts chosen by the sign of Velocity, checked in the
        /// order up, down, left, right. The head uses the top cells at Zdepth, the shafts stretch
        /// by length at Zdepth + 0.05, and the base uses Sprite cells at Zdepth + 0.1, anchored to
        /// startPosition. With zero Velocity nothing is drawn.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Upward layout: the head sits at the top of the box and the shafts hang down from it
            // toward the base.
            if (Velocity.Y < 0)
            {
                // One 64-pixel tile per column across Size.X. With Size.X 256 the columns read
                // left cap, middle, middle, right cap. With Size.X 64 only column 0 runs, so only
                // the left cap is drawn.
                for (int column = 0; column < Size.X/64; column++)
                {
                    if (column == 0) // top left corner
                    {
                        // Column 0 uses the left-cap cell at the box's top-left corner, covering
                        // 64 by 120 pixels.
                        spriteBatch.Draw(top, Position, new Rectangle(0, 0, 16, 30), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                    else if (column == (Size.X / 64)- 1) // top right corner
                    {
                        // The last column uses the right-cap cell, placed flush with the box's
                        // right edge.
                        spriteBatch.Draw(top, Position + new Vector2(Size.X - 64, 0), new Rectangle(32, 0, 16, 30), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                    else // top middle
                    {
                        // Inner columns use the middle cell, placed every 64 pixels.
                        spriteBatch.Draw(top, Position + new Vector2(column * 64, 0), new Rectangle(16, 0, 16, 30), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                }

                ////////////////////////////////////////// drawing  middle side of top //////////////////////////////////////////
                if ((int)Size.X / 64 == 2)
                {
                    // Two columns (128 wide): one medium shaft on the seam between them at x 64.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 3)
                {
                    // Three columns (192 wide): small shafts at 64 and 128, each one tile in from
                    // either edge.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(Size.X - 64, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 4)
                {
                    // Four columns: medium shafts at 64 and Size.X - 64, that is 64 and 192.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 5)
                {
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(Size.X - 64, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    // Five columns (320 wide): the outer small pair plus a medium shaft at the
                    // centre, x 160.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X / 2), 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 6)
                {
                    // Six columns (384 wide): medium shafts at 64 and 320 with a small shaft at
                    // the centre, 192.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X / 2), 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 7)
                {
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    // Seven columns (448 wide): medium at 64 and 384, small at 176 and 448 - 176 =
                    // 272. The pairs mirror each other about the centre, 224.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(176, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 160 - 16), 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 8)
                {
                    // Eight columns (512 wide): small at 64 and 448, medium at 160 and 352, small
                    // at the centre 256.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 64), 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(160, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(Size.X - 160, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);


                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X / 2), 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 9)
                {
                    // Nine columns (576 wide): medium, small, medium, small, medium at 64, 176,
                    // 288, 400 and 512.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(176, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X / 2), 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 160 - 16), 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 10)
                {
                    // Ten columns (640 wide): small at 64 and 576, medium at 160 and 480, small at
                    // 272 and 640 - 272 = 368. The pairs mirror about 320.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 64), 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(160, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(Size.X - 160, 120), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(272, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(Size.X - 160 - 96 - 16, 120), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                /////////////////////////////////////////////////// done drawing middle side of top //////////////////////////////////////////
                for (int column = 0; column < Size.X/64; column++)
                {
                    if (column == 0) // top left corner
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(0, 56 + 16), new Rectangle(0, 0, 16, 14), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else if (column == (Size.X / 64) - 1) // top right corner
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(0, 56 + 16) + new Vector2(Size.X - 64, 0), new Rectangle(32, 0, 16, 14), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else // top middle
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(0, 56 + 16) + new Vector2(column * 64, 0), new Rectangle(16, 0, 16, 14), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.1f);
                    }
                }
            }
            else if (Velocity.Y > 0)
            {

                for (int column = 0; column < Size.X / 64; column++)
                {
                    if (column == 0) // top left corner
                    {
                        // The head row begins at Size.Y - 120, so the flipped caps end flush with
                        // the box's bottom edge.
                        spriteBatch.Draw(top, Position + new Vector2(0, Size.Y - 120),new Rectangle(0, 0, 16, 30), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    }
                    else if (column == (Size.X / 64) - 1) // top right corner
                    {
                        spriteBatch.Draw(top, Position + new Vector2(Size.X - 64, Size.Y - 120), new Rectangle(32, 0, 16, 30), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    }
                    else // top middle
                    {
                        spriteBatch.Draw(top, Position + new Vector2(column * 64, Size.Y - 120), new Rectangle(16, 0, 16, 30), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    }
                }

                ////////////////////////////////////////// drawing  middle side of top //////////////////////////////////////////
                int y = (int)Size.Y - 120 - (length * 4);
                // The shaft's top is at y = Size.Y - 120 - length × 4, so the shaft ends exactly
                // where the head begins. With Size.Y 320 and length 49, y is 320 - 120 - 196 = 4.
                // The column layouts match the upward branch.
                if ((int)Size.X / 64 == 2)
                {
                    // Flipping vertically puts the sprite's first source row at the bottom, next
                    // to the head, mirroring the upward drawing.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 3)
                {
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(Size.X - 64, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 4)
                {
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 5)
                {
                    // Five columns: small shafts at the ends and a medium one at the centre, as in
                    // the upward layout.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(Size.X - 64, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X / 2), y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 6)
                {
                    // Six columns: medium, small, medium at 64, centre and Size.X - 64.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X / 2), y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 7)
                {
                    // Seven columns: same mirrored 64, 176, 272, 384 spacing as upward.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(176, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 160 - 16), y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 8)
                {
                    // Eight columns: small at the ends and centre, medium at 160 and Size.X - 160.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 64), y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(160, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(Size.X - 160, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);


                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X / 2), y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 9)
                {
                    // Nine columns: five evenly spread shafts, as upward.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(176, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X / 2), y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 160 - 16), y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2((Size.X - 64), y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                else if ((int)Size.X / 64 == 10)
                {
                    // Ten columns: three mirrored pairs at 64, 160 and 272 from each edge.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(64, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2((Size.X - 64), y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(160, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(Size.X - 160, y), new Rectangle(0, 0, 22, length), Color.White, 0f, new Vector2(11, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(272, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(Size.X - 160 - 96 - 16, y), new Rectangle(0, 0, 16, length), Color.White, 0f, new Vector2(8, 0), 4, SpriteEffects.FlipVertically, Zdepth + 0.05f);
                }
                /////////////////////////////////////////////////// done drawing middle side of top //////////////////////////////////////////
                for (int column = 0; column < Size.X / 64; column++)
                {
                    // The base is flipped and sits at startPosition.Y + Size.Y - 128. Example:
                    // start 100 and Size.Y 320 put it from 292 to 348, where the shaft of a fully
                    // extended head starts at 296.
                    if (column == 0) // top left corner
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(0, Size.Y - 128), new Rectangle(0, 0, 16, 14), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth + 0.1f);
                    }
                    else if (column == (Size.X / 64) - 1) // top right corner
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(0, Size.Y - 128) + new Vector2(Size.X - 64, 0), new Rectangle(32, 0, 16, 14), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth + 0.1f);
                    }
                    else // top middle
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(0, Size.Y - 128) + new Vector2(column * 64, 0), new Rectangle(16, 0, 16, 14), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth + 0.1f);
                    }
                }
            }
            else if (Velocity.X < 0)
            {
                // Columns count down Size.Y in 64-pixel steps, matching how the rotated tiles
                // stack vertically.
                for (int column = 0; column < Size.Y / 64; column++)
                {
                    if (column == 0) // top left corner
                    {
                        // Drawn at the box's bottom-left, so the rotated left cap covers the
                        // lowest 64 rows.
                        spriteBatch.Draw(top, Position + new Vector2(0, Size.Y), new Rectangle(0, 0, 16, 30), Color.White, (float)-Math.PI / 2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                    else if (column == (Size.Y / 64) - 1) // top right corner
                    {
                        // Drawn at y 64, so the rotated right cap covers the top 64 rows of the
                        // box.
                        spriteBatch.Draw(top, Position + new Vector2(0, 64), new Rectangle(32, 0, 16, 30), Color.White, (float)-Math.PI / 2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                    else // top middle
                    {
                        // Inner tiles step up from the bottom. Column c covers rows Size.Y - (c+1)
                        // × 64 to Size.Y - c × 64.
                        spriteBatch.Draw(top, Position + new Vector2(0, Size.Y) - new Vector2(0, column * 64), new Rectangle(16, 0, 16, 30), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
                    }
                }

                ////////////////////////////////////////// drawing  middle side of top //////////////////////////////////////////
                if ((int)Size.Y / 64 == 2)
                {
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 3)
                {
                    // Three rows: small shafts at y 64 and Size.Y - 64.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 4)
                {
                    // Four rows: medium shafts 64 in from the top and bottom.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 5)
                {
                    // Five rows: small at both ends and medium at the centre.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, (Size.Y / 2)), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 6)
                {
                    // Six rows: medium, small, medium at 64, centre and Size.Y - 64.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, (Size.Y / 2)), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 7)
                {
                    // Seven rows: mirrored pairs at 64 and 176 from each end.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 176), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, (Size.Y - 160 - 16)), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 8)
                {
                    // Eight rows: small at the ends and centre, medium at 160 from each end.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 160), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, Size.Y - (160)), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);


                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, (Size.Y / 2)), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 9)
                {
                    // Nine rows: five evenly spread shafts.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 176), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, (Size.Y / 2)), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, (Size.Y - 160 - 16)), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 10)
                {
                    // Ten rows: pairs at 64, 160 and 272 from each end.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, 160), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(120, Size.Y - (160)), new Rectangle(0, 0, 22, length), Color.White, (float)-Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, 272), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(120, (Size.Y - 160 - 96 - 16)), new Rectangle(0, 0, 16, length), Color.White, (float)-Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                /////////////////////////////////////////////////// done drawing middle side of top //////////////////////////////////////////
                for (int column = 0; column < Size.Y / 64; column++)
                {
                    // The rotated base sits 72 right of startPosition and spans x 72 to 128. A
                    // fully retracted head's 1-row shaft, from 120 to 124, stays inside that span.
                    if (column == 0) // top left corner
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(56 + 16, Size.Y), new Rectangle(0, 0, 16, 14), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else if (column == (Size.Y / 64) - 1) // top right corner
                    {
                        // Top cap of the base column, covering rows 0 to 64.
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(56 + 16, 64), new Rectangle(32, 0, 16, 14), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.1f);
                    }
                    else // top middle
                    {
                        // Inner base tiles step down from row 64. Tile c covers rows c × 64 to
                        // (c+1) × 64, filling the space between the two caps.
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(56 + 16, 64) + new Vector2(0, column * 64), new Rectangle(16, 0, 16, 14), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.None, Zdepth + 0.1f);
                    }
                }
            }
            else if (Velocity.X > 0)
            {
                for (int column = 0; column < Size.Y / 64; column++)
                {
                    if (column == 0) // top left corner
                    {
                        // The head starts at x Size.X - 120, so its 120-pixel depth ends flush
                        // with the box's right edge.
                        spriteBatch.Draw(top, Position + new Vector2(Size.X - 120, Size.Y), new Rectangle(0, 0, 16, 30), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    }
                    else if (column == (Size.Y / 64) - 1) // top right corner
                    {
                        spriteBatch.Draw(top, Position + new Vector2(Size.X - 120, 64), new Rectangle(32, 0, 16, 30), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    }
                    else // top middle
                    {
                        spriteBatch.Draw(top, Position + new Vector2(Size.X - 120, Size.Y - (column * 64)), new Rectangle(16, 0, 16, 30), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth);
                    }
                }

                ////////////////////////////////////////// drawing  middle side of top //////////////////////////////////////////
                int x = (int)Size.X - 120;
                // Shafts rotate by +π/2, which sends their length leftward from x = Size.X - 120
                // toward the base. Example: start X 0, Size.X 320 and the head at 192 give a shaft
                // from 392 back to 196, inside the base at 192 to 248.
                if ((int)Size.Y / 64 == 2)
                {
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 3)
                {
                    // Three rows: small shafts at y 64 and Size.Y - 64.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 4)
                {
                    // Four rows: medium shafts 64 in from the top and bottom.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 5)
                {
                    // Five rows: small at the ends, medium at the centre.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, (Size.Y / 2)), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 6)
                {
                    // Six rows: medium, small, medium.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, (Size.Y / 2)), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 7)
                {
                    // Seven rows: mirrored pairs at 64 and 176 from each end.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 176), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, (Size.Y - 160 - 16)), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 8)
                {
                    // Eight rows: small at the ends and centre, medium at 160 from each end.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 160), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, Size.Y - (160)), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);


                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, (Size.Y / 2)), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 9)
                {
                    // Nine rows: five evenly spread shafts.
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 176), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, (Size.Y / 2)), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, (Size.Y - 160 - 16)), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                else if ((int)Size.Y / 64 == 10)
                {
                    // Ten rows: pairs at 64, 160 and 272 from each end.
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, Size.Y - 64), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, 160), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(mediumMidSection, Position + new Vector2(x, Size.Y - (160)), new Rectangle(0, 0, 22, length), Color.White, (float)Math.PI / 2, new Vector2(11, 0), 4, SpriteEffects.None, Zdepth + 0.05f);

                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, 272), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                    spriteBatch.Draw(smallMidSection, Position + new Vector2(x, (Size.Y - 160 - 96 - 16)), new Rectangle(0, 0, 16, length), Color.White, (float)Math.PI / 2, new Vector2(8, 0), 4, SpriteEffects.None, Zdepth + 0.05f);
                }
                /////////////////////////////////////////////////// done drawing middle side of top //////////////////////////////////////////
                for (int column = 0; column < Size.Y / 64; column++)
                {
                    // The flipped, rotated base spans x Size.X - 128 to Size.X - 72 at
                    // startPosition, the far side of the box from the head when at rest.
                    if (column == 0) // top left corner
                    {
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(Size.X - 128, Size.Y), new Rectangle(0, 0, 16, 14), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth + 0.1f);
                    }
                    else if (column == (Size.Y / 64) - 1) // top right corner
                    {
                        // Top cap of the base, covering rows 0 to 64.
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(Size.X - 128, 64), new Rectangle(32, 0, 16, 14), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth + 0.1f);
                    }
                    else // top middle
                    {
                        // Inner base tiles from row 64 downward, one per column.
                        spriteBatch.Draw(Sprite, startPosition + new Vector2(Size.X - 128, 64 + (column * 64)), new Rectangle(16, 0, 16, 14), Color.White, -(float)Math.PI / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, Zdepth + 0.1f);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the box as a single unrotated Size-by-Size.X rectangle from Game1.square at the
        /// given position, at scale 1 and Zdepth. It ignores Velocity, state and length.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }
    }
}
