#region using statements

using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace SYSAZA
{
    public class HoverBotPlatform : Enemy
    {
        //extra sprite
        Texture2D fan;

        //movement

        public int MAX_SPEED = 2;  // 2 is the practical speed, better not to change it, or it will start to lag

        public Vector2 endPosition = Vector2.Zero;

        public int waitCounter = 0;//pause at each end of the path before turning back

        //animation stuff for fan
        float fanTimer = 0;
        int fanFrame = 0;

        bool playedsfx = false;

        float pauseTimer;

        //Direction
        SpriteEffects se;

        public HoverBotPlatform(Vector2 position)
        {
            Name = "HoverBotPlatform";
            Position = position;
            Size = new Vector2(80, 48);

            Zdepth = 60 + (float)Game1.RandomNumber.Next(6) + (((float)Game1.RandomNumber.Next(100))/100);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/HoverBotPlatform/base-23x14-4");

            fan = Game1.content.Load<Texture2D>("Sprites/Enemies/HoverBotPlatform/proppeller-17x5-12");

            StartPosition = position;
            // The patrol runs from the spawn point to 100 px below it.
            endPosition = position + new Vector2(0, 100);

            // With direction -1 the first leg heads for endPosition.
            direction = -1;  // you walk into an enemy and get damaged, hurting from an enemy means going to the left

            Health = 10;
        }

        public override void onCollision()
        {
            // The platform can be stood on while stunned, which is Frame 2 or 3 or a running
            // pauseTimer. Otherwise touching it hurts.
            if (Frame > 1 || pauseTimer > 0)
            {
                // Landing is refused while rising faster than 8, while using the jetpack, or
                // during cantJumpTimer.
                if (Game1.player.velocity.Y > -8 && !Game1.player.usingJetpack && Game1.player.cantJumpTimer < 1)
                {
                    // Compares a 48x14 strip at the player's feet against the top 8 px of the
                    // platform.
                    Rectangle playerRect = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 50, 48, 14);
                    Rectangle thisRect = new Rectangle((int)Position.X - 40, (int)Position.Y - (int)Size.Y / 2, 80, 8);
                    if (playerRect.Intersects(thisRect))
                    {
                        Game1.player.onGround = true;

                        Game1.player.doubleJump = false;

                        Game1.player.velocity.Y = 3;
                        // Low gravity plus a small downward speed keeps the player on the platform
                        // while it moves.
                        Game1.player.GRAVITY = 2;

                        // Snaps the player onto the platform top. The 64 is the offset from the
                        // player's position to their feet.
                        Game1.player.position.Y = Position.Y - Size.Y / 2 - 64;
                    }

                    return;
                }

            }
            else if(pauseTimer < 1)
            {
                if (Position.X > Game1.player.position.X + 32)//right
                {
                    Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
                    return;
                }
                else
                {
                    Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
                    return;
                }
            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            Game1.playSoundCue("hoverPlatform-stunned", Position);
            Frame = 2;//stunned
            // pauseTimer counts down in milliseconds. The last 1400 ms of it are a blinking
            // warning.
            pauseTimer = 3500;//stay temporarily dysfunctional for 3500ms
            // Clears playedsfx so the next stun starts with it false.
            playedsfx = false;
            
            projectile.KillProjectile(0, 0);
        }

        public override void Update(GameTime gameTime)
        {
            // Steps through frames 0, 2, 4, 6, 8 and 10 of the 12-frame fan sheet, then wraps. Odd
            // frames are never shown.
            fanFrame +=2;
            if (fanFrame > 11)
            {
                fanFrame = 0;
            }


            // Normal animation runs except while 1 to 1400 ms of stun remain, because the blink
            // code below sets Frame then.
            if (pauseTimer < 1 || pauseTimer > 1400)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                // Every 100 ms, frames 0 and 1 swap, or frames 2 and 3 swap while stunned.
                if (Timer > 100)//damn fast
                {
                    Timer = 0;//increase to reduce animation speed
                    if (Frame == 0)//a blink of lights on platform and spasm;
                    {
                        Frame = 1;
                    }
                    else if (Frame == 1)
                    {
                        Frame = 0;
                    }
                    else if (Frame == 2)
                    {
                        Frame = 3;
                    }
                    else if (Frame == 3)
                    {
                        Frame = 2;
                    }
                }
            }

            if (pauseTimer > 0)
            {
                //pauseTime the enemy if he has been hit with bullet 

                pauseTimer -= gameTime.ElapsedGameTime.Milliseconds;

                // The stun ends with frame and animation timer reset, so the platform shows normal
                // frames again.
                if (pauseTimer <= 0)//restart
                {
                    pauseTimer = 0;
                    Timer = 0;
                    Frame = 0;
                }
            }
            else
            {
                if (waitCounter > 0)//wait at the end of the path
                {
                    waitCounter--;
                }
                else
                {
                    //MOVEMENT 
                    Vector2 destination;
                    if (direction == -1)
                    {
                        destination = endPosition;//go down
                    }
                    else
                    {
                        destination = StartPosition;//go up
                    }


                    //speed is proportional to the distance
                    Velocity = new Vector2((destination.X - Position.X) * .7f, (destination.Y - Position.Y) * .7f);

                    if (Velocity.X > MAX_SPEED)
                    {
                        Velocity.X = MAX_SPEED;
                    }
                    if (Velocity.X < -MAX_SPEED)
                    {
                        Velocity.X = -MAX_SPEED;
                    }
                    if (Velocity.Y > MAX_SPEED)
                    {
                        Velocity.Y = MAX_SPEED;
                    }
                    if (Velocity.Y < -MAX_SPEED)
                    {
                        Velocity.Y = -MAX_SPEED;
                    }


                    Position += Velocity;


                    //if arrived at the destination, change directoin, wait for a while and repeat
                    if (Position.X > destination.X - .01f && Position.X < destination.X + .01f && Position.Y > destination.Y - .01f && Position.Y < destination.Y + .01f)//.1 is too much sometimes the destination is not reached becauase it goes to the next destiantion insted
                    {
                        Position = destination;
                        // Holds still for 30 updates at each end.
                        waitCounter = 30;
                        direction *= -1;//toggle
                    }
                }

                //face the player
                if (Game1.player.position.X + 32 > Position.X)
                {
                    se = SpriteEffects.None;
                }
                else
                {
                    se = SpriteEffects.FlipHorizontally;
                } 
            }


            // During the last 1400 ms the platform switches between frame 0 inside these windows
            // and frame 2 outside them.
            if (pauseTimer > 0 && pauseTimer < 1400)//fast blink between two animations - the one when it's standing over platform in non-stunned version and the one where the rider escapes and the device did not fall yet plus some lights fading
            {
                if ((pauseTimer > 100 && pauseTimer < 200) || 
                    (pauseTimer > 300 && pauseTimer < 400) || 
                    (pauseTimer > 500 && pauseTimer < 600) || 
                    (pauseTimer > 800 && pauseTimer < 1000) ||
                    (pauseTimer > 1200 && pauseTimer < 1400)
                    )
                {
                    // The sound plays only on the switch from a stunned frame to frame 0, not on
                    // every update inside a window.
                    if (Frame == 2 || Frame == 3)//frame 2 and 3 go 0 and 1 - otherwise sfx cancel out
                    {
                        Game1.playSoundCue("hoverPlatform_blinkingBackOn", Position);
                    }
                    Frame = 0;
                }
                else
                {
                    Frame = 2;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frames sit side by side 23 px apart on a 23x14 sheet, drawn at 4x scale around their
            // centre.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 23, 0, 23, 14), Color.White, 0, new Vector2(12, 7), 4, se, Zdepth);
            
            // The fan is drawn 4 px lower while stunned.
            if (Frame < 2)//non-stunned
            {
                spriteBatch.Draw(fan, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(12, 24), new Rectangle(fanFrame * 17, 0, 17, 5), Color.White, 0, new Vector2(12, 0), 4, SpriteEffects.None, Zdepth + .5f);
            }
            else//stunned
            {
                spriteBatch.Draw(fan, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(12, 28), new Rectangle(fanFrame * 17, 0, 17, 5), Color.White, 0, new Vector2(12, 0), 4, SpriteEffects.None, Zdepth + .5f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            //for drawing enemies in the delete room
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 23, 14), Color.White, 0, new Vector2(12, 7), 4, SpriteEffects.None, Zdepth);
        }
    }
}
