/*
 * Drives a thrown grenade that explodes on its first contact with a solid tile, a blocking level
 * object or an enemy, or after a delay once stop is set. Each Update call checks the level bounds,
 * records a position trail, animates, and applies drag and gravity. It then moves one axis at a
 * time, so GridCollision and LevelObjectCollision know which axis to push back along. Each
 * collision path places the grenade against the surface and calls Blow, which ends it with a
 * blast, sound and camera shake. In the lifter boss room it can instead land in a zone under the
 * boss and damage it directly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Grenade_Impact : Grenade
    {
        public Grenade_Impact()
        {
            Sprite = Game1.content.Load<Texture2D>("Sprites/Player/Grenades/novaGrenade-5x6-5");
        }

        public override void Blow()
        {
            // Marks the grenade dead first, then adds the explosion and shakes the camera. It also
            // sets Game1.white to a random value from 60 to 79, because Next excludes its upper
            // bound.
            Alive = false;

            Game1.playSoundCue("blank009", Position);

            Game1.explosions.Add(new Explosion_NovaM_PlusDamage(Position));
            Game1.Camera.Shake(8, 0.95f);
            Game1.white = Game1.RandomNumber.Next(60, 80);
        }

        public override void Update(GameTime gameTime)
        {
            // The limits are the camera bounds in 64-pixel units. With cameraBoundsWidthStart 2
            // and cameraBoundsWidth 30, the grenade dies once X passes 2048. Dying here does not
            // call Blow, so no explosion appears.
            if (Position.X < 0 ||
                Position.Y < 0 ||
                Position.X > Game1.CurrentLevel.cameraBoundsWidthStart * 64 + Game1.CurrentLevel.cameraBoundsWidth * 64 ||
                Position.Y > Game1.CurrentLevel.cameraBoundsHeightStart * 64 + Game1.CurrentLevel.cameraBoundsHeight * 64)
            {
                Alive = false;
            }

            // This is a ring buffer of past positions. The index runs 0 to 8 and wraps, so
            // oldPositions needs at least nine slots.
            oldPositions[oldPosInt] = Position;
            oldPosInt++;
            if (oldPosInt > 8)
            {
                oldPosInt = 0;
            }

            animTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Advances one of four frames each time more than 83 ms have piled up. Resetting the
            // timer to 0 drops the remainder.
            if (animTimer > 83f)
            {
                animTimer = 0;
                frame++;
                if (frame > 3)
                {
                    frame = 0;
                }
            }

            // timer counts Update calls, not milliseconds, and only while stop is set. Counting
            // from 0, Blow runs on the 61st stopped call.
            if (stop)
            {
                timer++;
            }

            // Automatic blowing
            if (timer > 60)
            {
                Blow();
            }

            if (Alive && !stop)
            {
                Rotation += RotationSpeed;
                // Both ifs run in the same call. A speed under 0.05, such as 0.03, drops to -0.02
                // and is raised straight back to 0.03, while larger speeds lose 0.05 per call.
                // Rotation below follows the same pattern with steps of 0.1.
                if (Velocity.X > 0)
                {
                    Velocity.X -= 0.05f;
                }
                if (Velocity.X < 0)
                {
                    Velocity.X += 0.05f;
                }
                // Gravity adds 0.5 until Y velocity reaches 15, so starting from 14.8 it can end
                // at 15.3.
                if (Velocity.Y < 15)
                    Velocity.Y += 0.5f;
                if (Rotation > 0)
                {
                    Rotation -= 0.1f;
                }
                if (Rotation < 0)
                {
                    Rotation += 0.1f;
                }

                // Moving and resolving X before Y lets each collision check push out along the
                // axis that just moved.
                Position.X += Velocity.X;
                GridCollision("x");
                LevelObjectCollision("x");
                Position.Y += Velocity.Y;
                GridCollision("y");
                LevelObjectCollision("y");
            }

            // This check runs only in the lifter boss room. The casts expect Enemies[0] to be a
            // Boss_Lifter there and would throw InvalidCastException otherwise.
            if (Game1.CurrentLevel.name.Contains("boss-room-lifter") &&
                Game1.CurrentLevel.Enemies.Count > 0)
            {
                if (((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.shootLaser ||
                    ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.shootOrbs ||
                    ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation == Boss_Lifter.Animations.nothing)
                {
                    // The grenade's 16-pixel box must lie wholly inside a 200 by 64 zone that
                    // starts 80 pixels left of and 48 pixels below the boss position.
                    Rectangle rect2 = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

                    Rectangle rect3 = new Rectangle((int)Game1.CurrentLevel.Enemies[0].Position.X - 80, (int)Game1.CurrentLevel.Enemies[0].Position.Y + 48, 200, 16 * 4);

                    if (rect3.Contains(rect2))
                    {
                        // This hit skips Blow, so the grenade makes no explosion or sound. Instead
                        // the boss switches to grenadeExploded, restarts its animation and laser
                        // timers, and loses 10 health.
                        Alive = false;

                        ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).currentAnimation = Boss_Lifter.Animations.grenadeExploded;
                        Game1.CurrentLevel.Enemies[0].Timer = 0;
                        Game1.CurrentLevel.Enemies[0].Frame = 0;
                        Game1.CurrentLevel.Enemies[0].Health -= 10;
                        ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).laserTimer = 0;
                        ((Boss_Lifter)Game1.CurrentLevel.Enemies[0]).laserRotation2 = 0;
                    }
                }
            }

            Rectangle myRectangle2 = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
            {
                Rectangle rects;

                // Boss_Enforcer gets a smaller hitbox, trimmed 40 pixels on each side and 56 off
                // the top. For Size 200x160 at (500, 400), the box is (440, 376, 120, 104) rather
                // than (400, 320, 200, 160).
                if (Game1.CurrentLevel.Enemies[i].GetType().Name == "Boss_Enforcer")
                {
                    rects =
                        new Rectangle(
                            (int)Game1.CurrentLevel.Enemies[i].Position.X - (int)Game1.CurrentLevel.Enemies[i].Size.X / 2 + 40,
                            (int)Game1.CurrentLevel.Enemies[i].Position.Y - (int)Game1.CurrentLevel.Enemies[i].Size.Y / 2 + 56,
                            (int)Game1.CurrentLevel.Enemies[i].Size.X - 80,
                            (int)Game1.CurrentLevel.Enemies[i].Size.Y - 56);
                }
                else
                {
                    rects =
                        new Rectangle(
                            (int)Game1.CurrentLevel.Enemies[i].Position.X - ((int)Game1.CurrentLevel.Enemies[i].Size.X / 2),
                            (int)Game1.CurrentLevel.Enemies[i].Position.Y - ((int)Game1.CurrentLevel.Enemies[i].Size.Y / 2),
                            (int)Game1.CurrentLevel.Enemies[i].Size.X,
                            (int)Game1.CurrentLevel.Enemies[i].Size.Y);
                }

                // Blow is called only while the grenade is still alive, so touching several
                // enemies, or exploding earlier this frame, makes no extra explosion.
                if (Alive && myRectangle2.Intersects(rects))
                {
                    Blow();
                }
            }
        }

        public override void GridCollision(string xy)
        {
            // Grid_Collision is indexed [row, column], so dimension 0 is the height.
            int gridHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gridWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            // Scans only a three-by-three block of tiles around the grenade, clamped to the grid.
            // For example, with 64-pixel tiles and X = 130, the columns checked are 1 to 3.
            int sx = (int)(Position.X / Game1.TileSize) - 1;
            int ex = (int)(Position.X / Game1.TileSize) + 2;
            int sy = (int)(Position.Y / Game1.TileSize) - 1;
            int ey = (int)(Position.Y / Game1.TileSize) + 2;

            if (sx < 0)
            {
                sx = 0;
            }
            if (ex > gridWidth)
            {
                ex = gridWidth;
            }
            if (sy < 0)
            {
                sy = 0;
            }
            if (ey > gridHeight)
            {
                ey = gridHeight;
            }

            // This is a 20-pixel box centred on the grenade.
            Rectangle thisrect = new Rectangle((int)(Position.X - 2.5 * 4), (int)(Position.Y - 2.5 * 4), 5 * 4, 5 * 4);

            for (int g = sy; g < ey; g++)
            {
                for (int h = sx; h < ex; h++)
                {
                    // Tile 1 is solid. Tile 2 only counts when the tile above is 0, or in row 0.
                    if (Game1.CurrentLevel.Grid_Collision[g, h] == 1 ||
                        (Game1.CurrentLevel.Grid_Collision[g, h] == 2 && (g == 0 || Game1.CurrentLevel.Grid_Collision[g - 1, h] == 0)))
                    {
                        Rectangle rect = new Rectangle(h * Game1.TileSize, g * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                        if (thisrect.Intersects(rect))
                        {
                            if (xy == "x")
                            {
                                // If the grenade centre is more than 16 pixels right of the tile's
                                // left edge, it counts as a hit from the right and is placed 20
                                // pixels past the right edge. Otherwise it is placed 20 pixels
                                // before the left edge. Every overlap ends in Blow.
                                if (Position.X - 4 * 4 > h * Game1.TileSize)
                                {
                                    Position.X = h * Game1.TileSize + Game1.TileSize + 5 * 4;
                                    Blow();
                                }
                                else
                                {
                                    Position.X = h * Game1.TileSize - 5 * 4;
                                    Blow();
                                }
                            }
                            else
                            {
                                // The same rule applies vertically, except that a hit from above
                                // leaves the centre only 10 pixels over the tile top.
                                if (Position.Y - 4 * 4 > g * Game1.TileSize)
                                {
                                    Position.Y = g * Game1.TileSize + Game1.TileSize + 5 * 4;
                                    Blow();
                                }
                                else
                                {
                                    Position.Y = g * Game1.TileSize - 2.5f * 4;
                                    Blow();
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void LevelObjectCollision(string xy)
        {
            // This box is 16 pixels and centred, while level objects are boxed from their Position
            // as the top-left corner.
            Rectangle myRectangle2 = new Rectangle((int)Position.X - 2 * 4, (int)Position.Y - 2 * 4, 4 * 4, 4 * 4);
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                Rectangle rects =
                    new Rectangle(
                        (int)Game1.CurrentLevel.LevelObjects[i].Position.X,
                        (int)Game1.CurrentLevel.LevelObjects[i].Position.Y,
                        (int)Game1.CurrentLevel.LevelObjects[i].Size.X,
                        (int)Game1.CurrentLevel.LevelObjects[i].Size.Y);

                if (myRectangle2.Intersects(rects) ||
                    myRectangle2.Contains(rects))
                {
                    // && binds tighter than ||, so the ON test applies only to LockDoor. The other
                    // four types block the grenade whatever their state.
                    if (Game1.CurrentLevel.LevelObjects[i] is GrenadeBlock ||
                        Game1.CurrentLevel.LevelObjects[i] is BreakingBlock ||
                        Game1.CurrentLevel.LevelObjects[i] is BeamDoor ||
                        Game1.CurrentLevel.LevelObjects[i] is KeyCardDoor ||
                        Game1.CurrentLevel.LevelObjects[i] is LockDoor &&
                        ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                    {
                        if (xy == "x")
                        {
                            // The side is chosen by comparing the grenade centre with the object's
                            // centre line. The grenade is then pushed 20 pixels outside that face,
                            // or only 10 above the top, and blows.
                            if (Position.X > Game1.CurrentLevel.LevelObjects[i].Position.X +
                                             Game1.CurrentLevel.LevelObjects[i].Size.X / 2)
                            {
                                Position.X = Game1.CurrentLevel.LevelObjects[i].Position.X +
                                             Game1.CurrentLevel.LevelObjects[i].Size.X + 5f * 4;
                                Blow();
                            }
                            else
                            {
                                Position.X = Game1.CurrentLevel.LevelObjects[i].Position.X - 5f * 4;
                                Blow();
                            }
                        }
                        else
                        {
                            if (Position.Y > Game1.CurrentLevel.LevelObjects[i].Position.Y +
                                             Game1.CurrentLevel.LevelObjects[i].Size.Y / 2)
                            {
                                Position.Y = Game1.CurrentLevel.LevelObjects[i].Position.Y +
                                             Game1.CurrentLevel.LevelObjects[i].Size.Y + 5f * 4;
                                Blow();
                            }
                            else
                            {
                                Position.Y = Game1.CurrentLevel.LevelObjects[i].Position.Y - 2.5f * 4;
                                Blow();
                            }
                        }
                    }
                }
            }
        }

        public override void Draw(SpriteBatch SpriteBatch)
        {
            base.Draw(SpriteBatch);
        }
    }
}
