/*
 * Rocket launcher weapon for the player. Update counts down this gun's own cooldown. When shoot is
 * pressed and both timers allow it, Update either fires or plays an empty-clip sound. Shoot spawns
 * one Bullet_P_Rocket in the aim direction and pushes the player away from the shot. Draw places
 * the launcher sprite next to the player, shifts it for muzzle kick, walk bob and GENDER, and
 * tints it red when ammo cannot cover a shot. All three methods read and write shared player state
 * through Game1.player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Gun_RocketLauncher : Gun
    {
        /// <summary>
        /// Milliseconds left before this gun may fire again. Shooting sets it to 300 and Update
        /// counts it down. It can drop below zero, which still passes the readiness check.
        /// </summary>
        private float gunWaitTimer;

        public Gun_RocketLauncher()
        {
            Name = "Rockets";
            Width = 16;
            Height = 10;
            Frame = 0;
            TotalFrames = 1;

            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/RocketLauncher/missileLauncher");

            // Each rocket costs 8 ammo. Update needs at least this much to fire, and Draw tints
            // the sprite red below it.
            AmmoConsumed = 8;
        }

        public override void Update(GameTime gameTime)
        {
            //if gun not ready then count down wait timer

            if (gunWaitTimer > 0.0f)
            {
                // Milliseconds is the whole-millisecond part of the frame time. At about 16 ms per
                // frame, the 300 ms cooldown lasts roughly 19 frames.
                gunWaitTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }

            // Firing needs both this gun's timer and the player's GlobalShootWait below 1. A shot
            // sets GlobalShootWait to 100 so the player cannot fire again right away.
            if (Input.PressedShoot() && gunWaitTimer < 1 && Game1.player.GlobalShootWait < 1)
            {
                Game1.player.UsingBlaster = false;

                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    Shoot();
                    gunWaitTimer = 300;      //reset gun wait timer
                    // Ammo is only subtracted after the check above passed, so this subtraction
                    // cannot take ammo below zero.
                    Game1.player.Ammo -= AmmoConsumed;
                }
                else if (Game1.player.Ammo < AmmoConsumed)
                {
                    // This path sets neither gunWaitTimer nor GlobalShootWait, so the empty sound
                    // plays again whenever PressedShoot next returns true.
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Gathers pixel offsets that are added to every base draw position below.
            Vector2 gunPos = Vector2.Zero;

            //add to gunPos for muzzle flash
            if (Game1.player.muzzleFlashTimer > 190)
            {
                // Shoot sets muzzleFlashTimer to 200, so just after a shot the sprite is moved 4
                // px as kick. Aiming up (1) moves it down and aiming down (3) moves it up,
                // opposite to the rocket.
                if (Game1.player.gunDirection == 2)
                {
                    gunPos.X = -4;
                }
                else if (Game1.player.gunDirection == 4)
                {
                    gunPos.X = 4;
                }
                else if (Game1.player.gunDirection == 1)
                {
                    gunPos.Y = 4;
                }
                else if (Game1.player.gunDirection == 3)
                {
                    gunPos.Y = -4;
                }
            }

            //bobbin
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
            {
                // Walk frames 1 and 5 lower the gun 4 px and frames 3 and 7 raise it, following
                // the player's bob.
                gunPos.Y = gunPos.Y + 4;
            }
            else if (Game1.player.frame == 3 || Game1.player.frame == 7)
            {
                gunPos.Y = gunPos.Y - 4;
            }

            if (!Game1.GENDER)
            {
                // When GENDER is false, horizontal aims get another 4 px outward shift.
                if (Game1.player.gunDirection == 2)
                    gunPos.X = gunPos.X - 4;
                else if (Game1.player.gunDirection == 4)
                    gunPos.X = gunPos.X + 4;
            }

            Color drawColour = new Color(255, 255, 255);
            if (Game1.player.Ammo < AmmoConsumed)
            {
                // Red tint warns that the next press will only give the empty-clip sound.
                drawColour = new Color(255, 0, 0);
            }

            // Direction 1 is facing right. Each case chooses a base offset and a rotation: -Pi/2
            // for up, Pi/2 for down, 0 for horizontal. The origin is zero, so rotation pivots on
            // the sprite's top-left corner, which is why every case needs its own offset. Scale 4
            // draws the 16x10 source as 64x40. The source row is InfAmmoFrame*Height, so the sheet
            // row follows InfAmmoFrame. Positions are cast to int to snap to whole pixels.
            if (Game1.player.direction == 1)
            {
                if (Game1.player.gunDirection == 1)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(8, 28) + gunPos, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), drawColour, -MathHelper.Pi / 2, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(76, 16) + gunPos, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), drawColour, MathHelper.Pi / 2, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(20, 8) + gunPos, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), drawColour, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                }
            }
            else
            {
                // Facing left, the vertical aims flip the rotated sprite vertically and the
                // horizontal aim flips it horizontally. That is why the left offset is -20 here
                // against +20 when facing right.
                if (Game1.player.gunDirection == 1)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(16, 28) + gunPos, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), drawColour, -MathHelper.Pi / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else if (Game1.player.gunDirection == 3)
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(28, 16) + gunPos, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), drawColour, MathHelper.Pi / 2, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                }
                else
                {
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-20, 8) + gunPos, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), drawColour, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
                }
            }
        }

        public override void Shoot()        //shoot bullet
        {
            Vector2 playerPosition = Vector2.Zero;
            Vector2 velocity = Vector2.Zero;

            //flip so position is in front
            Vector2 wallOffset = Vector2.Zero;
            // While on a wall, the vertical spawn points move 8 px times direction (+8 when
            // direction is 1). The horizontal branch ignores wallOffset.
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                wallOffset = new Vector2(8 * Game1.player.direction, 0);
            }

            Game1.player.faceCameraTimer = 250;

            //velocity set in gun
            float speedZ = 0;

            //position offset
            //(different for each weapon)
            //(also differentiate between up, along and down)

            Game1.playSoundCue("gun_rocketLauncher", Game1.Camera.Center);

            Game1.player.gunOutTimer = 200;     //for how long gun is out the holster
            Game1.player.muzzleFlashTimer = 200; //how long muzzle flash appears

            // Aiming down fires at +10 Y and sets the player's Y velocity to -20, giving an upward
            // boost. On a wall, X is then replaced with a fixed offset (48 on the right wall, 16
            // on the left), dropping wallOffset and the facing-based X.
            if (Game1.player.gunDirection == 3)       //if shooting straight down
            {
                //speed
                speedZ = 10;
                //bullet positions
                if (Game1.player.direction == 1)
                {   //direction right
                    playerPosition = Game1.player.position + new Vector2(52, 100) + wallOffset;
                }
                else
                {   //direction left
                    playerPosition = Game1.player.position + new Vector2(8, 100) + wallOffset;
                }
                Game1.player.velocity.Y = -20;

                if (Game1.player.onRightWall == true)
                {
                    playerPosition.X = Game1.player.position.X + 48;
                }
                if (Game1.player.onLeftWall == true)
                {
                    playerPosition.X = Game1.player.position.X + 16;
                }
            }
            else if (Game1.player.gunDirection == 1)//if shooting straight up
            {
                //speed
                speedZ = -10;

                //bullet positions
                if (Game1.player.direction == 1)
                {   //direction right
                    playerPosition = Game1.player.position + new Vector2(28, -28) + wallOffset;
                }
                else
                {   //direction left
                    playerPosition = Game1.player.position + new Vector2(34, -28) + wallOffset;
                }
            }
            else
            {                                   //if shooting horizontally
                // Horizontal shots push the player opposite to the shot: -8 X when firing right,
                // +8 X when firing left.
                if (Game1.player.direction == 1)
                {                               //direction = right
                    //speed
                    speedZ = 10;
                    //bullet positions
                    playerPosition = Game1.player.position + new Vector2(96, 32);

                    Game1.player.velocity.X = -8;
                }
                else
                {                               //direction = Left
                    //speed
                    speedZ = -10;
                    //bullet positions
                    playerPosition = Game1.player.position + new Vector2(-42, 32);

                    Game1.player.velocity.X = 8;
                }

                //bobbing
                if (Game1.player.frame == 1 || Game1.player.frame == 5)
                {
                    // Only frames 1 and 5 adjust the spawn point here. Frames 3 and 7, which Draw
                    // raises, are left unchanged.
                    playerPosition.Y = playerPosition.Y + 4;          //adjust for bob
                }
            }

            //create bullet:
            if (Game1.player.gunDirection == 1)
            {
                velocity = new Vector2(0, speedZ);
            }
            else if (Game1.player.gunDirection == 3)
            {
                velocity = new Vector2(0, speedZ);
            }
            else
            {
                velocity = new Vector2(speedZ, 0);
            }
            // Moves the spawn point back by one velocity step. For example, a right shot computed
            // at position X+96 starts at X+86.
            playerPosition = playerPosition - velocity;

            // The rocket is handed to Game1.allProjectiles, and this gun keeps no reference to it.
            Game1.allProjectiles.Add(new Bullet_P_Rocket(playerPosition, velocity));

        }

    }
}
