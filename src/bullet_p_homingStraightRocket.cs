/*
 * Player missile that flies along a fixed heading given in degrees. It speeds up each update,
 * trails a blue particle, and dies when it leaves the camera view. Each update it also tests
 * active pillar doors and then runs the grid and enemy collision checks. Its death adds particles
 * and two explosions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_HomingStraightRocket : Projectile
    {
        public float rotation = 90;
        private float velocityPower = 5;
        public Bullet_P_HomingStraightRocket(Vector2 position, Vector2 velocity, float startRotation)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/missile-27x12");
            Zdepth = 69 - (Game1.RandomNumber.Next(100) / 100f);
            rotation = startRotation;
            Power = 20;
        }
        public override void KillProjectile(int x, int y)
        {

            MakeParticles(Position, 3);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            Game1.explosions.Add(new Explosion_Boss(Position, 1));
        }

        public override void Update(GameTime gameTime)
        {
            // Speed grows by 0.11 per update from 5 until it is no longer below 30, which takes
            // about 228 updates.
            if(velocityPower<30)
            velocityPower+=.11f;

            // rotation is never changed here, so the missile flies in a straight line.
            Position += AngleToVector(MathHelper.ToRadians(rotation)) * velocityPower;

            for (int i = 0; i < 1; i++)
            {
                // The loop runs once, so it adds one particle per update.
                Game1.particles.Add(new Particle(Position, new Vector2(0, -1), Game1.RandomNumber.Next(1, 3), Game1.RandomNumber.Next(1, 3),
                    Game1.RandomNumber.Next(222, 255), new Color(60, 180, 235), 1, "square", Game1.RandomNumber.Next(6000, 7000) / 100f, 5));
            }

            if (Position.X > Game1.Camera.ViewArea.Right ||
    Position.X < Game1.Camera.ViewArea.Left ||
     Position.Y > Game1.Camera.ViewArea.Bottom ||
      Position.Y < Game1.Camera.ViewArea.Top)
                Alive = false;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 55)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                    Frame = 0;
            }

             #region Pillar collisions
            // The missile hitbox is 16x16 and centred on Position. Each pillar door that is ON
            // counts as a box 64 wide and Size.Y tall, starting at the door's Position.
            Rectangle missileRec = new Rectangle((int)(Position.X - 8),
            (int)(Position.Y - 8), 16, 16);

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            if (Game1.CurrentLevel.LevelObjects[i] is PillarDoor && ((PillarDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
            {
                Rectangle pillarDoorRec = new Rectangle((int)(Game1.CurrentLevel.LevelObjects[i].Position.X), (int)(Game1.CurrentLevel.LevelObjects[i].Position.Y), 64, (int)(Game1.CurrentLevel.LevelObjects[i].Size.Y));
                // The loop keeps going after a hit, so overlapping two active doors calls
                // KillProjectile once for each door.
                if (missileRec.Intersects(pillarDoorRec))
                {
                    KillProjectile(0, 0);
                    Game1.playSoundCue("bulletDeflect", Position);
                }
            }
            #endregion

            GridCollision();
            EnemyCollision();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The sprite is rotated by rotation minus 90 degrees, so a rotation of 90 draws it
            // unrotated. Origin (14, 6) roughly centres the 27x12 frame.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 27, 0, 27, 12), new Color(255, 255, 255), MathHelper.ToRadians(rotation) - MathHelper.ToRadians(90), new Vector2(14, 6), 4, SpriteEffects.None, Zdepth);
        }
    }
}
