/*
 * Runs a vertical wall laser with emitters at the top and bottom of a 284-pixel column; every 3
 * seconds a beam fires from the bottom and slides upward, damaging the player while they overlap.
 * Update advances a 500 ms step counter that arms the beam, moves the beam 15 pixels per frame and
 * derives startY and length, which onCollision and Draw then read.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class WallLaser : LevelObject
    {
        /// <summary>
        /// Six 500 ms steps make a 3-second cycle; the beam fires when step reaches shootStep.
        /// </summary>
        public int totalSteps = 6;
        public int shootStep = 2;

        /// <summary>
        /// Y of the beam's lower end; the beam is active while this is above Position.Y minus 224.
        /// </summary>
        public float beamPosition;
        public float startY;
        public float length;

        Texture2D laserBeam1;
        Texture2D laserBeam2;

        public int waitTimer;

        /// <summary>
        /// animation timer
        /// </summary>
        int animTimer;

        /// <summary>
        /// keep track of the sprite frame
        /// </summary>
        int frame;


        public int step;
        public float stepsTimer;

        public WallLaser(Vector2 position)
        {
            Name = "wallLaser";
            Position = position;
            Size = new Vector2(16.0f, 284.0f);

            Zdepth = 60.0f;

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/base-26x9-2");
            laserBeam1 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/beam-Layer1-10x56");
            laserBeam2 = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallLaser/beam-Layer2-10x56");
            
        }

        public override void onCollision(String xy)
        {
            // The hit box is 64 pixels wide from Position.X, and the player box is inset 6 pixels
            // on each side.
            Rectangle laserRectangle = new Rectangle((int)Position.X, (int)startY, 64, (int)length);

            Rectangle playerRec = new Rectangle((int)Game1.player.position.X + 6,
                                                (int)Game1.player.position.Y,
                                                52,
                                                64);
            // Hurts only when startY is above the point 32 pixels from the bottom.
            if (laserRectangle.Intersects(playerRec) && startY < Position.Y + Size.Y - 32)
            {
                Game1.player.DamagePlayer(2, Vector2.Zero, 1);
            }
        }

        #region Content Load
        #endregion

        #region Update
        public override void Update(GameTime gameTime)
        {
            animTimer = animTimer + gameTime.ElapsedGameTime.Milliseconds;

            // Emitter frames alternate between 0 and 1 every 600 ms.
            if (animTimer > 600)
            {
                animTimer = 0;
                frame = frame + 1;

                if (frame > 1)
                {
                    frame = 0;
                }
            }

            stepsTimer += gameTime.ElapsedGameTime.Milliseconds;

            if (stepsTimer > 500)
            {
                stepsTimer = 0;
                step += 1;

                // Step counts 1 to 5 and wraps to 0 at 6, so with the defaults the beam fires once
                // per cycle.
                if (step == shootStep)
                {
                    // Arms the beam 24 pixels above the object's bottom edge.
                    beamPosition = (int)(Position.Y + Size.Y-24);
                    Game1.playSoundCue("blank073", Position);
                }

                if(step >= totalSteps)
                    step = 0;
            }

            

            
            

            // Example with Position.Y 0: firing sets 260, the first frame gives 245, and the last
            // clause trims length to 15, so the beam grows out of the bottom emitter to 224 tall,
            // then shortens at the top once beamPosition passes 24.
            if (beamPosition > Position.Y - 112 * 2)
            {
                length = 224;
                beamPosition -= 15;
                startY = beamPosition;

                if (startY < Position.Y + 24)
                    startY = Position.Y + 24;

                if (beamPosition < Position.Y + 24)
                    length = length - ((Position.Y + 24) - beamPosition);

                if (beamPosition > Position.Y + Size.Y - 24 - length)
                    length = (Position.Y + Size.Y-24) - beamPosition;
            }

            // Next(10) above 7 means 8 or 9, so on about one frame in five a reddish particle
            // appears at each emitter, moving toward the other.
            if (Game1.RandomNumber.Next(10) > 7)
            {
                Game1.particles.Add(new Particle(Position
                 + new Vector2(-4.0f, 40.0f)
                 + new Vector2(Game1.RandomNumber.Next(0, 20), 0.0f),
                 new Vector2(0.0f, 1.0f), 1, 1, Game1.RandomNumber.Next(222, 255), new Color(Game1.RandomNumber.Next(100, 255), 100, 100), 1, "whiteSquare", Zdepth + 0.0456f, 1));

                Game1.particles.Add(new Particle(Position
                 + new Vector2(-4.0f, Size.Y - 40.0f)
                 + new Vector2(Game1.RandomNumber.Next(0, 20), 0.0f),
                 new Vector2(0.0f, -1.0f), 1, 1, Game1.RandomNumber.Next(222, 255), new Color(Game1.RandomNumber.Next(100, 255), 100, 100), 1, "whiteSquare", Zdepth + 0.0456f, 1));
            }
        }
        #endregion

        #region Draw
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Each 26 by 9 cell is drawn at scale 4, 104 by 36 pixels; the top emitter is mirrored
            // horizontally and the bottom one starts Size.Y - 36 lower so it ends at the object's
            // bottom.
            spriteBatch.Draw(Sprite, Position-new Vector2(44.0f,0.0f)
                , new Rectangle(frame * 26, 0, 26, 9), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.FlipHorizontally, Zdepth);

            spriteBatch.Draw(Sprite, Position - new Vector2(44.0f, 0.0f)
                + new Vector2(0.0f, Size.Y-36.0f), new Rectangle(frame * 26, 0, 26, 9), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);

            //Draw the laser
            if (beamPosition > Position.Y - 112 * 2)
            {
                // Source height is length/4 at scale 4, so the drawn beam is about length pixels
                // tall starting at startY.
                spriteBatch.Draw(laserBeam1, new Vector2(Position.X-12.0f, startY) - new Vector2(0.0f, 0.0f)
                , new Rectangle(0, 0, 10, (int)length/4), Color.White, 0.0f, Vector2.Zero, new Vector2(4.0f, 4.0f), SpriteEffects.None, Zdepth-0.56f);
            }

        }

        /// <summary>
        /// Draws both emitters at a given position using frame 0 and no beam.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos - new Vector2(44.0f, 0.0f)
                , new Rectangle(0, 0, 26, 9), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.FlipHorizontally, Zdepth);

            spriteBatch.Draw(Sprite, pos - new Vector2(44.0f, 0.0f)
                + new Vector2(0.0f, Size.Y - 36.0f), new Rectangle(0, 0, 26, 9), Color.White, 0.0f, Vector2.Zero, 4.0f, SpriteEffects.None, Zdepth);
        }
        #endregion
    }

}
