/*
 * Runs a tall enemy built from a vertical stack of five 56-pixel neck segments, one of which is
 * picked at random as the head. Update animates each segment's sideways sway on a millisecond
 * timer and nudges the body toward segment 0's lean. It also applies gravity, resolves tile
 * collisions and keeps the body within Radius of its start. Draw stacks the surviving segments
 * down from the body's top edge, using the same 56-pixel pitch that ProjectileCollision uses to
 * find which segment a shot struck. Destroying a plain segment removes it and shrinks Size.Y by
 * 56, while destroying the head bursts every remaining segment and ends the enemy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace SYSAZA {
  public class CactusBot : Enemy {
    /// <summary>
    /// One segment of the stack: OffsetPosition is its sideways sway in pixels, added to the body's
    /// X when drawn, OffsetVelocity is the step Update adds to it, and Frame picks the sprite cell
    /// (Update alternates 0 and 1, a hit sets 2).
    /// </summary>
    public class NeckSegment {
      public int OffsetPosition, OffsetVelocity, Health;
      public bool IsHead;
      public int Frame;
      /// <summary>
      /// Each segment starts with 20 health and frame 0; the owner sets IsHead afterwards on one of
      /// them.
      /// </summary>
      public NeckSegment(int xpos, int xvel) {
        OffsetPosition = xpos;
        OffsetVelocity = xvel;
        Health = 20;
        IsHead = false;
        Frame = 0;
      }
    }

    /// <summary>
    /// Texture for whichever segment has IsHead, cut into 20x16 cells, while plain segments use
    /// 19x15 cells of Sprite.
    /// </summary>
    private Texture2D head;
    /// <summary>
    /// Ordered top to bottom: index i occupies the 56-pixel band starting i*56 below the body's top
    /// edge, so removing an entry moves every later segment up one band.
    /// </summary>
    private List<NeckSegment> neckSegs = new List<NeckSegment>();

    public CactusBot(Vector2 pos) {
      Name = "CactusBot";
      Position = pos;
      StartPosition = pos;
      // A height of 280 is five segments of 56 pixels, and each segment removal subtracts 56, so
      // Size.Y / 56 stays the count of segments left.
      Size = new Vector2(64, 280);
      Velocity = new Vector2(0.5f, 1f);
      // Adds a random fraction from 0 to 0.99 to the enemy layer so overlapping enemies get
      // distinct depths.
      Zdepth = Constants.ENEMY + (float)Game1.RandomNumber.Next(100) / 100;
      Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/CactusBot/bodySegment-19x15-2");
      head = Game1.content.Load<Texture2D>("Sprites/Enemies/CactusBot/head-20x16-2");
      Health = 20;
      DamageHeight = 0;
      Frame = 1;
      direction = -1;

      // Starting offsets 0, 8, 0, -8, 0 with alternating velocities put the segments at different
      // points of the sway, so the stack wiggles instead of sliding as one block.
      neckSegs.Add(new NeckSegment(0, 1));
      neckSegs.Add(new NeckSegment(8, -1));
      neckSegs.Add(new NeckSegment(0, -1));
      neckSegs.Add(new NeckSegment(-8, 1));
      neckSegs.Add(new NeckSegment(0, 1));
      // Next(5) returns 0 to 4, so any of the five segments, top or bottom, can become the head.
      neckSegs[Game1.RandomNumber.Next(5)].IsHead = true;
    }

    /// <summary>
    /// Pushes the player away from the bot for 2 damage: when the bot's X is more than 32 pixels
    /// right of the player's position the knockback is (-10, -12), otherwise (10, -12).
    /// </summary>
    public override void onCollision() {
      if (Position.X > Game1.player.position.X + 32f) {
        Game1.player.DamagePlayer(2, new Vector2(-10f, -12f), 0);
      } else {
        Game1.player.DamagePlayer(2, new Vector2(10f, -12f), 0);
      }
    }
    /// <summary>
    /// Every projectile reaching this method plays the damage sound and is consumed, even when its
    /// Y lies below every segment band and nothing is damaged.
    /// </summary>
    public override void ProjectileCollision(Projectile projectile) {
      Game1.playSoundCue("hero_takeDamage", Position);
      projectile.MakeParticles(Position, 0);
      projectile.KillProjectile(0, 0);

      // get the sections
      int bottomPoint = (int)Position.Y - (int)Size.Y / 2;
      // bottomPoint is the Y where segment 0 begins, the same top edge Draw uses, and the loop
      // picks the first segment whose band end, bottomPoint + (i+1)*56, is below the projectile.
      // Example: Position.Y 500 and Size.Y 280 give 360, so a shot at Y 430 fails i=0 (limit 416)
      // and hits i=1 (limit 472).
      for (int i = 0; i < neckSegs.Count; i++) {
        if (projectile.Position.Y < bottomPoint + (i + 1) * 56) {
          neckSegs[i].Health -= projectile.Power;
          // Frame 2 shows the hit cell until Update's next animation step wraps it to 0; setting
          // Timer to 80 brings that step after about 60 more milliseconds instead of 140.
          neckSegs[i].Frame = 2;
          Timer = 80;

          // Damage accumulates per segment, so a segment is destroyed once the Power of shots it
          // took totals 20 or more.
          if (neckSegs[i].Health < 1) {
            // it's dead now.
            if (neckSegs[i].IsHead) {
              // KILLin' TIME!
              Game1.playSoundCue("bot_sweeperDestroyed", Position);
              // Size.Y / 56 is the number of segments left, so one burst appears 24 pixels into
              // the band of every remaining segment.
              for (int y = 0; y < Size.Y / 56; y++) {
                Vector2 pos = new Vector2(Position.X, (int)(bottomPoint + y * 56 + 24));

                Game1.explosions.Add(new Explosion_SmallCircle(pos));
                // Each burst fires one 10-power trailing bullet to the left and one to the right
                // at speed 8.
                Bullet_E_RedMedium bullet_E_RedMedium = new Bullet_E_RedMedium(pos, new Vector2(-8f, 0f));
                bullet_E_RedMedium.Power = 10;
                bullet_E_RedMedium.trailOn = true;
                Game1.allProjectiles.Add(bullet_E_RedMedium);
                bullet_E_RedMedium = new Bullet_E_RedMedium(pos, new Vector2(8f, 0f));
                bullet_E_RedMedium.Power = 10;
                bullet_E_RedMedium.trailOn = true;
                Game1.allProjectiles.Add(bullet_E_RedMedium);

                // Each giblet gets a random velocity with x from -10 to just under 10 and y from
                // -7 to -3.1 (upward), a random value from -18 to 17 and another from 52 to just
                // under 70; only the last argument differs between the six.
                Game1.giblets.Add(new Giblet(pos + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 251));
                Game1.giblets.Add(new Giblet(pos + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 253));
                Game1.giblets.Add(new Giblet(pos + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 254));
                Game1.giblets.Add(new Giblet(pos + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 256));
                Game1.giblets.Add(new Giblet(pos + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 258));
                Game1.giblets.Add(new Giblet(pos + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 259));
              }

              // Returning here skips the single-segment removal below, so the head entry is never
              // taken out of neckSegs.
              Alive = false;
              return;
            }

            // explode the one segment
            Vector2 pos2 = new Vector2(Position.X, (int)(bottomPoint + i * 56 + 24));

            // Same burst as for one segment in the head's death, but with ten giblets and the
            // sound played at the segment instead of the body.
            Game1.explosions.Add(new Explosion_SmallCircle(pos2));
            Game1.playSoundCue("bot_sweeperDestroyed", pos2);
            Bullet_E_RedMedium bullet_E_RedMedium2 = new Bullet_E_RedMedium(pos2, new Vector2(-8f, 0f));
            bullet_E_RedMedium2.Power = 10;
            bullet_E_RedMedium2.trailOn = true;
            Game1.allProjectiles.Add(bullet_E_RedMedium2);
            bullet_E_RedMedium2 = new Bullet_E_RedMedium(pos2, new Vector2(8f, 0f));
            bullet_E_RedMedium2.Power = 10;
            bullet_E_RedMedium2.trailOn = true;
            Game1.allProjectiles.Add(bullet_E_RedMedium2);

            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 250));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 251));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 252));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 253));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 254));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 255));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 256));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 257));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 258));
            Game1.giblets.Add(new Giblet(pos2 + new Vector2(0, 0), new Vector2((float)(Game1.RandomNumber.Next(-100, 100) / 10f), (float)(Game1.RandomNumber.Next(-70, -30) / 10f)), 32, 32, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 70) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 259));

            // The break below ends the loop right after this removal, so no shifted index is read
            // again; shrinking Size.Y by 56 keeps the band maths in step, and with Position.Y
            // unchanged the body is 28 pixels shorter at each end until gravity settles it back
            // down.
            neckSegs.RemoveAt(i);
            Size.Y -= 56;

          }
          // Only the first matching segment takes the hit, so one projectile damages at most one
          // segment.
          break;
        }
      }

    }
    public override void Update(GameTime gameTime) {
      if (Size.Y > 1) {
        Timer += gameTime.ElapsedGameTime.Milliseconds;
        // Timer counts milliseconds; each step past 140 toggles frames, moves each offset by its
        // velocity and reverses the velocity once the offset leaves -7..7. Example: offset 7 with
        // velocity 1 becomes 8 and flips, then walks back through 7 down to -8, so offsets swing
        // between -8 and 8.
        if (Timer > 140f) {
          for (int i = 0; i < neckSegs.Count; i++) {
            neckSegs[i].Frame += 1;
            if (neckSegs[i].Frame > 1) {
              neckSegs[i].Frame = 0;
            }
            neckSegs[i].OffsetPosition += neckSegs[i].OffsetVelocity;
            if (neckSegs[i].OffsetPosition > 7 || neckSegs[i].OffsetPosition < -7) {
              neckSegs[i].OffsetVelocity *= -1;
            }
          }
          // The body creeps half a pixel per step toward the side segment 0 leans to; neckSegs[0]
          // exists because the head entry is never removed.
          if (neckSegs[0].OffsetPosition > 0) {
            Position.X += 0.5f;
          } else {
            Position.X -= 0.5f;
          }
          Timer = 0f;
          Frame += 1;
          if (Frame > 1) {
            Frame = 0;
          }
        }
        // Gravity adds 0.5 per update until the fall speed reaches 10; from 0 or 1 in steps of 0.5
        // it stops exactly at 10.
        if (Velocity.Y < 10f) {
          Velocity.Y += 0.5f;
        }
        Position.Y += Velocity.Y;

        // Collision
        int GridCollisionHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
        int GridCollisionWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);
        // Only tiles within 2 columns and 4 rows of the body's centre tile are tested, with the
        // window clamped to the grid, which is indexed [row, column].
        int startX = (int)(Position.X / Game1.TileSize) - 2;
        int endX = (int)(Position.X / Game1.TileSize) + 2;
        int startY = (int)(Position.Y / Game1.TileSize) - 4;
        int endY = (int)(Position.Y / Game1.TileSize) + 4;
        if (startX < 0) {
          startX = 0;
        }
        if (endX > GridCollisionWidth) {
          endX = GridCollisionWidth;
        }
        if (startY < 0) {
          startY = 0;
        }
        if (endY > GridCollisionHeight) {
          endY = GridCollisionHeight;
        }

        // vertical collision
        Rectangle rectangle_Bot = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
        for (int y = startY; y < endY; y++) {
          for (int x = startX; x < endX; x++) {
            // Types 1, 5 and 6 block from every side: if the body's top edge is below the tile's
            // top the bot struck it from underneath and is placed just below it, otherwise its
            // bottom edge is set on the tile's top; both stop the fall.
            if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6) {
              Rectangle rectangle_Tile = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
              if (rectangle_Bot.Intersects(rectangle_Tile)) {
                if (Position.Y - Size.Y / 2f > y * Game1.TileSize) {
                  Velocity.Y = 0f;
                  Position.Y = (float)(y * Game1.TileSize + Game1.TileSize) + Size.Y / 2f;
                } else {
                  Position.Y = (float)(y * Game1.TileSize) - Size.Y / 2f;
                  Velocity.Y = 0f;
                }
              }
            }
            // one way platform
            if (Game1.CurrentLevel.Grid_Collision[y, x] == 2 && (y == 0 || Game1.CurrentLevel.Grid_Collision[y - 1, x] != 2)) {
              Rectangle rectangle_Tile = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
              if (rectangle_Bot.Intersects(rectangle_Tile) && !(Position.Y - Size.Y / 2f > y * Game1.TileSize)) {
                Position.Y = (float)(y * Game1.TileSize) - Size.Y / 2f;
                Velocity.Y = 0f;
              }
            }
          }
        }
        // The vertical pass runs at the old X; the rectangle is rebuilt after moving so the
        // horizontal pass sees both changes.
        Position.X += Velocity.X;

        // horizontal collision
        rectangle_Bot = new Rectangle((int)Position.X - (int)Size.X / 2, (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);
        for (int y = startY; y < endY; y++) {
          for (int x = startX; x < endX; x++) {
            if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || Game1.CurrentLevel.Grid_Collision[y, x] == 5 || Game1.CurrentLevel.Grid_Collision[y, x] == 6) {
              Rectangle rectangle_Tile = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
              if (rectangle_Bot.Intersects(rectangle_Tile)) {
                // A wall pushes the body out on the side its centre is on and sets a walking speed
                // of 0.5 away from the tile.
                if (Position.X > (x * Game1.TileSize)) {
                  Position.X = (float)(x * Game1.TileSize + Game1.TileSize) + Size.X / 2f;
                  Velocity.X = 0.5f;
                } else {
                  Position.X = (float)(x * Game1.TileSize) - Size.X / 2f;
                  Velocity.X = -0.5f;
                }
              }
            }
          }
        }

        // X is then clamped to Radius either side of StartPosition.X and the walking direction
        // reversed, so the bot paces within that band.
        if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius) {
          if (Position.X > StartPosition.X + Radius) {
            Position.X = StartPosition.X + Radius;
          }
          if (Position.X < StartPosition.X - Radius) {
            Position.X = StartPosition.X - Radius;
          }
          Velocity.X *= -1f;
        }
        Se = SpriteEffects.None;

        base.Update(gameTime);
      } else {
        Die();
      }
    }
    public override void Die() {
      Alive = false;
    }
    /// <summary>
    /// Draws a fixed five-segment body starting 140 (half of 280) above poss, with no head cell and
    /// no sway, however many segments are left.
    /// </summary>
    public override void Draw(SpriteBatch spriteBatch, Vector2 poss) {
      for (int i = 0; i < 5; i++) {
        spriteBatch.Draw(Sprite, new Vector2((int)poss.X, (int)poss.Y + i * 56 - 140), new Rectangle(0, 0, 19, 15), Color.White, 0f, new Vector2(10f, 1), 4f, Se, Zdepth - (i / 10f));
      }
    }
    public override void Draw(SpriteBatch spriteBatch) {
      // Each segment sits 56 below the previous one from the top edge, shifted by its sway; at
      // scale 4 the cells are 60 or 64 pixels tall, so neighbours overlap, and depth drops by 0.1
      // per index to give each its own layer.
      for (int i = 0; i < neckSegs.Count; i++) {
        if (neckSegs[i].IsHead) {
          spriteBatch.Draw(head, new Vector2((int)Position.X + neckSegs[i].OffsetPosition, (int)Position.Y + i * 56 - ((int)Size.Y / 2)), new Rectangle(neckSegs[i].Frame * 20, 0, 20, 16), Color.White, 0f, new Vector2(10f, 2), 4f, Se, Zdepth - (i / 10f));
        } else {
          spriteBatch.Draw(Sprite, new Vector2((int)Position.X + neckSegs[i].OffsetPosition, (int)Position.Y + i * 56 - ((int)Size.Y / 2)), new Rectangle(neckSegs[i].Frame * 19, 0, 19, 15), Color.White, 0f, new Vector2(10f, 1), 4f, Se, Zdepth - (i / 10f));
        }
      }
    }
  }
}
