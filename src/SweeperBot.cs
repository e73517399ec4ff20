/*
 * Runs a ground robot that patrols within Radius of its start point, stops to fire bolts at a
 * player ahead of it, and can be flipped onto its back by a player coming down on it from the air.
 * currentAnimation is a small state machine stepped in Update: walk, shoot, flipOver, upsideDown,
 * flipBack, then shoot again. Its integer value also selects the sprite-sheet row in Draw. While
 * walking, the bot deflects every projectile except Bullet_P_Rail; in any other state, hits hurt
 * it. Each Update then applies gravity, resolves tile collisions vertically and, only while
 * walking, horizontally, and turns the bot round at walls and patrol limits.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class SweeperBot : Enemy
    {
        /// <summary>
        /// Recomputed on every Update by the vertical tile pass. It is set to false first and
        /// becomes true when a solid tile or platform top stops the fall.
        /// </summary>
        public bool onGround;
        //walk     0-1
        //shoot    0-v-22
        //flip     0-8
        //upsidedow0-v-8
        //back     0-5
        public Animations currentAnimation = Animations.walk;
        /// <summary>
        /// -1 hides the muzzle flash. Firing sets it to 0, and Update steps it through frames 0-4
        /// before hiding it again.
        /// </summary>
        public int gunFlashFrame = -1;
        private Texture2D gunFlash;
        public float gunFlashAnimTimer = 0;//62ms
        public Vector2 gunFlashPosition = Vector2.Zero;
        public SpriteEffects gunFlashSE = SpriteEffects.None;
        /// <summary>
        /// Counts Update calls, not milliseconds. The bot may only start shooting once this is
        /// below 1. It starts at a random value from 60 to 199.
        /// </summary>
        public int shootCoolDown = Game1.RandomNumber.Next(60, 200);
        /// <summary>
        /// Extra volleys left in the current shoot animation; the Frame 12 branch of Update spends
        /// them.
        /// </summary>
        private int shots = 2;
        public SweeperBot(Vector2 pos)
        {
            Name = "SweeperBot";
            Position = pos;
            StartPosition = pos;
            Velocity = new Vector2(2f, 0f);
            Size = new Vector2(64f, 64f);
            // Random hundredths added to Constants.ENEMY give each bot its own layer depth.
            Zdepth = Constants.ENEMY + ((Game1.RandomNumber.Next(1, 100) / 100f));
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SweeperBot/sweeper-32x32");
            gunFlash = Game1.content.Load<Texture2D>("Sprites/Enemies/SweeperBot/gunFire-69x20-5");
            Health = 10;
            // Starts at -1 while Velocity.X is +2; Update re-derives direction from the sign of
            // Velocity.X on every call.
            direction = -1;
            // Offset of the white damage rows: six 32-pixel rows below the normal ones, one row
            // per Animations value.
            DamageHeight = 6 * 32;

        }
        public override void onCollision()
        {
            // An airborne player touching a walking bot (state 0) is placed 92 pixels above it and
            // bounced up at speed 16, and the bot starts flipping over. In the shoot state this
            // branch is skipped, so the contact falls through to the damage check below.
            if (Game1.player.onGround == false && (int)currentAnimation == 0)
            {//do the turtle hit
                Game1.player.position.Y = this.Position.Y - 28 - 64;
                Game1.player.GRAVITY = 8.5f;
                Game1.player.velocity.Y = -16;
                Game1.player.faceCameraTimer = 250;
                Game1.player.GRAVITY = 0f;
                currentAnimation = Animations.flipOver;
                Game1.playSoundCue("bot_sweeperFlip", Position);
                Frame = 0;
            }
            else if(Game1.player.position.Y + 64 > Position.Y)
            {
                if ((int)currentAnimation != (int)Animations.flipBack && (int)currentAnimation != (int)Animations.flipOver && (int)currentAnimation != (int)Animations.upsideDown)
                {
                    // The knockback pushes the player away from the bot, as in the other enemies:
                    // 2 damage, with X speed 10 away from the bot and 12 upward.
                    if (Position.X > Game1.player.position.X + 32)
                    {
                        Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
                    }
                    else
                    {
                        Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                    }
                }
            }
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                // A walking bot is armoured and only Bullet_P_Rail gets through. In every other
                // state, any projectile takes its Power off Health and is removed.
                if ((int)currentAnimation != (int)Animations.walk || projectile is Bullet_P_Rail)
                {
                    Game1.playSoundCue("hero_takeDamage", Position);
                    // While DamageTimer is above 0, Draw uses the white damage rows.
                    DamageTimer = 60;
                    Health -= projectile.Power;
                    projectile.KillProjectile(0, 0);
                }
                else
                {
                    if (!(projectile is Bullet_P_Rail))
                    {
                        Game1.playSoundCue("bulletDeflect", Position);
                        projectile.MakeParticles(Position, 0);
                        // A deflected projectile is sent straight up at speed 20 and moved two
                        // steps (40 pixels) upward at once.
                        projectile.Velocity = new Vector2(0, -20);
                        projectile.Position += projectile.Velocity * 2;
                    }
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            if (shootCoolDown > 0)
            {
                // Ticks down once per Update, regardless of the animation state.
                shootCoolDown--;
            }
            // One Timer serves every animation state; each state resets it when it advances a
            // frame.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if ((int)currentAnimation == (int)Animations.walk)
            {//walk
                // The scan box around the bot covers player Y from 46 above to 22 below the bot's
                // Y, and player X within 500 on either side.
                if (Game1.player.position.Y > Position.Y - 23 * 2 && Game1.player.position.Y < Position.Y + 11 * 2)
                {//within scanning height of player
                    if (Game1.player.position.X > Position.X - 250 * 2 && Game1.player.position.X < Position.X + 250 * 2)
                    {//within scanning width of player
                        if (shootCoolDown < 1)
                        {//if we are able to shoot
                            // The bot opens fire only if the player is on the side it is walking
                            // toward.
                            if (Game1.player.position.X > Position.X && Velocity.X > 0 ||  
                                Game1.player.position.X < Position.X && Velocity.X < 0)
                            {
                                //change to shoot animation
                                currentAnimation = Animations.shoot;
                                Game1.playSoundCue("bot_sweeperOpenHelmet", Position);
                                Frame = 0;
                            }
                        }
                    }
                }
                // The walk cycle has two frames, each shown for more than 125 ms.
                if (Timer > 125f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 0;
                    }
                }
            }
            else if (currentAnimation == Animations.shoot)
            {//shoot
                // Shoot frames advance every 71 ms through 0-22, after which the bot walks again.
                if (Timer > 71f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 22)
                    {
                        Frame = 0;
                        currentAnimation = Animations.walk;
                    }
                    else if(Frame == 2)
                    {
                        // Refills the volley count near the start of each shoot animation, before
                        // the firing frames.
                        shots = 2;
                    }
                    else if (Frame == 11)
                    {//fire gun
                        // Frame 11 fires a bolt at 15 pixels per update in the facing direction.
                        // It spawns 48 pixels ahead and 24 up, with a layer depth above the bot's.
                        // Each shot also restarts the cooldown at 160-299 updates.
                        Game1.playSoundCue("bot_sweeperFire", Position);
                        Game1.playSoundCue("bot_wall_fire", Position);
                        gunFlashFrame = 0;
                        
                        Vector2 bulletVelocity = new Vector2(15f, 0) * direction;
                        Bullet_E_SweeperBotBolt probe = new Bullet_E_SweeperBotBolt(Position + new Vector2(48 * direction, -24), bulletVelocity);
                        probe.Zdepth = this.Zdepth + ((Game1.RandomNumber.Next(10, 100) / 100f));
                        Game1.allProjectiles.Add(probe);
                        shootCoolDown = Game1.RandomNumber.Next(160, 300);
                    }
                    else if (Frame == 12)
                    {
                        // Loops back to frame 10 while volleys remain, and Timer 55 makes the next
                        // frame arrive after about 16 ms instead of 71. Trace: fire at 11; at 12,
                        // shots goes from 2 to 1 and play returns to 10; fire; at 12, shots goes
                        // from 1 to 0 and play returns to 10; fire; at 12, shots is 0, so play
                        // continues to 13. That makes three bolts per shoot animation.
                        if (shots > 0)
                        {
                            Frame = 10;
                            Timer = 55f;
                            shots--;
                        }
                    }
                    else if (Frame == 1)
                    {
                        shots = 2;
                    }
                }
            }
            else if (currentAnimation == Animations.flipOver)
            {//flip over
                // Flipping over plays 9 frames at 71 ms each, then the bot lies upside down.
                if (Timer > 71f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 8)
                    {
                        Frame = 0;
                        currentAnimation = Animations.upsideDown;
                    }
                }
            }
            else if (currentAnimation == Animations.upsideDown)
            {//upsidedown
                // The bot lies on its back for 9 frames of 125 ms, over a second, and then flips
                // back.
                if (Timer > 125f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 8)
                    {
                        Frame = 0;
                        currentAnimation = Animations.flipBack;
                    }
                }
            }
            else if (currentAnimation == Animations.flipBack)
            {//flip back
                if (Timer > 76f)
                {
                    Timer = 0f;
                    Frame++;
                    if (Frame > 5)
                    {
                        // After flipping back, the bot turns toward the player and goes straight
                        // into a shoot animation without checking the cooldown. direction follows
                        // from the new Velocity.X later in this same Update.
                        if (Game1.player.position.X > Position.X)
                        {
                            Velocity.X = 2f;
                        }
                        else
                        {
                            Velocity.X = -2f;
                        }
                        Frame = 0;
                        Game1.playSoundCue("blank018", Position);
                        currentAnimation = Animations.shoot;
                    }
                }
            }

            if (gunFlashFrame > -1)
            {
                // The flash plays frames 0-4 at 62 ms each, then hides.
                gunFlashAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (gunFlashAnimTimer > 62f)
                {
                    gunFlashAnimTimer = 0;
                    gunFlashFrame++;
                    if (gunFlashFrame > 4)
                    {
                        gunFlashFrame = -1;
                    }
                }
            }

            //gravity
            if (Velocity.Y < 5)
            {
                // Gravity adds 0.4 per update while the fall speed is below 5, so the fall speed
                // peaks just under 5.4.
                Velocity.Y += .4f;
            }
            Position.Y += Velocity.Y;

            //find and react to world collision
            int gridRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            // Grid_Collision is indexed [row, column], so dimension 0 counts rows and dimension 1
            // counts columns.
            int gridColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);


            // Only nearby tiles are checked: columns from 3 left to 2 right of the bot's tile and
            // rows from 2 above to 2 below, because the end bounds are exclusive. The range is
            // clamped to the grid. For example, at tile (10, 5) the scan covers columns 7-12 and
            // rows 3-7.
            int GridXStart = (int)((Position.X) / Game1.TileSize) - 3;
            int GridXEnd = (int)((Position.X) / Game1.TileSize) + 3;
            int GridYStart = (int)((Position.Y) / Game1.TileSize) - 2;
            int GridYEnd = (int)((Position.Y) / Game1.TileSize) + 3;

            //CHECK COLLISION WITH WORLD
            if (GridXStart < 0) { GridXStart = 0; }
            if (GridXEnd > gridColumns) { GridXEnd = gridColumns; }
            if (GridYStart < 0) { GridYStart = 0; }
            if (GridYEnd > gridRows) { GridYEnd = gridRows; }
            // The box is Size centred on Position: 64x64, reaching 32 pixels from Position on each
            // side.
            Rectangle CollisionRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
            onGround = false;
            for (int y = GridYStart; y < GridYEnd; y++)
            {
                for (int x = GridXStart; x < GridXEnd; x++)
                {
                    // Tile values 1, 5 and 6 are solid on all sides.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {//standard block
                        Rectangle TileCollisionRectangle = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (CollisionRectangle.Intersects(TileCollisionRectangle))
                        {
                            // If the bot's top edge is below the tile's top, the bot hit the tile
                            // from beneath and is pushed under it. Otherwise it lands on top, with
                            // its bottom edge on the tile's top.
                            if (Position.Y - (Size.Y / 2) > (y * Game1.TileSize))
                            {
                                Velocity.Y = 0;
                                Position.Y = (y * Game1.TileSize) + Game1.TileSize + Size.Y / 2;
                            }
                            else
                            {//on ground
                                onGround = true; Position.Y = (y * Game1.TileSize) - Size.Y / 2; Velocity.Y = 0;
                            }

                        }
                    }
                    // A platform only blocks from its top row, so a stack of platform tiles acts
                    // as one surface; this reads row y - 1 where there is one.
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 2 && (y == 0 || Game1.CurrentLevel.Grid_Collision[y - 1, x] != 2))
                    {//platform block
                        Rectangle TileCollisionRectangle = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (CollisionRectangle.Intersects(TileCollisionRectangle))
                        {
                            // A platform only catches a bot whose top edge is at or above the
                            // platform's top, so the bot can rise through it from below.
                            if (Position.Y - (Size.Y / 2) <= (y * Game1.TileSize))
                            {//falling hit ground
                                onGround = true; Position.Y = (y * Game1.TileSize) - Size.Y / 2; Velocity.Y = 0;
                            }
                        }
                    }
                }
            }

            //movement
            if ((int)currentAnimation == (int)Animations.walk)
            {//walking
                // Only walking moves the bot sideways; in other states it moves only under
                // gravity.
                Position.X += Velocity.X;
            }
            // Rebuilt after the move and after the vertical snap. A bot standing on a tile has its
            // bottom edge exactly on the tile's top, and Rectangle.Intersects needs real overlap,
            // so the floor is not treated as a wall here.
            CollisionRectangle = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

            for (int y = GridYStart; y < GridYEnd; y++)
            {
                for (int x = GridXStart; x < GridXEnd; x++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6)
                    {//standard block
                        Rectangle TileCollisionRectangle = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (CollisionRectangle.Intersects(TileCollisionRectangle))
                        {
                            TileCollisionRectangle = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                            // A bot centred to the right of the tile's left edge is pushed out
                            // past the tile's right side; otherwise it is pushed to the tile's
                            // left. Either way it reverses.
                            if (Position.X > (x * Game1.TileSize))
                            {//hit right side
                                Position.X = (x * Game1.TileSize) + Game1.TileSize + Size.X / 2;
                                this.Velocity.X *= -1;
                            }
                            else
                            {//hit left side
                                Position.X = (x * Game1.TileSize) - Size.X / 2;
                                Velocity.X *= -1;
                            }
                        }
                    }
                }
            }
            // A zero Velocity.X keeps the previous facing.
            if (Velocity.X > 0)
            {
                direction = 1;
                Se = SpriteEffects.None;
            }
            else if (Velocity.X < 0)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }

            //moving patroling code
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {//check if past radius
                if (Position.X > StartPosition.X + Radius)
                {//out on the X axis
                    Position.X = StartPosition.X + Radius;
                }
                if (Position.X < StartPosition.X - Radius)
                {//out on the X axis
                    Position.X = StartPosition.X - Radius;
                }
                Velocity *= -1;
                direction *= -1;
            }
            base.Update(gameTime);
        }
        public override void Die()
        {
            // Drops 5 collectibles, marks the bot dead, and adds an explosion and a sound. It then
            // scatters 11 giblets of different sizes with X speed from -10 to 9.9 and upward speed
            // from 3.1 to 4.
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);
            //gibles
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 40, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 50));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 51));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 52));
            // This giblet uses whole-number speeds, so its Y speed is always -4.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-4, -3)), 16, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 52));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 12, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 53));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 48, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 54));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 28, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 55));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 12, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 56));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 20, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 57));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 24, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 58));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2((SYSAZA.Game1.RandomNumber.Next(-100, 100) / 10f), ((float)Game1.RandomNumber.Next(-40, -30) / 10f)), 32, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + SYSAZA.Game1.RandomNumber.Next(1000) / 1000f, 59));
        }

        

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws the current frame of the current row 32 pixels above the given position,
            // facing by the Se field.
            spriteBatch.Draw(Sprite, pos - new Vector2(0f, 32), new Rectangle(Frame * 32, (int)currentAnimation * 32, 32, 32),
            Color.White, 0f, new Vector2(16f, 16f), 4f, Se, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // This overload takes its facing from direction, not from Se.
            SpriteEffects se = SpriteEffects.None;
            if (direction != 1)
            {
                se = SpriteEffects.FlipHorizontally;
            }

            if (DamageTimer > 0)
            {//when damage is taken, switch to the white sprites
                // The 32x32 source is drawn at 4x (128x128) around its centre, 32 pixels above
                // Position. Its bottom edge therefore lines up with the bottom of the 64x64
                // collision box.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0f, 32),
                    new Rectangle(Frame * 32, DamageHeight + ((int)currentAnimation * 32), 32, 32),
                    Color.White, 0f, new Vector2(16f, 16f), 4f, se, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y) - new Vector2(0f, 32),
                new Rectangle(Frame * 32, (int)currentAnimation * 32, 32, 32),
                Color.White, 0f, new Vector2(16f, 16f), 4f, se, Zdepth);
            }
            if (gunFlashFrame > -1)
            {
                // Flash frames are 69x20 and sit side by side. Each is drawn at 4x, 112 pixels
                // ahead of the bot and 12 up, with a layer depth 2 above the bot's.
                spriteBatch.Draw(gunFlash, Position + new Vector2((112 * direction), -12), new Rectangle(gunFlashFrame * 69, 0, 69, 20),
                Color.White, 0f, new Vector2(34f, 10), 4f, se, Zdepth + 2);
            }
        }
        /// <summary>
        /// The order matters: each value's integer is its sprite-sheet row, and onCollision
        /// compares against 0 to mean walk.
        /// </summary>
        public enum Animations
        {
            walk,
            shoot,
            flipOver,
            upsideDown,
            flipBack,
            peek
        }
    }
}
