/*
 * Enemy mortar shell that arcs upward, slows horizontally and bursts into three smaller shells
 * when it dies. Update moves the shell, then adds falling speed and horizontal drag, checks active
 * PillarDoor objects, enemies and the grid, and detonates on its own once it falls faster than 2
 * per update. KillProjectile adds particles, a small explosion and a sound, then queues three
 * Bullet_E_InsideMortar fragments in Game1.allProjectiles, drawn just behind the shell.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    class Bullet_E_Mortar : Projectile
    {
        public Bullet_E_Mortar(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Mortar/motar-shell-6x6");
            // Next(100) gives 0 to 99, so the depth falls between 68.01 and 69, giving each shell
            // its own layer.
            Zdepth = 69f - (Game1.RandomNumber.Next(100) / 100f);
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 3);//Green Particles
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;

            Game1.playSoundCue("blank053", Position);
            //Create 3 Bullets
            Bullet_E_InsideMortar b2 = new Bullet_E_InsideMortar(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, -4), -3));
            // The fragments share the burst point and an upward Y speed of -3; b2 goes left at -7
            // to -5, b3 straight up, and b4 right at 5 to 7.
            Bullet_E_InsideMortar b3 = new Bullet_E_InsideMortar(Position + new Vector2(0, 0), new Vector2(0, -3));
            Bullet_E_InsideMortar b4 = new Bullet_E_InsideMortar(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(5, 8), -3));

            //Z bug fix
            b2.Zdepth = Zdepth - (Game1.RandomNumber.Next(10, 100) / 100f);
            // Each fragment gets its own random offset of 0.10 to 0.99 below the parent's depth.
            b3.Zdepth = Zdepth - (Game1.RandomNumber.Next(10, 100) / 100f);
            b4.Zdepth = Zdepth - (Game1.RandomNumber.Next(10, 100) / 100f);

            Game1.allProjectiles.Add(b2);
            Game1.allProjectiles.Add(b3);
            Game1.allProjectiles.Add(b4);
        }

        public override void Update(GameTime gameTime)
        {
            // Position moves by the old velocity before this update's speed changes are applied.
            Position += Velocity;

            if (Velocity.Y < 3)
            {
                // Falling speed builds by 0.2 per update and stops growing at 3; a shell launched
                // with Y speed -3 reaches its apex after about 15 updates.
                Velocity.Y += 0.2f;
            }

            if (Velocity.X > 0)
            {
                // Horizontal speed loses 0.02 per update toward zero, in either direction.
                Velocity.X -= 0.02f;
            }

            if (Velocity.X < 0)
            {
                Velocity.X += 0.02f;
            }


            // 10x10 hit box centred on Position.
            Rectangle iRect = new Rectangle((int)Position.X - 5, (int)Position.Y - 5, 10, 10);

            //Check for LevelObject Collisions
            for (int o = 0; o < Game1.CurrentLevel.LevelObjects.Count; o++)
            {
                if (Game1.CurrentLevel.LevelObjects[o] is PillarDoor)
                {
                    if (((PillarDoor)Game1.CurrentLevel.LevelObjects[o]).ON)
                    {
                        // An active door's box is 64 wide and takes its height from the door's
                        // Size.Y.
                        Rectangle tRect = new Rectangle((int)Game1.CurrentLevel.LevelObjects[o].Position.X, (int)Game1.CurrentLevel.LevelObjects[o].Position.Y, 64, (int)Game1.CurrentLevel.LevelObjects[o].Size.Y);
                        if (iRect.Intersects(tRect))
                        {
                            KillProjectile(0, 0);
                            Game1.playSoundCue("bulletDeflect", Position);
                        }
                    }
                }
            }
            

            //check for enemy collisions
            EnemyUpdate();

            //check for grid collisions
            GridCollision();

            // With a launch speed of -3, Y passes 2 after about 25 to 26 updates, so the shell
            // bursts on its way down even if it hits nothing.
            if (Velocity.Y > 2)
            {
                KillProjectile(0, 0);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects spriteEffect = SpriteEffects.None;

            if (Velocity.X < 0)
            {
                // The sprite is mirrored while moving left.
                spriteEffect = SpriteEffects.FlipHorizontally;
            }

            // Drawn at four times scale around origin (4,4), with the position cut to whole
            // pixels.
            spriteBatch.Draw(Sprite,
                new Vector2((int)Position.X, (int)Position.Y),
                null,
                Color.White, 0, new Vector2(4),
                4, spriteEffect, Zdepth);
        }
    }
}
