/*
 * A platform that rests at both endpoints until the player stands on one, then carries the player
 * to the other end and waits again. While idle it is drawn, collided with and fed particles at
 * startPosition and endPosition; while running it exists only at Position, easing toward its
 * target at no more than MAX_SPEED per axis. onCollision lands and carries the player, and Update
 * moves the platform and sets its direction. Both share onPlatformTimer: every contact refills it
 * to 20 and Update drains one per call, so a trip starts only when the player lands after being
 * off the platform for about 20 updates.
 */
namespace SYSAZA
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class MovingPlatformWait : LevelObject
    {
        /// <summary>
        /// Updates left before a landing can start a trip; contact keeps it at 20, so a player
        /// still riding when the platform arrives cannot send it straight back.
        /// </summary>
        public int onPlatformTimer;

        public bool running;

        public Vector2 startPosition = Vector2.Zero;

        public Vector2 endPosition = Vector2.Zero;

        /// <summary>
        /// Per-axis cap on Velocity, in pixels per update.
        /// </summary>
        public int MAX_SPEED = 2;

        /// <summary>
        /// -1 heads for endPosition and 1 heads for startPosition; it flips on arrival, and Update
        /// resets it when the player stands on an idle end.
        /// </summary>
        public int direction = -1;

        public MovingPlatformWait(Vector2 position, int wide, Vector2 endPosition , int direction)
        {
            this.Name = "MovingPlatformWait";
            this.Position = position;
            // Width is wide tiles of 64 pixels; wide must be at least 1, since the particle spawns
            // call RandomNumber.Next(16, Size.X - 16), which throws when the upper bound is below
            // 16.
            this.Size = new Vector2(wide * 64, 32);
            this.Zdepth = 40f;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/movingPlatform");
            this.startPosition = position;
            this.endPosition = endPosition;
            this.direction = -1;
        }

        public override void onCollision(string xy)
        {
            if(running)
            {
                // Landing applies only when the player is not rising faster than 10, not on the
                // jetpack and not in a drop-through window. A drop-through sets miss3Timer to 10
                // and cantJumpTimer to 3, which fails this test until other code counts them back
                // below 1, so the player falls through.
                if ((Game1.player.velocity.Y > -10f) && (!Game1.player.usingJetpack) && (Game1.player.miss3Timer < 1) && (Game1.player.cantJumpTimer < 1))
                {
                    // The foot strip is 48 by 14, starting 8 pixels in and 50 down from the player
                    // position, and is tested against the platform's top 7 pixels.
                    Rectangle r = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 50, 48, 14);
                    Rectangle rec = new Rectangle((int)this.Position.X, (int)this.Position.Y, (int)this.Size.X, 7);

                    if (r.Intersects(rec))
                    {
                        Game1.player.onGround = true;
                        Game1.player.doubleJump = false;
                        Game1.player.velocity.Y = 4f;
                        Game1.player.GRAVITY = 1f;
                        // Moves the player by the platform's current Velocity, then pins the
                        // player position 64 pixels above the platform top, so the rider follows
                        // the platform on both axes.
                        Game1.player.position += this.Velocity;
                        Game1.player.position.Y = this.Position.Y - 64f;
                        if (Input.PressedJump() && Input.PressingDown()) // down-through logic
                        {
                            Game1.player.miss3Timer = 10;
                            Game1.player.cantJumpTimer = 3;
                        }
                        // Keeps the timer at 20 or more while riding, which stops the idle branch
                        // from starting a return trip on arrival.
                        if(this.onPlatformTimer < 20)
                        {
                            this.onPlatformTimer = 20;
                        }
                        
                        return;
                    }                 
                }
            }
            else
            {
                 if ((Game1.player.velocity.Y > -10f) && (!Game1.player.usingJetpack) && (Game1.player.miss3Timer < 1) && (Game1.player.cantJumpTimer < 1))
                 {
                     // The idle foot strip sits 54 pixels down, 4 lower than while running.
                     Rectangle r = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 54, 48, 14);
                     Rectangle rec = new Rectangle((int)this.startPosition.X, (int)this.startPosition.Y, (int)this.Size.X, 7);

                     if (r.Intersects(rec))
                     {
                         // Snapping Position to the touched end matters because, once running
                         // starts, Update eases from Position toward the other end.
                         this.Position = this.startPosition;
                         Game1.player.onGround = true;
                         Game1.player.doubleJump = false;
                         Game1.player.velocity.Y = 4f;
                         Game1.player.GRAVITY = 1f;
                         Game1.player.position.Y = this.startPosition.Y - 64f;
                         if (Input.PressedJump() && Input.PressingDown()) // down-through logic
                         {
                             Game1.player.miss3Timer = 10;
                             Game1.player.cantJumpTimer = 3;
                         }
                         // Only a landing after the timer has drained starts the trip: a player
                         // who steps off on arrival and back on 10 updates later finds
                         // onPlatformTimer at 10 and just stands there, refilling it to 20.
                         if(onPlatformTimer < 1)
                         {
                             this.running = true;
                         }
                         this.onPlatformTimer = 20;
                     }

                     // The end is tested only when the start did not begin a trip, so a contact
                     // with both at once favours the start.
                     if (!this.running)
                     {

                         r = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 54, 48, 14);
                         rec = new Rectangle((int)this.endPosition.X, (int)this.endPosition.Y, (int)this.Size.X, 7);

                         if (r.Intersects(rec))
                         {
                             this.Position = this.endPosition;
                             Game1.player.onGround = true;
                             Game1.player.doubleJump = false;
                             Game1.player.velocity.Y = 4f;
                             Game1.player.GRAVITY = 1f;
                             Game1.player.position.Y = this.endPosition.Y - 64f;
                             if (Input.PressedJump() && Input.PressingDown()) // down-through logic
                             {
                                 Game1.player.miss3Timer = 10;
                                 Game1.player.cantJumpTimer = 3;
                             }
                             if (onPlatformTimer < 1)
                             {
                                 this.running = true;
                             }
                             this.onPlatformTimer = 20;
                         }

                     }
                 }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (this.onPlatformTimer > 0)
            {
                this.onPlatformTimer--;
            }

            // Repeats the idle endpoint test so that Update can also start the trip and set
            // direction, which onCollision does not do: standing at the start sends the platform
            // toward the end (-1), and standing at the end sends it back (1).
            if (!running)
            {
                if ((Game1.player.velocity.Y > -10f) && (!Game1.player.usingJetpack) && (Game1.player.miss3Timer < 1) && (Game1.player.cantJumpTimer < 1))
                {
                    Rectangle r = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 54, 48, 14);
                    Rectangle rec = new Rectangle((int)this.startPosition.X, (int)this.startPosition.Y, (int)this.Size.X, 7);

                    if (r.Intersects(rec))
                    {
                        this.Position = this.startPosition;
                        this.direction = -1;
                        if (onPlatformTimer < 1)
                        {
                            this.running = true;
                        }
                    }

                    if (!this.running)
                    {
                        r = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 54, 48, 14);
                        rec = new Rectangle((int)this.endPosition.X, (int)this.endPosition.Y, (int)this.Size.X, 7);

                        if (r.Intersects(rec))
                        {
                            this.Position = this.endPosition;
                            this.direction = 1;
                            if (onPlatformTimer < 1)
                            {
                                this.running = true;
                            }
                        }
                    }
                }

                // Idle particles fall from under both endpoints at a random x kept 16 pixels in
                // from each edge, with depth from Zdepth - 10 to Zdepth - 2 plus 0.452 (30 to 38
                // at the default 40).
                Game1.particles.Add(new Particle(this.startPosition + new Vector2(Game1.RandomNumber.Next(16, (int)this.Size.X - 16), 38), new Vector2(0, 2), 1, 1, Game1.RandomNumber.Next(100, 255), new Color(50, 200, 200), 1, "square", (float)Game1.RandomNumber.Next((int)this.Zdepth - 10, (int)this.Zdepth - 1) + 0.452f, 2));
                Game1.particles.Add(new Particle(this.endPosition + new Vector2(Game1.RandomNumber.Next(16, (int)this.Size.X - 16), 38), new Vector2(0, 2), 1, 1, Game1.RandomNumber.Next(100, 255), new Color(50, 200, 200), 1, "square", (float)Game1.RandomNumber.Next((int)this.Zdepth - 10, (int)this.Zdepth - 1) + 0.452f, 2));
                    
            }
            else
            {
                // While running, each particle also takes on the platform Velocity, so the stream
                // follows the moving platform.
                Game1.particles.Add(new Particle(this.Position + new Vector2(Game1.RandomNumber.Next(16, (int)this.Size.X - 16), 38), new Vector2(0, 2) + Velocity, 1, 1, Game1.RandomNumber.Next(100, 255), new Color(50, 200, 200), 1, "square", (float)Game1.RandomNumber.Next((int)this.Zdepth - 10, (int)this.Zdepth - 1) + 0.452f, 2));
                            
                Vector2 goToPosition;

                if (direction == -1)
                {
                    goToPosition = this.endPosition;
                }
                else
                {
                    goToPosition = this.startPosition;
                }

                // Velocity is 70% of the remaining distance on each axis, clamped to plus or minus
                // MAX_SPEED: 100 pixels away gives 70, cut to 2, so long trips move at a steady 2
                // pixels per update and slow down only in the last 3 pixels or so.
                this.Velocity = new Vector2((goToPosition.X - Position.X) * 0.7f , (goToPosition.Y - Position.Y) * 0.7f);

                if (Velocity.X > MAX_SPEED)
                {
                    this.Velocity.X = MAX_SPEED;
                }
                if (Velocity.X < -MAX_SPEED)
                {
                    this.Velocity.X = -MAX_SPEED;
                }
                if (Velocity.Y > MAX_SPEED)
                {
                    this.Velocity.Y = MAX_SPEED;
                }
                if (Velocity.Y < -MAX_SPEED)
                {
                    this.Velocity.Y = -MAX_SPEED;
                }

                this.Position += this.Velocity;

                // Arrival needs both axes within 0.01 pixel; the easing leaves 30% of the gap
                // after each update, so a 1-pixel gap goes 0.3, 0.09, 0.027, 0.0081 and passes
                // after four updates.
                if ((Position.X > goToPosition.X - 0.01f && Position.X < goToPosition.X + 0.01f)
                    && (Position.Y > goToPosition.Y - 0.01f && Position.Y < goToPosition.Y + 0.01f))
                {
                    // Snaps exactly onto the target, reverses direction and goes idle;
                    // onPlatformTimer still holds the rider's 20, so the platform waits.
                    this.Position = goToPosition;
                    direction *= -1;
                    this.running = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // When idle the platform is drawn twice, once at each endpoint, to match the two
            // collision spots; when running it is drawn once, at Position.
            if (!running)
            {
                // Tile i uses the left cap (x 0), the right cap (x 32) or the middle piece (x 16)
                // of a 16 by 20 sheet region drawn at 4x, giving 64 by 80 pixel tiles; with wide 1
                // only the left cap is drawn, since i == 0 is checked first.
                for (int i = 0; i < this.Size.X / 64f; i++)
                {
                    if (i == 0)
                    {
                        spriteBatch.Draw(this.Sprite, this.startPosition, new Rectangle?(new Rectangle(0, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                    else if (i == this.Size.X / 64f - 1f)
                    {
                        spriteBatch.Draw(this.Sprite, this.startPosition + new Vector2(this.Size.X - 64f, 0f), new Rectangle?(new Rectangle(32, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                    else
                    {
                        spriteBatch.Draw(this.Sprite, this.startPosition + new Vector2(i * 64, 0f), new Rectangle?(new Rectangle(16, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }

                    if (i == 0)
                    {
                        spriteBatch.Draw(this.Sprite, this.endPosition, new Rectangle?(new Rectangle(0, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                    else if (i == this.Size.X / 64f - 1f)
                    {
                        spriteBatch.Draw(this.Sprite, this.endPosition + new Vector2(this.Size.X - 64f, 0f), new Rectangle?(new Rectangle(32, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                    else
                    {
                        spriteBatch.Draw(this.Sprite, this.endPosition + new Vector2(i * 64, 0f), new Rectangle?(new Rectangle(16, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }

                }
            }
            else
            {
                for (int i = 0; i < this.Size.X / 64f; i++)
                {
                    if (i == 0)
                    {
                        spriteBatch.Draw(this.Sprite, this.Position, new Rectangle?(new Rectangle(0, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                    else if (i == this.Size.X / 64f - 1f)
                    {
                        spriteBatch.Draw(this.Sprite, this.Position + new Vector2(this.Size.X - 64f, 0f), new Rectangle?(new Rectangle(32, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                    else
                    {
                        spriteBatch.Draw(this.Sprite, this.Position + new Vector2(i * 64, 0f), new Rectangle?(new Rectangle(16, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the same tiled strip once at the given position, whether or not the platform is
        /// running.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            for (int i = 0; i < this.Size.X / 64f; i++)
            {
                if (i == 0)
                {
                    spriteBatch.Draw(this.Sprite, position, new Rectangle?(new Rectangle(0, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                }
                else if (i == this.Size.X / 64f - 1f)
                {
                    spriteBatch.Draw(this.Sprite, position + new Vector2(this.Size.X - 64f, 0f), new Rectangle?(new Rectangle(32, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                }
                else
                {
                    spriteBatch.Draw(this.Sprite, position + new Vector2(i * 64, 0f), new Rectangle?(new Rectangle(16, 0, 16, 20)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, this.Zdepth);
                }
            }
        }
    }
}
