/*
 * An enemy bolt moves in a straight line by a fixed velocity each update and cycles through four
 * animation frames on a timer. It dies when it leaves the camera view, and it hurts the player on
 * contact. Update moves it, checks the view, tests the player's box, then runs GridCollision and
 * turns the sprite to match its direction. KillProjectile spawns particles and a small explosion,
 * then clears Alive.
 */
namespace SYSAZA
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;

  internal class Bullet_E_SweeperBotBolt : Projectile
  {
    private float bulletRot;
    private SpriteEffects sE;

    public Bullet_E_SweeperBotBolt(Vector2 position, Vector2 velocity)
    {
      this.Position = position;
      this.Velocity = velocity;
      // Depth falls in (68.01, 69], so bolts drawn together sit on slightly different layers; for
      // example, Next returning 37 gives 68.63.
      this.Zdepth = 69f - (float) Game1.RandomNumber.Next(100) / 100f;
      this.Power = 4;
    }

    public override void KillProjectile(int x, int y)
    {
      this.MakeParticles(this.Position, 3);
      Game1.explosions.Add((Explosion) new Explosion_SmallCircle(this.Position));
      this.Alive = false;
    }

    public override void Update(GameTime gameTime)
    {
      this.Timer += (float) gameTime.ElapsedGameTime.Milliseconds;
      // Frame advances after more than 80 ms of elapsed time and wraps after 3, giving frames 0 to
      // 3.
      if ((double) this.Timer > 80.0)
      {
        this.Timer = 0.0f;
        ++this.Frame;
        if (this.Frame > 3)
          this.Frame = 0;
      }
      this.Position += this.Velocity;
      if ((double) this.Position.X > (double) Game1.Camera.ViewArea.Right || (double) this.Position.X < (double) Game1.Camera.ViewArea.Left || ((double) this.Position.Y > (double) Game1.Camera.ViewArea.Bottom || (double) this.Position.Y < (double) Game1.Camera.ViewArea.Top))
        this.Alive = false;
      // Hits are tested only while the player's damage and death timers are both below 1.
      if (Game1.player.damageTimer < 1 && (double) Game1.player.deathTimer < 1.0)
      {
        // The player box is 52x64 and starts 6 px right of the player position; the bolt uses a
        // 5x5 box at its own position.
        Rectangle rectangle1 = new Rectangle((int) Game1.player.position.X + 6, (int) Game1.player.position.Y, 52, 64);
        Rectangle rectangle2 = new Rectangle((int) this.Position.X, (int) this.Position.Y, 5, 5);
        if (rectangle1.Intersects(rectangle2))
        {
          this.KillProjectile(0, 0);
          // Knockback follows the bolt's travel: a leftward bolt throws the player to (-10, -5),
          // any other bolt to (10, -5).
          Vector2 knockback = !((double) this.Velocity.X < 0.0) ? new Vector2(10f, -5f) : new Vector2(-10f, -5f);
          Game1.player.DamagePlayer(2, knockback, 0);
        }
      }
      this.GridCollision();
      this.sE = SpriteEffects.None;
      this.bulletRot = 0.0f;
      // Comparing squared components finds the dominant axis without Abs; a mostly vertical bolt
      // is turned a quarter turn (1.57 rad).
      if ((double) this.Velocity.Y * (double) this.Velocity.Y > (double) this.Velocity.X * (double) this.Velocity.X)
        this.bulletRot = 1.57f;
      if ((double) this.Velocity.X < 0.0)
        this.sE = SpriteEffects.FlipHorizontally;
      if ((double) this.Velocity.Y < 0.0)
        this.sE |= SpriteEffects.FlipHorizontally;
    }

    public override void Draw(SpriteBatch spriteBatch)
    {
      // Origin (5, 3) is the centre of the 10x6 source rectangle, so rotation and the 4x scale
      // pivot on the bolt position, which is truncated to whole pixels.
      spriteBatch.Draw(Game1.Texturer.be_sweeper, new Vector2((float) (int) this.Position.X, (float) (int) this.Position.Y), new Rectangle?(new Rectangle(0, 0, 10, 6)), new Color((int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue), this.bulletRot, new Vector2(5f, 3f), 4f, this.sE, this.Zdepth);
    }
  }
}
