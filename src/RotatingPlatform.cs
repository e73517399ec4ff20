/*
 * Platform that swings in a circle around a fixed hub, carries a standing player and can hold a
 * timed bomb. Update turns rotation by Velocity.X * Velocity.Y degrees and places Position on a
 * circle around startPosition; onCollision reads that Position to snap a landing player on top and
 * drag them along. Draw rebuilds the same offset for arm, hub and platform. A running bombTimer
 * explodes when it counts down in Update or at once when the player lands.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;

namespace SYSAZA
{
    public class RotatingPlatform : LevelObject
    {
        Texture2D smallthing;
        Texture2D center;
        Texture2D bomb;
        public int length = 6;

        public Vector2 startPosition;
        public float rotation = 0;
        public int rotateTimer = 0;
        int storePlayerX;
        /// <summary>
        /// Frames of contact left: onCollision sets 2 and Update takes 1 per call, so once it hits
        /// 0 the next landing recaptures storePlayerX.
        /// </summary>
        int touchingMe = 0;
        public float startRotation = 0;
        public int bombTimer = 0;

        public RotatingPlatform(Vector2 position)
        {
            Name = "RotatingPlatform";
            Position = position;
            startPosition = position;
            Velocity = new Vector2(.5f, 1f);
            Size = new Vector2(192, 16);
            Zdepth = 64f + (Game1.RandomNumber.Next(1000) / 1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingPlatform/rotatingPlatform-48x18-2");
            smallthing = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingPlatform/steelRotatorSegment");
            center = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingPlatform/teleporter-center-40x38-4");
            bomb = Game1.content.Load<Texture2D>("Sprites/Bosses/TeleportBot/Bomb/bomb-base-16x17-2");
        }

        public override void onCollision(string xy)
        {
            if (xy == "y" && Game1.player.velocity.Y > -8 && !Game1.player.usingJetpack)
            {
                
                Rectangle playerRect = new Rectangle((int)Game1.player.position.X + 8, (int)Game1.player.position.Y + 56, 48, 12);
                Rectangle platRectY = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, 16);
                if (platRectY.Intersects(playerRect))
                {
                    if (touchingMe == 0) {
                        // storePlayerX is the platform-to-player X gap; platform X 500 and player
                        // X 460 store 40.
                        storePlayerX = (int)Position.X - (int)Game1.player.position.X;
                    }
                    Game1.player.onGround = true;
                    Game1.player.doubleJump = false;
                    Game1.player.velocity.Y = 4;
                    Game1.player.GRAVITY = 2;
                    Game1.player.position.Y = (int)Position.Y - 63;
                    // A standing player is carried (platform moves to 510, player goes to 470); a
                    // walking player updates the gap instead.
                    if (Game1.player.velocity.X == 0)
                        Game1.player.position.X = Position.X - storePlayerX;
                    else
                        storePlayerX = (int)Position.X - (int)Game1.player.position.X;
                    touchingMe = 2;

                    if (bombTimer > 0)
                    {
                        bombTimer = 0;
                        Game1.playSoundCue("teleport_bombExplode", Position);
                        Game1.explosions.Add(new Explosion_Enemy_NovaSmall(Position + new Vector2(64, 0)));
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Velocity.X != 0)
                Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 100)
            {
                Timer = 0;
                ++Frame;
                if (Frame > 3)
                    Frame = 0;
            }
            if (touchingMe > 0)
            {
                touchingMe--;
            }

            
            // With the default Velocity (0.5, 1) this turns 0.5 degrees per update.
            rotation += Velocity.Y * Velocity.X;

            // With length 6 the radius is 45 + 192 + 15 = 252 px; AngleToVector makes 0 degrees
            // point up and 90 degrees right.
            Position = startPosition + AngleToVector(MathHelper.ToRadians(rotation)) * (45 + 32 * length + 15);
            Position.Y -= 12;

            if (bombTimer > 0) {
                bombTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (bombTimer < 1) {
                    bombTimer = 0;
                    Game1.playSoundCue("teleport_bombExplode", Position);
                    Game1.explosions.Add(new Explosion_Enemy_NovaSmall(Position + new Vector2(64, 0)));
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // length * 1.6 with length 6 is 9.6, so 10 segments, 20 px apart starting 45 px out
            // from the hub at startPosition + (96, 0).
            for (int i = 0; i < length * 1.6f; i++) {
                Vector2 adjust = AngleToVector(MathHelper.ToRadians(rotation)) * (45 + 20*i);
                spriteBatch.Draw(smallthing, startPosition + new Vector2(96, 0) + adjust, new Rectangle(0, 0, 7, 7), Color.White, 0f, new Vector2(3.5f, 3.5f), 4, SpriteEffects.None, Zdepth - 5 + i/10f);
            }

            Vector2 posi = AngleToVector(MathHelper.ToRadians(rotation)) * (45 + 32 * length + 15);
            posi.Y -= 12;
            // Frame / 2 maps animation frames 0-3 onto platform cells 0,0,1,1, while the hub below
            // uses all four 40 px cells.
            spriteBatch.Draw(Sprite, startPosition + new Vector2((int)posi.X, (int)posi.Y), new Rectangle(Frame / 2 * 48, 0, 48, 18), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(center, new Vector2((int)startPosition.X + 96, (int)startPosition.Y), new Rectangle(Frame * 40, 0, 40, 38), Color.White, 0f, new Vector2(20, 19), 4, SpriteEffects.None, Zdepth - 1f);

            if (bombTimer > 1) {
                // (bombTimer / 100) % 2 switches between the two 16 px bomb cells every 100 ms of
                // countdown.
                spriteBatch.Draw(bomb, startPosition + new Vector2((int)posi.X + 62, (int)posi.Y), new Rectangle(((bombTimer / 100) % 2) * 16, 0, 16, 17), Color.White, 0f, new Vector2(0, 17), 4, SpriteEffects.None, 80.1f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(0, 0), new Rectangle(Frame*14, 0, 14, 14), Color.White, 0f, new Vector2(7, 7), 4, SpriteEffects.None, Zdepth);
        }

        public Vector2 AngleToVector(float angle)
        {
            // Sine on X and negated cosine on Y, so angles turn clockwise on a Y-down screen and 0
            // gives (0, -1).
            return new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle));
        }
    }

}
