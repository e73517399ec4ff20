/*
 * An enemy grenade arcs under drag and gravity, leaves a fading red trail, and explodes once stop
 * is set. Update kills it outside the level's camera bounds and records positions into a nine-slot
 * ring buffer. It animates six frames and moves one axis at a time with grid and object collision,
 * then calls Blow while stop holds. Blow damages the player inside a 192-pixel square and adds a
 * nova explosion and sound. It also makes exploding barrels and grenade blocks in that square die.
 */
namespace SYSAZA
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;
  using System;

  public class Grenade_EnemySmashNShoot : Grenade
  {
    public Grenade_EnemySmashNShoot()
    {
      this.Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SmashNShoot/spinning-bomb-16x16-6");
    }

    public override void Blow()
    {
      // Alive is cleared first; the rest of the blast still runs in full during this call.
      this.Alive = false;
      // The blast square reaches 96 px each way from the grenade position; the player target is a
      // 64x64 box at the player position.
      Rectangle blastArea = new Rectangle((int) this.Position.X - 96, (int) this.Position.Y - 96, 192, 192);
      Rectangle target = new Rectangle((int) Game1.player.position.X, (int) Game1.player.position.Y, 64, 64);
      if (blastArea.Intersects(target) || blastArea.Contains(target))
      {
        // The player's centre is position.X + 32; a player right of the grenade is knocked to (10,
        // -12), otherwise to (-10, -12).
        if ((double) Game1.player.position.X + 32.0 > (double) this.Position.X)
          Game1.player.DamagePlayer(2, new Vector2(10f, -12f), 0);
        else
          Game1.player.DamagePlayer(2, new Vector2(-10f, -12f), 0);
      }
      Explosion_Enemy_NovaSmall explosionEnemyNovaSmall = new Explosion_Enemy_NovaSmall(this.Position);
      explosionEnemyNovaSmall.bulletDamage = 10;
      Game1.explosions.Add((Explosion) explosionEnemyNovaSmall);
      Game1.playSoundCue("explosion_grenadeFrag", this.Position);
      // Each live level object whose position and size box overlaps the blast is checked, but only
      // ExplodingBarrel and GrenadeBlock react, through Die.
      for (int index = 0; index < Game1.CurrentLevel.LevelObjects.Count; ++index)
      {
        if (Game1.CurrentLevel.LevelObjects[index].Alive)
        {
          target = new Rectangle((int) Game1.CurrentLevel.LevelObjects[index].Position.X, (int) Game1.CurrentLevel.LevelObjects[index].Position.Y, (int) Game1.CurrentLevel.LevelObjects[index].Size.X, (int) Game1.CurrentLevel.LevelObjects[index].Size.Y);
          if (blastArea.Intersects(target) || blastArea.Contains(target))
          {
            if (Game1.CurrentLevel.LevelObjects[index] is ExplodingBarrel)
              ((ExplodingBarrel) Game1.CurrentLevel.LevelObjects[index]).Die();
            else if (Game1.CurrentLevel.LevelObjects[index] is GrenadeBlock)
              ((GrenadeBlock) Game1.CurrentLevel.LevelObjects[index]).Die();
          }
        }
      }
    }

    public override void Update(GameTime gameTime)
    {
      // Level bounds are counted in 64-pixel tiles, start plus size; for example, start 0 and
      // width 30 give a right edge of 1920 px.
      if ((double) this.Position.X < 0.0 || (double) this.Position.Y < 0.0 || ((double) this.Position.X > (double) Game1.CurrentLevel.cameraBoundsWidthStart * 64.0 + (double) Game1.CurrentLevel.cameraBoundsWidth * 64.0 || (double) this.Position.Y > (double) Game1.CurrentLevel.cameraBoundsHeightStart * 64.0 + (double) Game1.CurrentLevel.cameraBoundsHeight * 64.0))
        this.Alive = false;
      // oldPosInt cycles 0 to 8, so oldPositions keeps the last nine positions, and oldPosInt then
      // points at the oldest.
      this.oldPositions[this.oldPosInt] = this.Position;
      ++this.oldPosInt;
      if (this.oldPosInt > 8)
        this.oldPosInt = 0;
      this.animTimer += (float) gameTime.ElapsedGameTime.Milliseconds;
      if ((double) this.animTimer > 60.0)
      {
        this.animTimer = 0.0f;
        ++this.frame;
        if (this.frame > 5)
          this.frame = 0;
      }
      if (this.Alive && !this.stop)
      {
        // Horizontal speed moves 0.05 toward zero each update, while vertical speed gains 0.5 per
        // update as gravity until it is no longer below 15.
        if ((double) this.Velocity.X > 0.0)
          this.Velocity.X -= 0.05f;
        if ((double) this.Velocity.X < 0.0)
          this.Velocity.X += 0.05f;
        if ((double) this.Velocity.Y < 15.0)
          this.Velocity.Y += 0.5f;
        // Moving and resolving X before Y lets each collision pass deal with a single axis.
        this.Position.X += this.Velocity.X;
        this.GridCollision("x");
        this.LevelObjectCollision("x");
        this.Position.Y += this.Velocity.Y;
        this.GridCollision("y");
        this.LevelObjectCollision("y");
      }
      // Blow runs in any update where stop is set, after this update's bookkeeping.
      if (!this.stop)
        return;
      this.Blow();
    }

    public override void Draw(SpriteBatch spriteBatch)
    {
      if (!this.stop)
      {
        float trailAlpha = 0.0f;
        // The loop walks the ring from oldest to newest, wrapping slots above 8. Alpha rises 0.1
        // per step from 0.1 to 0.9 and scale from 3.0 to 3.8, so newer trail points are brighter
        // and larger.
        for (int index = this.oldPosInt; index < this.oldPosInt + 9; ++index)
        {
          int slot = index;
          if (slot > 8)
            slot -= 9;
          trailAlpha += 0.1f;
          spriteBatch.Draw(this.Sprite, this.oldPositions[slot], new Rectangle?(new Rectangle(28, 0, 7, 7)), new Color((int) byte.MaxValue, 0, 0) * trailAlpha, MathHelper.ToRadians(this.Rotation), new Vector2(3.5f), (float) (3.0 + (double) (index - this.oldPosInt) / 10.0 * 1.0), SpriteEffects.None, this.ZDepth - 2f + trailAlpha);
        }
      }
      // The source rectangle picks 16x16 frame number frame from a horizontal strip; origin 8
      // centres it, and scale 4 draws it at 64 px.
      spriteBatch.Draw(this.Sprite, this.Position, new Rectangle?(new Rectangle(this.frame * 16, 0, 16, 16)), Color.White, 0.0f, new Vector2(8f), 4f, SpriteEffects.None, this.ZDepth);
    }
  }
}
