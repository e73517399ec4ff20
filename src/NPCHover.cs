/*
 * A hovering robot NPC drifts between three waypoints, bobs and animates, talks to the player, and
 * explodes after three projectile hits. isTalking is the shared switch: AddDialogue (called on an
 * interact press in onCollision) and the proximity check in Update set it, and Update clears it
 * once both dialogue queues are empty. While it is set, waypoint movement and facing updates stop.
 * Travel alternates between easing toward desiredPosition and a counted pause, and the reached
 * waypoint's action value picks the sprite row. Draw renders the body and a separate animated
 * hover base, both shifted by the bob.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class NPCHover : LevelObject
    {
         Texture2D lightningSprite;
         Texture2D hoverSprite;

        float timer = 0;
        public int frame = 0;
        /// <summary>
        /// Dialogue run ids, played in turn on each interaction. Only the first totalTalkPointers
        /// entries are used, so that count must not exceed 5.
        /// </summary>
        public int[] linePointers = new int[5];

        /// <summary>
        /// All three waypoints start at the spawn position, so the robot stays put unless they are
        /// changed.
        /// </summary>
        public Vector2[] wayPointPosition = new Vector2[3];
        /// <summary>
        /// Each value also becomes the sprite row shown on arriving at that waypoint.
        /// </summary>
        public int[] wayPointAction = new int[3];//0 -idle, 1- talk

        public int totalFrames = 2;

        public int row = 1;

        /// <summary>
        /// A vertical bob added at draw time only. It moves 0.1 per update and reverses once it
        /// passes ±4.
        /// </summary>
        public Vector2 offset = new Vector2(0,0);
        float offsetVelocity = .1f;

        /// <summary>
        /// Index of the waypoint being flown to. After arrival it still points at the reached one
        /// until a new one is picked.
        /// </summary>
        int nextWaypoint = 0;

        int direction = 1;
        /// <summary>
        /// Counts updates, not milliseconds, while the robot pauses at a waypoint.
        /// </summary>
        float waitTimer = 0;

        bool isTalking = false;
        bool saidProximity = false;
        /// <summary>
        /// Dialogue run played once when the player first enters proxRadius; 0 disables it.
        /// </summary>
        public int proxInt = 0;
        int proxResetTimer = 0;

        public int timesTalked = 0;
        public int totalTalkPointers;

        public Vector2 desiredPosition = Vector2.Zero;
        /// <summary>
        /// Half the side length of the square proximity area around Position.
        /// </summary>
        public int proxRadius = 200;

        float hoverTimer = 0;
        public int hoverFrame = 0;

        /// <summary>
        /// Milliseconds during which onCollision ignores the player; set to 1000 when the proximity
        /// line starts.
        /// </summary>
        float justTalked = 0;

        /// <summary>
        /// Three hits destroy the robot; the earlier hits only play a damage sound.
        /// </summary>
        private int Health = 3;

        Microsoft.Xna.Framework.Graphics.SpriteEffects se;

        public NPCHover(Vector2 pos)
        {
            wayPointPosition[0] = pos;
            wayPointPosition[1] = pos;
            wayPointPosition[2] = pos;

            wayPointAction[0] = 0;
            wayPointAction[1] = 0;
            wayPointAction[2] = 0;

            desiredPosition = pos;

            Name = "npcHover";
            Position = pos;
            Velocity = Vector2.Zero;
            Size = new Vector2(64, 64);
            Zdepth = 65 + (float)Game1.RandomNumber.Next(100) / 100f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/NPCs/Robots/npcRobotSheet-40x40x4");
            lightningSprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobot/lightning-57x37-6");
            hoverSprite = Game1.content.Load<Texture2D>("Sprites/Enemies/LightningRobot/robot-hoverBottom-base-14x6-5");

        }

        public override void onCollision(String xy)
        {
            // Blocks interaction for about a second after a proximity line starts.
            if (justTalked < 1)
            {
                // Only a grounded player touching from the side, with no info node or dialogue
                // line already queued, can start a conversation.
                if (Game1.player.onGround && xy == "x" && Game1.player.onGround && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
                {
                    if (isTalking == false)
                    {
                        Game1.player.canInteract = Player.InteractOptions.dialog;
                    }


                    if (isTalking == false)
                    {
                        if (Input.PressedInteract())
                        {
                            // A robot with no talk pointers shows the prompt but never starts
                            // dialogue.
                            if (totalTalkPointers > 0)
                            {
                                AddDialogue();
                            }
                        }

                    }
                }
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // Each hit costs one point, so the third hit destroys the robot.
            Health--;
            if (Health < 1)
            {
                // The projectile is removed whether or not the hit is fatal.
                projectile.KillProjectile(0, 0);
                Alive = false;
                Game1.explosions.Add(new Explosion_NovaSmall(Position + new Vector2(64 / 2.0f, 64 / 2.0f)));
                Game1.playSoundCue("explosion_grenadeFrag", Position);

                // Ten giblets burst from the center (32,32). Their vertical speeds come out as
                // exactly -4 or -3, because Random.Next excludes its upper bound.
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-10, -5), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 10));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(5, 10), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 11));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 12));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 13));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(4, 6), Game1.RandomNumber.Next(-4, -3)), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 14));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(4, 6), Game1.RandomNumber.Next(-4, -3)), 36, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 15));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(-4, -3)), 36, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 16));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 12, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 17));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 12, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 18));
                Game1.giblets.Add(new Giblet(Position + new Vector2(64 / 2.0f, 64 / 2.0f), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-3, -2)), 12, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (float)Game1.RandomNumber.Next(1000) / 1000f, 19));
            }
            else
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                projectile.KillProjectile(0, 0);
            }  
        }


        public void AddDialogue()
        {
            // Achievement 5 is checked at the start of every conversation.
            Game1.Achievementer.CheckAchievment(5);//dialogue with a robot
            isTalking = true;
            // Plays the current pointer, then advances and wraps after totalTalkPointers - 1.
            // Example: with 3 pointers, successive talks play indices 0, 1, 2, 0.
            DialogueLibrary.AddRun(linePointers[timesTalked], Position);
            timesTalked++;
            if (timesTalked > totalTalkPointers - 1)
            {
                timesTalked = 0;
            }
            //respond to player
            if (Game1.player.position.X > Position.X)
            {
                // Face the player: unflipped when they are to the right, flipped when they are to
                // the left.
                direction = 1;
                se = SpriteEffects.None;
            }
            else
            {
                direction = -1;
                se = SpriteEffects.FlipHorizontally;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Counts down in milliseconds and may go below zero, which still counts as cleared.
            if (justTalked > 0)
            {
                justTalked -= gameTime.ElapsedGameTime.Milliseconds;
            }
            if (saidProximity == true)
            {
                // Counts updates and wraps to 0 after 1800.
                proxResetTimer++;
                if (proxResetTimer > 60 * 30)
                {
                    proxResetTimer = 0;
                }
            }

            // Because the step reverses only after passing ±4, the swing runs from about -4.1 to
            // 4.1.
            offset.Y += offsetVelocity;
            if (offset.Y > 4 || offset.Y < -4)
            {
                offsetVelocity *= -1f;
            }

            timer += gameTime.ElapsedGameTime.Milliseconds;

            hoverTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Six hover frames, each held for just over 62 ms.
            if (hoverTimer > 62 )
            {
                hoverTimer = 0;
                hoverFrame++;
                if (hoverFrame > 5)
                {
                    hoverFrame = 0;
                }
            }

            if (isTalking == true)
            {
                // While talking, a random face row (0 or 1) and frame (0-3) are picked every 333
                // ms.
                if (timer > 333f)
                {
                    row = Game1.RandomNumber.Next(0, 2);
                    timer = 0f;
                    frame = Game1.RandomNumber.Next(0, 4);
                    
                }

                //end dialogue
                if (Game1.dialoguer.DLines.Count < 1 && Game1.dialoguerFree.DLines.Count < 1)
                {
                    // Talking ends only when both dialogue queues are empty. Movement stays frozen
                    // until then, since it runs only in the non-talking branch.
                    isTalking = false;
                    return;
                }
            }
            else
            {
                // When idle, frames 0-3 play in order with a random row every 333 ms.
                if (timer > 333f)
                {
                    row = Game1.RandomNumber.Next(0, 2);
                    timer = 0f;
                    frame++;
                    if (frame > 3)
                    {
                        frame = 0;
                    }
                }
                
                //proximity
                if (proxInt != 0 && saidProximity == false)
                {
                    // A square of side 2 * proxRadius centred on Position, tested against a 10x10
                    // box at the player's position. Example: the default of 200 gives a 400x400
                    // area.
                    Rectangle proxRect = new Rectangle((int)Position.X - proxRadius, (int)Position.Y - proxRadius, proxRadius * 2, proxRadius * 2);
                    Rectangle playerRect = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 10, 10);
                    if (proxRect.Intersects(playerRect) && Game1.dialoguerFree.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
                    {
                        // saidProximity is private and nothing in this class resets it, so the
                        // proximity line plays at most once per robot.
                        isTalking = true;
                        saidProximity = true;
                        DialogueLibrary.AddRun(proxInt, Position);
                        justTalked = 1000;
                    }
                }

                if (waitTimer < 1)//is moving
                {
                    // Eases toward the target at 5% of the remaining distance, clamped to 3 px per
                    // axis. Example: 100 px away gives 5, clamped to 3; 20 px away gives 1.
                    Velocity.X = (desiredPosition.X - Position.X) * .05f;
                    Velocity.Y = (desiredPosition.Y - Position.Y) * .05f;

                    if (Velocity.X > 3)
                        Velocity.X = 3;
                    if (Velocity.X < -3)
                        Velocity.X = -3;
                    if (Velocity.Y > 3)
                        Velocity.Y = 3;
                    if (Velocity.Y < -3)
                        Velocity.Y = -3;

                    Position.X += Velocity.X;
                    Position.Y += Velocity.Y;
                    // Arrival happens when both squared speeds are under 0.1, meaning each axis is
                    // within about 6.3 px of the target (0.316 / 0.05).
                    if (Velocity.X * Velocity.X < .1f && Velocity.Y * Velocity.Y < .1f)
                    {
                        // Shows the reached waypoint's action row, then picks any of the three
                        // waypoints at random (possibly the same one) and pauses for 30 to 119
                        // updates.
                        row = wayPointAction[nextWaypoint];
                        nextWaypoint = Game1.RandomNumber.Next(0, 3);
                        desiredPosition = wayPointPosition[nextWaypoint];
                        waitTimer = Game1.RandomNumber.Next(30, 120);
                        frame = 0;
                        Velocity = Vector2.Zero;
                    }

                }
                else//is waiting
                {
                    // Turning here only sets direction; the block below then resets direction and
                    // se from Velocity.X on every non-talking update.
                    waitTimer--;
                    if (waitTimer < 1)//about to move
                    {
                        //turn to face waypoint position
                        if (desiredPosition.X > Position.X)
                        {
                            direction = 1;
                        }
                        else
                        {
                            direction = -1;
                        }
                    }
                }

                //turn in direction of motion
                if (Velocity.X > 0)
                {
                    direction = 1;
                    se = SpriteEffects.None;
                    
                }
                else
                {
                    // Reached whenever Velocity.X is zero or negative, so a waiting robot is
                    // always drawn flipped.
                    direction = -1;
                    se = SpriteEffects.FlipHorizontally;
                }

            }
        }

        public override void  Draw(SpriteBatch spriteBatch)
        {
           

            // A 40x40 cell scaled 4x around its centre (20,20), so the 160 px body is centred on
            // the middle of the 64x64 Size box, plus the bob.
            spriteBatch.Draw(Sprite, Position + new Vector2(32,32) + offset, new Rectangle(frame * 40, row * 40, 40, 40), Color.White, 0f, new Vector2(20, 20), 4f, se, Zdepth);

            // Hover base: a 14x6 cell scaled to 56x24, shifted left by 28 to centre it and down by
            // 28 to sit beneath the body; it bobs and flips with the body.
            spriteBatch.Draw(hoverSprite, Position + new Vector2(32, 32) + new Vector2(-28, 28) + offset, new Rectangle(hoverFrame * 14,0, 14, 6), Color.White, 0f, Vector2.Zero, 4f, se, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {

            // Draws the body only, unflipped and without the bob, at the given position.
            spriteBatch.Draw(Sprite, pos + new Vector2(32, 32), new Rectangle(frame * 40, row * 40, 40, 40), Color.White, 0f, new Vector2(20, 20), 4f, SpriteEffects.None, Zdepth);

        }
    }
}
