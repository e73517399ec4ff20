/*
 * Runs a scripted boss that looks like a fight but mostly plays animations: a pattern list picks
 * currentAnimation, and Update runs timers for smoke, laser, animation frames and camera shake
 * each tick. Animation code signals the end of a cycle through donePattern, and the next Update
 * then picks the next entry from patterns. The walk animation moves the boss right until it passes
 * the right camera bound; at that point it removes itself, advances the main objective and returns
 * control to the player. Die opens a pillar door and throws ten body-part giblets. Draw picks the
 * sprite-sheet row from currentAnimation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Fake_CommandoBoss : Enemy
    {
        public enum Animations { chat, shoulderShrug, walk };
        public Animations currentAnimation = Animations.shoulderShrug;
        public Animations desiredAnimation = Animations.shoulderShrug;

        public bool onGround = false;
        public float cameraShake = 0f;
        /// <summary>
        /// Every timer here counts milliseconds added from ElapsedGameTime.
        /// </summary>
        float waitTimer = Game1.RandomNumber.Next(250, 750);
        public float idleTimer = 2000f;

        /// <summary>
        /// Each entry is an Animations value as an int; the single 1 is shoulderShrug.
        /// </summary>
        int[] patterns = new int[1] { 1 };
        /// <summary>
        /// Starts at -1 so the first pattern step moves it to index 0.
        /// </summary>
        int onPattern = -1;
        bool donePattern = true;
        int firingTimer = 0;

        Texture2D smoke;
        Vector2 smokePosition = new Vector2();
        float smokeTimer = 0;
        int smokeFrame = 0;
        int rocketsFired = 0;

        public Texture2D laser;
        public float laserRotation = 0f;
        /// <summary>
        /// A negative value keeps the laser block idle until laserTimer is given a positive
        /// duration.
        /// </summary>
        public float laserTimer = -100f;
        int laserMinusDirection = 1;
        int laserLength = 0;
        bool laserPutBack = false;

        int miss3 = 0;
        int grenadePass = 0;
        int secondaryTimer = 0;

        public CommandoBotPlatform cb1;
        public CommandoBotPlatform cb2;
        
        public Fake_CommandoBoss(Vector2 pos)
        {
            this.Name = "Fake_CommandoBoss";
            this.Position = pos;
            this.StartPosition = pos;
            this.Velocity = Vector2.Zero;
            this.Size = new Vector2(96, 104);
            this.Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(100) / 100f;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/commando-64x48");

            this.Health = 1000;
            this.DamageHeight = 0;

            direction = 1;
            smoke = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/turrent-blast-23x19-4");
            
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/OctoBot/laser-27x11");
        }

        /// <summary>
        /// Touching the boss always damages the player by 2.
        /// </summary>
        public override void onCollision()
        {
            Game1.player.DamagePlayer(2, Vector2.Zero, 0);
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Hits after health reaches zero are ignored, so they neither play the sound nor
            // consume the projectile.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);

                this.DamageTimer = 100f;

                this.Health -= projectile.Power;

                //make particles
                projectile.MakeParticles(this.Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Counts down by one per Update, not per millisecond, and stops at zero.
            if (this.miss3 > 0)
                this.miss3 -= 1;

            //SHOOTING
            if (smokeFrame > -1)
            {
                smokeTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (smokeTimer > 80)
                {
                    smokeTimer = 0;
                    smokeFrame += 1;

                    if (smokeFrame > 3)
                        smokeFrame = -1;
                }
            }
            //=====LASER====
            if (this.laserTimer > 0)
            {
                // Grows 50 per Update from 0, so the beam reaches its full 250 after five ticks.
                if (laserLength < 250)
                    laserLength += 50;

                this.laserTimer -= gameTime.ElapsedGameTime.Milliseconds;
                // The beam only sweeps between 100 and 2900 ms remaining, turning 0.01 radian per
                // Update in the sign of laserMinusDirection.
                if (this.laserTimer < 2900 && this.laserTimer > 100)
                    this.laserRotation += 1 * 0.01f * laserMinusDirection;
                if (this.laserTimer < 200 && laserLength > 0)
                    laserLength -= 50;

                // A new laser bullet is spawned every Update while the timer runs, aimed along
                // laserRotation at speed 24.
                Game1.allProjectiles.Add(new Bullet_E_Laser(this.Position, this.AngleToVector(this.laserRotation) * 24) as Projectile);
            }

            #region Pattern Logic
            // With patterns holding only 1, each finished cycle selects shoulderShrug again.
            if (donePattern)
            {
                donePattern = false;

                onPattern += 1;
                if (onPattern > patterns.Length - 1)
                    onPattern = 0;
                
                // The int is cast straight to Animations, so a pattern entry outside 0..2 would
                // give an undefined animation state.
                this.currentAnimation = (Animations)patterns[onPattern];

                // Resets the per-pattern loop counter that the shrug animation uses to decide when
                // it is done.
                secondaryTimer = 0;
            }
            #endregion

            this.Timer += gameTime.ElapsedGameTime.Milliseconds;

            #region Current Animation logic
            if (currentAnimation == Animations.shoulderShrug)
            {
                if (Timer > 80 )
                {
                    Timer = 0f;
                    Frame += 1;
                    // Frames 0..3 at 80 ms each make a 320 ms loop; the second wrap sets
                    // secondaryTimer to 2, so a shrug pattern lasts two loops.
                    if (Frame > 3)
                    {
                        Frame = 0;
                        secondaryTimer += 1;
                        if (secondaryTimer > 1)
                            donePattern = true;
                    }
                }
            }

            if (currentAnimation == Animations.walk)
            {
                // The move is 8 pixels per Update, not scaled by elapsed time, so walk speed
                // depends on frame rate.
                this.Velocity.X = 8 * direction;
                this.Position.X += this.Velocity.X;

                if (Timer > 50)
                {
                    Timer = 0f;
                    Frame += 1;

                    // Two footstep sounds per eight-frame walk cycle.
                    if (Frame == 1 || Frame == 5)
                        Game1.playSoundCue("commando_walk_FAKE", Position);

                    if (Frame > 7)
                        Frame = 0;

                    // Velocity.X was just set to 8 * direction, so this ends the walk only when
                    // direction is 0.
                    if (this.Velocity.X == 0)
                    {
                        donePattern = true;
                        Frame = 0;
                    }
                }

                // The right edge is cameraBoundsWidth tiles plus cameraBoundsWidthStart times 64
                // pixels, and the boss must be 100 pixels past it before the scene ends.
                if (this.Position.X - 100 > Game1.CurrentLevel.cameraBoundsWidth * Game1.TileSize + Game1.CurrentLevel.cameraBoundsWidthStart * 64)
                {
                    this.Alive = false;
                    Game1.Globals.CurrentObjective = Globaler.MainGameObjective.barracks_talkToAdaTyler;
                    Game1.player.faceCameraTimer = 250;
                    Game1.player.RemoveControls = false;
                }
            }

            if (currentAnimation == Animations.chat)
            {
                if (this.Timer > 80)
                {
                    this.Timer = 0f;

                    this.Frame += 1;
                    // The chat loop has ten frames, 0..9, and never sets donePattern, so it runs
                    // until currentAnimation changes.
                    if (this.Frame > 9)
                        this.Frame = 0;
                }
            }
           #endregion
            // Drops 0.1 per Update and shakes only above 0.5; starting from 1.0, that gives about
            // five shaking ticks before it stops.
            if (cameraShake > 0)
            {
                if (cameraShake > 0.5f)
                    Game1.Camera.Shake(5, 0.95f);
                cameraShake -= 0.1f;
            }
            


            // Depth is reset every tick to a fixed value, overriding the random depth chosen in
            // the constructor.
            this.Zdepth = Constants.ENEMY + 4.749f;
            this.Se = SpriteEffects.None;
            if (this.direction == 1)
                this.Se = SpriteEffects.FlipHorizontally;

            // Runs after this boss's own logic, so the base class sees this tick's Se, Zdepth and
            // position.
            base.Update(gameTime);
        }

        public override void Die()
        {
            this.Alive = false;

            // Only the first PillarDoor found right of X 1280 has its direction reversed; the
            // break leaves any later matches alone.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i += 1)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor)
                {
                    if (Game1.CurrentLevel.LevelObjects[i].Position.X > 1280)
                    {
                        ((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).direction *= -1;
                        break;
                    }
                }
            }
            
            Game1.explosions.Add(new Explosion_NovaSmall(this.Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            
            // All ten giblets share the same random launch ranges (X -10..9.9, Y -4..-3.1) and
            // differ only in their size pair and a final argument of 110 through 119.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 48, 56, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 110));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 111));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 56, 40, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 112));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 113));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 32, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 114));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 64, 64, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 115));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 116));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 28, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 117));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 64, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 118));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0f), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10.0F, Game1.RandomNumber.Next(-40, -30) / 10.0F), 56, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 119));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Sheet row by animation: chat uses row 4, shoulderShrug row 5, walk row 7; each cell
            // is 64x48.
            int f = 4;
            if (currentAnimation == Animations.shoulderShrug)
                f = 5;
            if (currentAnimation == Animations.walk)
                f = 7;

            // Position is truncated to whole pixels before drawing, and the 4x scale makes the
            // 64x48 cell 256x192 on screen around origin (25,19).
            spriteBatch.Draw(this.Sprite, new Vector2((int)Position.X, (int)Position.Y) -
            new Vector2(28, 64), new Rectangle(Frame * 64, f * 48, 64, 48), Color.White, 0f, new Vector2(25, 19), 4f, Se, Zdepth);
        }
    }
}
