/*
 * Runs a boss enemy as a frame-driven state machine. Update advances whichever Animations state is
 * current, moves the boss with gravity, friction and tile collision, then calls the base Enemy
 * update, while Draw picks a sprite-sheet row from the same state. Once onPattern leaves -1, the
 * boss walks a fixed cycle of states from the patterns table; each state either sets donePattern
 * or switches straight to another state when its frames run out. Projectiles only hurt it while
 * dazed, and a daze starts droppingTimer, which spawns falling objects over the player. Die starts
 * an explosion sequence in explodingTimer that Update plays out before NewDie removes the boss,
 * swaps the music and scatters loot and debris.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Boss_Enforcer : Enemy
    {
        float waitTimer = Game1.RandomNumber.Next(250,750);

        public bool onGround;
        /// <summary>
        /// Milliseconds each shoot frame lasts. It starts at 100 and the health tiers checked at
        /// the end of handPump and charge lower it to 80, 70 or 60; nothing here raises it again.
        /// </summary>
        int shootSpeed = 100;
        /// <summary>
        /// Horizontal speed held while charging toward the player, raised from 8 to 11 or 14 by the
        /// same health tiers.
        /// </summary>
        int chargeSpeed = 8;

        /// <summary>
        /// Extra volleys left in the current shoot state. At frame 19 a non-zero value rewinds to
        /// frame 3 and is decremented, so a value of 2 gives three volleys of two bolts each.
        /// </summary>
        int timesToRepeat;
        /// <summary>
        /// Milliseconds gathered toward the next frame step. Every state compares it with its own
        /// threshold and zeroes it when a step is taken.
        /// </summary>
        float animTimer;
        /// <summary>
        /// Milliseconds toward the next muzzle-smoke frame, stepped every 71 ms independently of
        /// animTimer.
        /// </summary>
        public float smokeAnimTimer;
        public SpriteEffects smokeSE;
        public Texture2D bodyLight;
        public Texture2D blastLight;
        public Texture2D smoke;
        /// <summary>
        /// A state sets this when it finishes; the next Update clears it and moves to the next
        /// entry of patterns.
        /// </summary>
        public bool donePattern;
        /// <summary>
        /// Shake strength that decays by 0.1 per update. The camera is only shaken while it is
        /// above 0.5, so a value of 5 shakes for about 45 updates.
        /// </summary>
        public float cameraShake;
        /// <summary>
        /// Zero while the boss is alive. Die sets it to 1, after which Update counts it up each
        /// update, schedules explosions and calls NewDie once it passes 150.
        /// </summary>
        int explodingTimer;
        /// <summary>
        /// Counter shared by jump and daze: jump counts completed hops in it, and daze counts
        /// passes through its last frames. It is reset to 0 whenever a new pattern starts.
        /// </summary>
        int secondTimer;
        /// <summary>
        /// Resting point captured in Die, so the death jitter stays around a fixed spot instead of
        /// drifting.
        /// </summary>
        Vector2 shakePos = Vector2.Zero;

        public Animations currentAnimation = Animations.handPump;

        /// <summary>
        /// Each state's numeric value is also its row on the sprite sheet in Draw and the code
        /// stored in patterns, so reordering the members changes both the art shown and the attack
        /// cycle.
        /// </summary>
        public enum Animations
        {
            shoot,
            jump,
            charge,
            handPump,
            daze,
            twinkleToes,
            charge2
        }

        /// <summary>
        /// -1 means no muzzle smoke is showing. A shot sets it to 0, and it runs through frames 0
        /// to 7 before returning to -1.
        /// </summary>
        public int smokeFrame = -1;
        public Vector2 smokePosition = Vector2.Zero;

        /// <summary>
        /// The attack cycle as Animations values: 0 shoot, 1 jump, 3 handPump and 5 twinkleToes.
        /// The sixteen entries are read in order and wrap back to the start.
        /// </summary>
        int[] patterns = { 3,5,1,5,1,5,3,5,1,5,3,0,1,5,5,3 };
        /// <summary>
        /// -1 keeps the boss in its idle hand-pump loop, where projectiles have no effect. Nothing
        /// in this class moves it off -1; once it is 0 or more, each finished state moves it one
        /// entry along patterns.
        /// </summary>
        public int onPattern = -1;

        /// <summary>
        /// Countdown for falling objects after a daze, where -20 means idle. Setting it to 100
        /// makes Update drop one object every 30 ticks while it is positive, three in all (at 90,
        /// 60 and 30), and keep the camera shaking until it is back at -20.
        /// </summary>
        public int droppingTimer = -20;
        /// <summary>
        /// Starts idle at the given point, facing left, with 500 health. Size only drives the
        /// collision boxes and particle spots; Draw uses its own 81 by 46 cell.
        /// </summary>
        public Boss_Enforcer(Vector2 pos)
            : base()
        {
            Name = "Boss_Enforcer";
            Position = pos;
            StartPosition = pos;

            Velocity = Vector2.Zero;

            Size = new Vector2(156, 104);

            // Adds a random 0 to 0.99 to the enemy layer depth, so overlapping enemies rarely
            // share an exact depth.
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(100) / 100f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/master-shoot");
            smoke = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/blast-76x85-8");
            Health = 500;
            direction = -1;

            bodyLight = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/bodyLight-17x23-8");
            blastLight = Game1.content.Load<Texture2D>("Sprites/Bosses/Enforcer/light-33x91-3");

            // Vertical pixel offset of the rows Draw reads while DamageTimer is running: 276 is
            // six 46-pixel rows, and the state row is added on top of it.
            DamageHeight = 276;
        }

        /// <summary>
        /// Touching the boss body costs the player 4 in every state.
        /// </summary>
        public override void onCollision()
        {
            Game1.player.DamagePlayer(4, Vector2.Zero,0);
        }

        /// <summary>
        /// Damage only lands while the fight has started and the boss is dazed. In any other state
        /// the projectile is turned straight up instead of being consumed, and while onPattern is
        /// -1 or health is gone nothing happens.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (Health > 0)
            {
                if (onPattern != -1)
                {
                    if (currentAnimation == Animations.daze)
                    {
                        // Starts the hurt flash that Draw shows by reading the damage rows of the
                        // sheet.
                        DamageTimer = 60;
                        Health -= projectile.Power;
                        projectile.MakeParticles(projectile.Position, 0);
                        projectile.KillProjectile(0, 0);
                    }
                    else
                    {
                        Game1.playSoundCue("bulletDeflect", Position);

                        // Steps the projectile once along its old path so the sparks appear at the
                        // point of impact, then sends it up at 20 per update and moves it two of
                        // those steps (40 pixels) so it is clear of the boss.
                        projectile.Position += projectile.Velocity;
                        projectile.MakeParticles(projectile.Position, 0);
                        projectile.Velocity = new Vector2(0, -20);
                        projectile.Position += projectile.Velocity * 2;
                    }
                }
            }
        }
        /// <summary>
        /// Ground state from the previous update. Only the idle loop uses it, to play the landing
        /// sound on the first grounded update.
        /// </summary>
        bool prevOnGround;
        public override void Update(GameTime gameTime)
        {
            // Death sequence: while explodingTimer is running, none of the attack or physics code
            // below runs and base.Update is not reached.
            if (explodingTimer > 0)
            {
                explodingTimer++;
                // Jitters around shakePos by -4 to 3 pixels sideways and -4 to -1 vertically (Next
                // excludes its upper bound), so the boss never sinks below where it died.
                Position = shakePos + new Vector2(Game1.RandomNumber.Next(-4, 4), Game1.RandomNumber.Next(-4, 0));


                // Next(10) above 6 means 7, 8 or 9, so about three updates in ten emit a rising
                // particle from a random spot in the upper half of the body.
                if (Game1.RandomNumber.Next(10) > 6)
                {
                    int color1 = Game1.RandomNumber.Next(100, 255);

                    Vector2 pos1 = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, 0));
                    Game1.particles.Add(new Particle(pos1, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + (Game1.RandomNumber.Next(-200, 200) / 100f), 8));
                }

                // Five blasts at fixed ticks of explodingTimer. Each one lands at a random point
                // inside the body box and comes with sounds, a camera shake and a 70 ms hurt
                // flash.
                if(explodingTimer == 30 || explodingTimer == 60 || explodingTimer == 90 || explodingTimer == 110 || explodingTimer == 130)
                {
                    if (explodingTimer == 30)
                    {
                        // The first blast marks every projectile in the game list as not alive.
                        for (int x = 0; x < Game1.allProjectiles.Count; x++)
                        {
                            Game1.allProjectiles[x].Alive = false;
                        }
                    }
                    Game1.explosions.Add(new Explosion_Boss(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)),Game1.RandomNumber.Next(2)));
                    
                    Game1.playSoundCue("explosion_grenadeNova", Position);
                    Game1.playSoundCue("blank028", Position);
                    DamageTimer = 70;

                    Game1.Camera.Shake(10.0f, 0.95f);
                }

                // Tick 151 is the first to pass this test, so NewDie runs 21 ticks after the last
                // blast at 130.
                if (explodingTimer > 150)
                {
                    NewDie();
                }

                // The hurt timer counts down in milliseconds here and is clamped at zero.
                if (DamageTimer > 0)
                    DamageTimer -= gameTime.ElapsedGameTime.Milliseconds;

                if (DamageTimer < 0)
                {
                    DamageTimer = 0;

                    return;
                }
            }
            else
            {


                // Idle loop before the fight begins. The boss only falls, lands and plays the
                // two-frame hand pump, switching frames every 166 ms.
                if (onPattern == -1)
                {
                    if (onGround && !prevOnGround)
                    {
                        Game1.playSoundCue("enforcerBot_landing", Position);
                    }
                    prevOnGround = onGround;

                    currentAnimation = Animations.handPump;
                    animTimer += gameTime.ElapsedGameTime.Milliseconds;

                    if (animTimer > 166)
                    {
                        animTimer = 0;

                        if (Frame == 0)
                            Frame = 1;
                        else
                            Frame = 0;
                    }
                }
                else
                {
                    // A finished state advances to the next entry of patterns, wrapping from index
                    // 15 back to 0, and restarts Frame and secondTimer.
                    if (donePattern)
                    {
                        donePattern = false;
                        onPattern++;
                        if (onPattern > patterns.Length - 1)
                        {
                            onPattern = 0;
                        }

                        currentAnimation = (Animations)patterns[onPattern];
                        Frame = 0;
                        secondTimer = 0;

                        // Each new state starts facing the player. The movement code later
                        // overrides this from the sign of Velocity.X whenever that is non-zero.
                        if (Game1.player.position.X > Position.X)
                            direction = 1;
                        else
                            direction = -1;

                        // Shoot, daze and handPump begin standing still. Jump and twinkleToes keep
                        // the velocity they enter with, and the jump code sets its own horizontal
                        // speed each update.
                        if (currentAnimation != Animations.charge)
                        {
                            switch (currentAnimation)
                            {
                                case Animations.shoot:

                                    Velocity = Vector2.Zero;

                                    break;

                                case Animations.daze:

                                    Velocity = Vector2.Zero;

                                    break;

                                case Animations.handPump:

                                    Velocity = Vector2.Zero;

                                    break;

                                case Animations.twinkleToes:
                                    // The twinkleToes cue plays only when no falling-object drop
                                    // is in progress.
                                    if (droppingTimer <= -20)
                                        Game1.playSoundCue("blank027", Position);

                                    break;
                            }
                        }
                    }

                    // Runs only once the fight has started. After droppingTimer is set to 100 it
                    // takes 120 updates to get back to -20, holding the shake at 5 throughout.
                    // Objects drop above the player's X plus 32 at height 128 while the timer is
                    // still positive.
                    if (droppingTimer > -20)
                    {
                        cameraShake = 5;
                        droppingTimer--;
                        if (droppingTimer > 0)
                        {
                            if (droppingTimer % 30 == 0)
                                Game1.CurrentLevel.Enemies.Add(new FallingObject(new Vector2(Game1.player.position.X+32, 128)));
                        }
                    }
                    
                    animTimer += gameTime.ElapsedGameTime.Milliseconds;

                    
                    // Jump: frames step every 80 ms. Frame 2 launches, frames are held at 4 while
                    // airborne, landing sets frame 6, and two hops are made before a daze.
                    if (currentAnimation == Animations.jump)
                    {
                        // Keeps horizontal speed at 6 in the current direction of travel; a
                        // velocity of exactly 0 counts as leftward.
                        if (Velocity.X > 0)
                            Velocity.X = 6;
                        else
                            Velocity.X = -6;

                        if (animTimer > 80)
                        {
                            animTimer = 0;

                            Frame++;
                            // Take-off sets an upward speed of 24, or 25 below 200 health, and a
                            // horizontal speed of 7 toward the player for this one update.
                            if (Frame == 2)
                            {
                                Game1.playSoundCue("enforcerBot_jump", Game1.Camera.Center);
                                if (Health < 200)
                                    Velocity.Y = -25;
                                else
                                    Velocity.Y = -24;

                                if (Game1.player.position.X > Position.X)
                                    Velocity.X = 7;
                                else
                                    Velocity.X = -7;
                            }

                            // While in the air the animation waits on frame 4; the ground
                            // collision code moves it to 6 on landing.
                            if (Frame > 4)
                                if (onGround == false)
                                    Frame = 4;

                            // Trace: after the first landing the frames go 6, 7, 8. At 8 the block
                            // below wraps to 0 and sets secondTimer to 1, which starts a second
                            // hop. After the second landing, frame 7 meets this test with
                            // secondTimer 1, and the boss is dazed with secondTimer reset for the
                            // daze loop.
                            if (Frame > 6)
                            {
                                if (secondTimer == 1)
                                {
                                    droppingTimer = 100;
                                    secondTimer = 0;
                                
                                    Frame = 0;
                                    currentAnimation = Animations.daze;
                                    Velocity = Vector2.Zero;

                                    Game1.playSoundCue("enforcerBot_daze", Game1.Camera.Center);
                                    Game1.playSoundCue("enforcerBot_landing", Game1.Camera.Center);
                                }
                            }

                            // Frame 8 ends a hop, and the hop is counted in secondTimer.
                            if (Frame > 7)
                            {
                                Frame = 0;

                                secondTimer++;
                                if(secondTimer > 1)
                                {
                                    droppingTimer =100;
                                    currentAnimation = Animations.daze;
                                    Velocity = Vector2.Zero;
                                    Game1.playSoundCue("enforcerBot_daze", Game1.Camera.Center);
                                    Game1.playSoundCue("enforcerBot_landing", Game1.Camera.Center);
                                }
                            }
                        }
                    }
                    else if(currentAnimation == Animations.charge)
                    {
                        // Charge: the animation steps every 50 ms and loops frames 0 to 7, keeping
                        // the camera shaking and playing the charge cue on even frames.
                        if (animTimer > 50)
                        {
                            animTimer = 0;

                            Frame++;

                            cameraShake = 3;
                            

                            if (Frame % 2 == 0)
                            {
                                Game1.playSoundCue("enforcerBot_charge", Game1.Camera.Center);
                            }
                            if (Frame > 7)
                                Frame = 0;
                        }
                        // While the player is still ahead, speed is held at chargeSpeed and dust
                        // is thrown out behind. Once the player is behind, speed is no longer
                        // renewed, and the 0.2 friction below stops the boss; from 11 that takes
                        // about 55 updates.
                        if (Velocity.X > 0)
                        {
                            if (Game1.player.position.X < Position.X)
                            {
                                direction = -1;
                            }
                            else
                            {
                                Velocity.X = chargeSpeed;

                                for (int x = 0; x < 5; x++)
                                {
                                    int colorR = Game1.RandomNumber.Next(100, 255);

                                    Game1.particles.Add(new Particle(Position + new Vector2(-40, Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(colorR, colorR, colorR), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                }
                            }

                        }
                        // Mirror of the rightward case, with the dust spawned 40 pixels right of
                        // centre.
                        if (Velocity.X < 0)
                        {
                            if (Game1.player.position.X > Position.X)
                            {
                                direction = 1;
                            }
                            else
                            {
                                Velocity.X = -chargeSpeed;

                                for (int x = 0; x < 5; x++)
                                {
                                    int colorR = Game1.RandomNumber.Next(100,255);

                                    Game1.particles.Add(new Particle(Position + new Vector2(40, Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100,200), new Color(colorR,colorR,colorR), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                }
                            }

                        }

                        // A charge ends only when friction has brought Velocity.X to exactly 0.
                        // Current health then picks the volley count and the speeds for the shoot
                        // state that follows.
                        if (Velocity.X == 0)
                        {

                            // Between 200 and 450 exclusive gives one repeat with speeds 11 and
                            // 80. Between 0 and 200 exclusive gives two repeats with 14 and 60.
                            // Exactly 200, 450 or more, or zero falls to the else branch, which
                            // clears the repeats but leaves the speeds at their last values.
                            if (Health > 200 && Health < 450)
                            {
                                timesToRepeat = 1;

                                chargeSpeed = 11;
                                shootSpeed = 80;
                            }
                            else if (Health > 0 && Health < 200)
                            {
                                timesToRepeat = 2;

                                shootSpeed = 60;
                                chargeSpeed = 14;

                            }
                            else
                            {
                                timesToRepeat = 0;
                            }

                            currentAnimation = Animations.shoot;
                            Frame = 0;
                        }
                    }
                    else if (currentAnimation == Animations.handPump)
                    {
                        // Hand pump: 18 frames of 50 ms each with a cue on frames 0, 7 and 12,
                        // then a shoot state tuned by health.
                        if (animTimer > 50)
                        {
                            animTimer = 0;
                            if (Frame == 0 || Frame == 7 || Frame == 12)
                            {
                                Game1.playSoundCue("blank026", Position);
                            }
                            Frame++;

                            if (Frame > 17)
                            {
                                Frame = 0;

                                // The middle tier matches the charge end, but the fast tier here
                                // needs health below 100 and sets a shoot speed of 70. Health from
                                // 100 to 200 inclusive therefore lands in the else branch, which
                                // clears the repeats and keeps the speeds.
                                if (Health > 200 && Health < 450)
                                {
                                    timesToRepeat = 1;
                                    chargeSpeed = 11;
                                    shootSpeed = 80;
                                }
                                else if (Health > 0 && Health < 100)
                                {
                                    timesToRepeat = 2;
                                    chargeSpeed = 14;
                                    shootSpeed = 70;
                                }
                                else
                                {
                                    timesToRepeat = 0;
                                }

                                currentAnimation = Animations.shoot;
                            }

                        }
                    }
                    else if (currentAnimation == Animations.daze)
                    {
                        // Daze: frames step every 100 ms. The first time frame 12 is passed it
                        // loops back to frame 6, and the second time the state ends. From
                        // secondTimer 0 that is 13 steps plus 7, about two seconds in which the
                        // boss can be hurt.
                        if (animTimer > 100)
                        {
                            animTimer = 0;

                            Frame++;

                            if (Frame > 12)
                            {
                                secondTimer++;
                                if (secondTimer > 1)
                                {
                                    Frame = 0;
                                    donePattern = true;
                                    Velocity = Vector2.Zero;
                                }
                                else
                                    Frame = 6;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.twinkleToes)
                    {
                        // Twinkle toes: 16 frames of 40 ms, then a charge toward the player
                        // starting at speed 5. The charge code raises this to chargeSpeed while
                        // the player stays ahead.
                        if (animTimer > 40)
                        {
                            animTimer = 0;

                            Frame++;

                            if (Frame > 15)
                            {
                                Frame = 0;

                                currentAnimation = Animations.charge;
                                if (Game1.player.position.X > Position.X)
                                    Velocity.X = 5;
                                else
                                    Velocity.X = -5;
                            }
                        }
                    }
                    else if (currentAnimation == Animations.shoot)
                    {
                        // Shoot turns to face the player on every update, so each bolt is fired
                        // toward the side the player is on at that moment.
                        if (Game1.player.position.X > Position.X)
                            direction = 1;
                        else
                            direction = -1;

                        #region

                        // Frames step every shootSpeed ms. Frame 6 fires the forward bolt, frame
                        // 14 fires the centre bolt, and passing frame 19 ends or repeats the
                        // volley.
                        if (animTimer > shootSpeed)
                        {
                            animTimer = 0;
                            Frame++;

                            if (Frame > 19)
                            {
                                if (timesToRepeat == 0)
                                {
                                    Frame = 0;
                                    donePattern = true;                                    
                                }
                                else
                                {
                                    // Repeats restart at frame 3, so each repeat passes frames 6
                                    // and 14 again and fires two more bolts.
                                    Frame = 3;
                                    timesToRepeat--;
                                }
                            }
                            else if (Frame == 6)
                            {
                                Game1.playSoundCue("gun_blasterCharged", Game1.Camera.Center);
                                smokeFrame = 0;
                                // Muzzle smoke is placed 220 pixels ahead of centre and 64 up. It
                                // is flipped for rightward shots, the opposite of the rule Se uses
                                // for the body.
                                smokePosition = Position + new Vector2(220 * direction,-64);

                                if (direction == 1)
                                    smokeSE = SpriteEffects.FlipHorizontally;
                                else
                                    smokeSE = SpriteEffects.None;

                                // Bolts travel at 15 per update along the facing direction; this
                                // one starts 72 pixels ahead of centre and 12 up.
                                Vector2 velocity = new Vector2(15, 0) * direction;

                                Bullet_E_Bolt bullet = new Bullet_E_Bolt(Position + new Vector2(72 * direction, -12), velocity);
                                bullet.Zdepth = Zdepth + Game1.RandomNumber.Next(10,100)/100f;
                                Game1.allProjectiles.Add(bullet);

                            }
                            else if (Frame == 14)
                            {
                                Game1.playSoundCue("gun_blasterCharged", Game1.Camera.Center);
                                smokeFrame = 0;
                                smokePosition = Position + new Vector2(120 * direction, -64);

                                if (direction == 1)
                                    smokeSE = SpriteEffects.FlipHorizontally;
                                else
                                    smokeSE = SpriteEffects.None;
                                Vector2 velocity = new Vector2(15, 0) * direction;
                                // The second bolt starts at the centre, with its smoke 120 pixels
                                // ahead.
                                Bullet_E_Bolt bullet = new Bullet_E_Bolt(Position + new Vector2(0, -12), velocity);
                                bullet.Zdepth = Zdepth + Game1.RandomNumber.Next(10, 100) / 100f;
                                Game1.allProjectiles.Add(bullet);
                            }
                        }
                        #endregion
                    }
                }

                #region SMOKING
                // Muzzle smoke runs independently of the body state: 8 frames of just over 71 ms
                // each, then hidden again.
                if (smokeFrame > -1)
                {
                    smokeAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (smokeAnimTimer > 71.0f)
                    {
                        smokeAnimTimer = 0;

                        smokeFrame++;

                        if (smokeFrame > 7)
                        {
                            smokeFrame = -1;
                        }
                    }
                }

                #endregion

                #region MOVEMENT AND PHYSICS
                // Friction of 0.2 per update toward zero, and anything within 0.2 of zero snaps to
                // 0. That exact 0 is what the charge state waits for.
                if (Velocity.X > 0)
                    Velocity.X -= 0.2f;
                if (Velocity.X < 0)
                    Velocity.X += 0.2f;

                if (Velocity.X > -0.2 && Velocity.X < 0.2f)
                    Velocity.X = 0;

                // Gravity adds 0.4 per update until falling speed reaches 10. While jumping, an
                // extra 0.5 (0.6 below 200 health) applies up to 14, so a launch at -24 peaks
                // sooner than gravity alone would allow.
                if (Velocity.Y < 10)
                    Velocity.Y += 0.4f;


                if (Health < 200)
                {
                    if (currentAnimation == Animations.jump)
                    {
                        if (Velocity.Y < 14)
                            Velocity.Y += 0.6f;
                    }
                }
                else
                {
                    if (currentAnimation == Animations.jump)
                    {
                        if (Velocity.Y < 14)
                            Velocity.Y += 0.5f;
                    }
                }


                // A constant 2-pixel push down makes the collision box overlap the floor tile on
                // every grounded update. Rectangle.Intersects does not count edges that only
                // touch, and the landing snap leaves the box edge exactly on the tile top, so
                // without this push onGround would turn false right after each landing.
                Position.Y += 2;
                Position.Y += Velocity.Y;

                // Grid_Collision is indexed as [row, column], so dimension 0 is the height in
                // tiles and dimension 1 the width.
                int grid_height = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int grid_width = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // Only tiles from 3 columns left to 2 columns right of the centre column, and from
                // 2 rows above to 2 rows below the centre row, are tested, because the loop upper
                // bounds are exclusive.
                int xMin = (int)(Position.X / Game1.TileSize) - 3;
                int xMax = (int)(Position.X / Game1.TileSize) + 3;
                int yMin = ((int)(Position.Y / Game1.TileSize)) - 2;
                int yMax = ((int)(Position.Y / Game1.TileSize)) + 3;

                if (xMin < 0)
                    xMin = 0;
                if (xMax > grid_width)
                    xMax = grid_width;
                if (yMin < 0)
                    yMin = 0;
                // While idle, rows 0 to 2 are left out of the search, so tiles there never stop
                // the boss.
                if (onPattern == -1)
                {
                    if (yMin < 3)
                    {
                        yMin = 3;
                    }
                }
                if (yMax > grid_height)
                    yMax = grid_height;

                // Vertical-pass box: 40 pixels narrower on each side and without the top 56
                // pixels, leaving 76 by 48 at the feet. Tiles that only touch the outer edges are
                // handled by the wall pass, not treated as floor or ceiling.
                Rectangle boundingBox = new Rectangle((int)Position.X - (int)Size.X / 2 + 40, (int)Position.Y - (int)Size.Y / 2 + 56,
                    (int)Size.X - 80, (int)Size.Y - 56);

                // Vertical movement is resolved before horizontal, so landing snaps use the old X
                // and the wall pass below sees the settled height.
                onGround = false;

                for (int y = yMin; y < yMax; y++)
                {
                    for (int x = xMin; x < xMax; x++)
                    {
                        // Only tile value 1 is solid vertically; the horizontal pass also blocks
                        // on 5.
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            Rectangle blockBox = new Rectangle(x * Game1.TileSize, y * Game1.TileSize,
                                Game1.TileSize, Game1.TileSize);

                            if (boundingBox.Intersects(blockBox))
                            {
                                // A centre below the tile's top edge means the tile is overhead:
                                // rising stops and the box top is placed on the tile's bottom
                                // edge. Otherwise the tile is floor, and landing puts the centre
                                // 52 pixels (half the height) above the tile top.
                                if (Position.Y > y * Game1.TileSize)
                                {
                                    Velocity.Y = 0;
                                    Position.Y = (y * Game1.TileSize) + (Game1.TileSize) + (Size.Y / 2) - 56;
                                }
                                else
                                {
                                    onGround = true;
                                    Position.Y = (y * Game1.TileSize) - (Size.Y / 2);
                                    Velocity.Y = 0;

                                    // Landing from a jump hurts a player under the feet for 4,
                                    // stops horizontal motion and shakes the camera. This runs on
                                    // every grounded update of the jump state, not only the first.
                                    if (currentAnimation == Animations.jump)
                                    {
                                        // The player's box here is 40 by 56, inset 12 from the
                                        // left and 8 from the top of their position.
                                        blockBox = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y + 8, 40, 56);
                                        if (boundingBox.Intersects(blockBox))
                                        {
                                            Game1.player.DamagePlayer(4, Vector2.Zero,0);
                                            Game1.playSoundCue("enforcerBot_landing", Game1.Camera.Center);
                                        }
                                        
                                        Velocity.X = 0;
                                        cameraShake = 5;

                                        // Frames 3 to 5 are the airborne frames, so this block
                                        // fires once per real landing: it jumps to frame 6 and
                                        // throws nine dust particles each way.
                                        if (Frame < 6 && Frame > 2)
                                        {
                                            Frame = 6;

                                            Game1.playSoundCue("enforcerBot_landing", Game1.Camera.Center);

                                            for (int i = 0; i < 9; i++)
                                            {
                                                int colorR = Game1.RandomNumber.Next(100, 255);

                                                Game1.particles.Add(new Particle(Position + new Vector2(-20 - (i * 4), Size.Y / 2), new Vector2(Game1.RandomNumber.Next(-3, 0), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(colorR, colorR, colorR), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                            }
                                            for (int i = 0; i < 9; i++)
                                            {
                                                int colorR = Game1.RandomNumber.Next(100, 255);

                                                Game1.particles.Add(new Particle(Position + new Vector2(20 + (i*4), Size.Y / 2), new Vector2(Game1.RandomNumber.Next(0, 3), Game1.RandomNumber.Next(-1, 0)), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(1, 5), Game1.RandomNumber.Next(100, 200), new Color(colorR, colorR, colorR), 1, "square", Game1.RandomNumber.Next(21, 75) + 0.03f, 20));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The horizontal pass uses the full width but still skips the top 56 pixels, so
                // tiles level only with the upper part of the sprite are ignored.
                Position.X += Velocity.X;

                boundingBox = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2 + 56,
                    (int)Size.X, (int)Size.Y - 56);

                for (int y = yMin; y < yMax; y++)
                {
                    for (int x = xMin; x < xMax; x++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y,x] == 5)
                        {
                            Rectangle blockBox = new Rectangle(x * Game1.TileSize, y * Game1.TileSize,
                                Game1.TileSize, Game1.TileSize);

                            if (boundingBox.Intersects(blockBox))
                            {
                                // The player's box here is 40 by 64, starting 12 right of their
                                // position.
                                Rectangle playerBox = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                                // A centre right of the tile's left edge means the wall is on the
                                // left. The box is placed flush with the tile's right edge and
                                // bounces right at 4.
                                if (Position.X > x * Game1.TileSize)
                                {
                                    Position.X = (x * Game1.TileSize) + (Game1.TileSize) + (Size.X / 2) - 0;

                                    Velocity.X = 4;

                                    // If the wall hit also overlaps the player, the player is
                                    // pinned for 3 damage and the boss resets to the hand pump. If
                                    // it does not, the boss is dazed and the falling-object drop
                                    // starts.
                                    if (boundingBox.Intersects(playerBox))
                                    {

                                        currentAnimation = Animations.handPump;
                                        Frame = 0;

                                        Game1.player.DamagePlayer(3, Vector2.Zero,0);
                                    }
                                    else
                                    {
                                        if (Velocity.X * Velocity.X < 4)
                                            currentAnimation = Animations.handPump;
                                        else
                                        {
                                            Game1.playSoundCue("enforcerBot_wallSmash", Game1.Camera.Center);
                                            Game1.playSoundCue("enforcerBot_daze", Game1.Camera.Center);
                                            currentAnimation = Animations.daze;
                                            droppingTimer = 100;
                                        }

                                        Frame = 0;
                                    }
                                }
                                else
                                {
                                    // Wall on the right: the box is placed flush with the tile's
                                    // left edge and bounces left at 4. Pinning the player on this
                                    // side costs 5 instead of 3.
                                    Position.X = (x * Game1.TileSize) - (Size.X / 2) + 0;

                                    Velocity.X = -4;

                                    if (boundingBox.Intersects(playerBox))
                                    {

                                        currentAnimation = Animations.handPump;
                                        Frame = 0;

                                        Game1.player.DamagePlayer(5, Vector2.Zero,0);
                                    }
                                    else
                                    {
                                        if (Velocity.X * Velocity.X < 4)
                                            currentAnimation = Animations.handPump;
                                        else
                                        {
                                            Game1.playSoundCue("enforcerBot_wallSmash", Game1.Camera.Center);
                                            Game1.playSoundCue("enforcerBot_daze", Game1.Camera.Center);
                                            currentAnimation = Animations.daze;
                                            droppingTimer = 100;
                                        }

                                        Frame = 0;
                                    }
                                }
                            }
                        }
                    }
                }


                boundingBox = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2 + 56,
                    (int)Size.X, (int)Size.Y - 56);

                // LockDoor objects block like walls, with the same bounce, damage and daze rules,
                // tested with a fresh box built after the tile pass.
                foreach(LevelObject lo in Game1.CurrentLevel.LevelObjects)
                {
                    if (lo is LockDoor)
                    {
                        Rectangle lockDoorBox = new Rectangle((int)lo.Position.X, (int)lo.Position.Y, (int)lo.Size.X, (int)lo.Size.Y);
                        if(lockDoorBox.Intersects(boundingBox))
                        {
                            if (Position.X > lo.Position.X)
                            {
                                Position.X = (lo.Position.X + lo.Size.X) + (Size.X / 2) - 0;

                                Velocity.X = 4;
                                Rectangle playerBox = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                                if (boundingBox.Intersects(playerBox))
                                {

                                    currentAnimation = Animations.handPump;
                                    Frame = 0;

                                    Game1.player.DamagePlayer(3, Vector2.Zero,0);
                                }
                                else
                                {
                                    if (Velocity.X * Velocity.X < 4)
                                        currentAnimation = Animations.handPump;
                                    else
                                    {
                                        Game1.playSoundCue("enforcerBot_wallSmash", Game1.Camera.Center);
                                        Game1.playSoundCue("enforcerBot_daze", Game1.Camera.Center);
                                        currentAnimation = Animations.daze;
                                        droppingTimer = 100;
                                    }

                                    Frame = 0;
                                }
                            }
                            else
                            {
                                Position.X = (lo.Position.X) - (Size.X / 2) + 0;

                                Velocity.X = -4;
                                Rectangle playerBox = new Rectangle((int)Game1.player.position.X + 12, (int)Game1.player.position.Y, 40, 64);
                                if (boundingBox.Intersects(playerBox))
                                {

                                    currentAnimation = Animations.handPump;
                                    Frame = 0;

                                    Game1.player.DamagePlayer(5, Vector2.Zero,0);
                                }
                                else
                                {
                                    if (Velocity.X * Velocity.X < 4)
                                        currentAnimation = Animations.handPump;
                                    else
                                    {
                                        Game1.playSoundCue("enforcerBot_wallSmash", Game1.Camera.Center);
                                        Game1.playSoundCue("enforcerBot_daze", Game1.Camera.Center);
                                        currentAnimation = Animations.daze;
                                        droppingTimer = 100;
                                    }

                                    Frame = 0;
                                }
                            }
                        }
                    }
                }






                #endregion

                #region DIRECTION
                // Whenever the boss is moving, movement decides the facing and overrides the
                // player-facing set by the states. When it is stopped, the state's choice stands.
                if (Velocity.X > 0)
                    direction = 1;
                else if (Velocity.X < 0)
                    direction = -1;

                // The body sheet is drawn unflipped when facing right.
                Se = SpriteEffects.None;

                if (direction != 1)
                    Se = SpriteEffects.FlipHorizontally;

                #endregion

                #region CAMERA SHAKE - JUMP
                // Decay runs every update, so one assignment produces a fading shake, and states
                // that reassign the value each update keep it at full strength.
                if (cameraShake > 0)
                {
                    if (cameraShake > 0.5f)
                    {
                        Game1.Camera.Shake(cameraShake, 0.95f);

                    }
                    cameraShake -= 0.1f;
                }
                #endregion

                // The base Enemy update runs last, after position and velocity are settled for
                // this update.
                base.Update(gameTime);
            }
        }

        /// <summary>
        /// Starts the death sequence instead of removing the boss. It disables player input, pauses
        /// the music and kills every FallingObject still in the level, and setting explodingTimer
        /// to 1 hands Update over to the explosion branch.
        /// </summary>
        public override void Die()
        {
            Game1.Achievementer.CheckAchievment(34);

            Game1.CurrentMusic.Pause();

            Game1.Analytiker.LogSomething("beat ENFORCER BOSS");
            explodingTimer = 1;

            // Captures the spot the death jitter is centred on.
            shakePos = Position;

            Game1.player.RemoveControls = true;

            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                if (Game1.CurrentLevel.Enemies[i] is FallingObject)
                {
                    ((FallingObject)Game1.CurrentLevel.Enemies[i]).Kill();
                }
            }
        }


        /// <summary>
        /// Finishes the death sequence started by Die. It replaces the music cue, hides the boss
        /// health bar, drops an item, gives control back to the player, marks the boss not alive,
        /// records the objective and scatters debris.
        /// </summary>
        public void NewDie()
        {
            Game1.playSoundCue("blank099", Position);

            // The old cue is stopped and disposed before the new one takes its place in
            // CurrentMusic.
            Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
            Game1.CurrentMusic.Dispose();
            Game1.CurrentMusic = Game1.soundBank.GetCue("bgMusic_800");
            Game1.CurrentMusic.Play();

            Game1.gui.showBossHealthBar = false;

            InventoryItemGib itemGib = new InventoryItemGib(Position);
            // The dropped item is thrown rightward if the boss dies with X below 1040, and
            // leftward otherwise.
            if (Position.X < 1040)
                itemGib.Velocity = new Vector2(3, -2);
            else
                itemGib.Velocity = new Vector2(-3, -2);

            itemGib.GLOBALid = 12;
            Game1.CurrentLevel.LevelObjects.Add(itemGib);

            Game1.player.RemoveControls = false;

            Alive = false;

            Game1.Globals.CurrentObjective = Globaler.MainGameObjective.deck1_Enforcer_IsDead;

            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);
            Game1.playSoundCue("blank029", Position);

            // Each of the four large pieces smokes and gets a horizontal speed from -15 to 14.9.
            // Any speed below 6 in size is pushed 6 further out, with 0 counting as positive, so
            // 2.3 becomes 8.3 and -4.0 becomes -10.0.
            Giblet gibby1 = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 60);
            gibby1.causeSmoke = 40;
            if (gibby1.velocity.X * gibby1.velocity.X < 36)
            {
                if (gibby1.velocity.X < 0)
                    gibby1.velocity.X -= 6;
                else
                    gibby1.velocity.X += 6;
            }
            Game1.giblets.Add(gibby1);
            gibby1 = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 61);
            gibby1.causeSmoke = 40;
            if (gibby1.velocity.X * gibby1.velocity.X < 36)
            {
                if (gibby1.velocity.X < 0)
                    gibby1.velocity.X -= 6;
                else
                    gibby1.velocity.X += 6;
            }
            Game1.giblets.Add(gibby1);
            gibby1 = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 62);
            gibby1.causeSmoke = 40;
            if (gibby1.velocity.X * gibby1.velocity.X < 36)
            {
                if (gibby1.velocity.X < 0)
                    gibby1.velocity.X -= 6;
                else
                    gibby1.velocity.X += 6;
            }
            Game1.giblets.Add(gibby1);
            gibby1 = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-150, 150) / 10f, Game1.RandomNumber.Next(-200, -100) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 63);
            gibby1.causeSmoke = 40;
            if (gibby1.velocity.X * gibby1.velocity.X < 36)
            {
                if (gibby1.velocity.X < 0)
                    gibby1.velocity.X -= 6;
                else
                    gibby1.velocity.X += 6;
            }
            Game1.giblets.Add(gibby1);

            // The six smaller pieces fly slower, -10 to 9.9 sideways and -4 to -3.1 vertically,
            // with no smoke and no minimum speed.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 32, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 64));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 64, 64, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 65));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 66));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 28, 24, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 67));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 64, 52, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 68));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 56, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 69));
        }

        /// <summary>
        /// Each animation frame is an 81 by 46 cell, with the column taken from Frame and the row
        /// from the state's numeric value times 46. Cells are drawn four times larger around the
        /// origin (40, 33).
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // charge2 reuses the charge row at 92 (2 times 46), with an origin one pixel higher.
            if (currentAnimation == Animations.charge2)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 81, 0 + 92, 81, 46), Color.White, 0f, new Vector2(40 , 32 ), 4f, Se, Zdepth);
            }
            else
            {
                // While the hurt timer runs, the row is read from the block that starts at
                // DamageHeight.
                if (DamageTimer > 0)
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 81, DamageHeight + ((int)currentAnimation * 46), 81, 46), Color.White, 0f, new Vector2(40, 33), 4f, Se, Zdepth);
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 81, 0 + ((int)currentAnimation * 46), 81, 46), Color.White, 0f, new Vector2(40, 33), 4f, Se, Zdepth);
            }

            // Smoke cells are 76 by 85, centred at (38, 42) and drawn two depth units in front of
            // the body.
            if (smokeFrame > -1)
                spriteBatch.Draw(smoke, new Vector2((int)smokePosition.X, (int)smokePosition.Y), new Rectangle(smokeFrame * 76, 0, 76, 85), Color.White, 0f, new Vector2(38, 42), 4f, smokeSE, Zdepth + 2f);
        }

        /// <summary>
        /// Sprays 20 one-pixel particles. A direction of 1 to 4 limits the spread to a half-plane
        /// (1 down, 2 left, 3 up, 4 right, with screen Y growing downward), and any other value
        /// sprays all round.
        /// </summary>
        public virtual void MakeParticles(Vector2 pos, int direction)
        {
            Vector2 particleVelocity;

            Color c = Color.White;

            for (int i = 0; i < 20; i++)
            {
                if (direction == 1)
                {
                    // Next(-30, 30) / 10f gives -3.0 to 2.9 in steps of 0.1.
                    particleVelocity = new Vector2(Game1.RandomNumber.Next(-30, 30) / 10f, Game1.RandomNumber.Next(0, 30) / 10f);
                }
                else if (direction == 2)
                {
                    particleVelocity = new Vector2(Game1.RandomNumber.Next(-30, 0) / 10f, Game1.RandomNumber.Next(-30, 30) / 10f);
                }
                else if (direction == 3)
                {
                    particleVelocity = new Vector2(Game1.RandomNumber.Next(-30, 30) / 10f, Game1.RandomNumber.Next(-30, 0) / 10f);
                }
                else if (direction == 4)
                {
                    particleVelocity = new Vector2(Game1.RandomNumber.Next(0, 30) / 10f, Game1.RandomNumber.Next(-30, 30) / 10f);
                }
                else
                {
                    particleVelocity = new Vector2(Game1.RandomNumber.Next(-30, 30) / 10f, Game1.RandomNumber.Next(-30, 30) / 10f);
                }

                // Next(0, 5) returns 0 to 4, so any of the five colours can be picked.
                switch (Game1.RandomNumber.Next(0, 5))
                {
                    case 0: c = Color.Blue; break;
                    case 1: c = Color.Black; break;
                    case 2: c = Color.Gray; break;
                    case 3: c = Color.White; break;
                    case 4: c = Color.LightBlue; break;
                }

                // Components between -1 and 1 are pushed out to -1 or 1 so no particle drifts too
                // slowly, but an exact 0 stays 0; for example 0.4 becomes 1.
                if (particleVelocity.X > -1 && particleVelocity.X < 0)
                    particleVelocity.X = -1;
                if (particleVelocity.X < 1 && particleVelocity.X > 0)
                    particleVelocity.X = 1;

                if (particleVelocity.Y > -1 && particleVelocity.Y < 0)
                    particleVelocity.Y = -1;
                if (particleVelocity.Y < 1 && particleVelocity.Y > 0)
                    particleVelocity.Y = 1;

                // Particle depth falls between 80 and just under 83.
                Game1.particles.Add(new Particle(pos, particleVelocity, 1, 1, Game1.RandomNumber.Next(100, 200), c, 1, "square", Game1.RandomNumber.Next(80, 83) + Game1.RandomNumber.Next(1000) / 1000f, 2));
            }
        }
    }
}
