/*
 * Drives a rail-mounted claw that slides back and forth along a fixed span, drops its claw, plays
 * a five-frame grab, raises it again and resumes sliding. Update steps a four-state machine held
 * in state, with height as the claw's drop distance shared with Draw. On every update, in any
 * state, it damages the player when the claw's box overlaps them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA {
  public class ClawBot : Enemy {
    private Texture2D cable, topComponent, ceilingMount, clawCable;

    /// <summary>
    /// startX is the left end of the sliding span and width its length; the rail and mounts are
    /// drawn across the same span.
    /// </summary>
    public int width = 256, startX;
    private int height, state = 0, clawFrame = 0;
    /// <summary>
    /// Counted in updates, not milliseconds: the number of sliding updates before the claw drops,
    /// 90 at first.
    /// </summary>
    private int waitTimer = 90;

    public ClawBot(Vector2 position) {
      Name = "ClawBot";
      Position = position;
      StartPosition = position;
      Velocity = new Vector2(1f, 0f);
      Size = new Vector2(64, 64);
      Zdepth = 65 + (Game1.RandomNumber.Next(1000) / 1000f);
      Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/ClawBot/claw-46x48-5");
      cable = Game1.content.Load<Texture2D>("Sprites/Enemies/ClawBot/cableSegment-9x10-10");
      topComponent = Game1.content.Load<Texture2D>("Sprites/Enemies/ClawBot/topComponent-18x19-2");
      ceilingMount = Game1.content.Load<Texture2D>("Sprites/Enemies/ClawBot/ceiling-mount-14x12-2");
      clawCable = Game1.content.Load<Texture2D>("Sprites/Enemies/ClawBot/clawCable");
      startX = (int)position.X;
      // Used as the drop depth: height rises in steps of 10 until it is at least 168, so it stops
      // at 170.
      Radius = 168;
    }
    /// <summary>
    /// Empty body, so projectile hits do nothing to this enemy here.
    /// </summary>
    public override void ProjectileCollision(Projectile projectile) {
    }
    public override void Update(GameTime gameTime) {
      if (state == 0) {
        // just moving back and forth
        Position += Velocity;
        // Reverses once X passes either end of the span from startX to startX + width - 60, so one
        // step can carry it just past an end before the flip.
        if (Position.X < startX || Position.X > startX + width - 60) {
          Velocity *= -1;
        }
        if (waitTimer > 0) {
          waitTimer--;
        } else {
          state = 1;
        }
      } else if (state == 1) {
        // lowering the claw
        if (height < Radius) {
          height += 10;
        } else {
          // Reaching full depth resets Timer and both frame counters so the grab starts from its
          // first cell.
          state = 2;
          Timer = 0;
          Frame = 0;
          clawFrame = 0;
        }
      } else if (state == 2) {
        // playing with the claw
        Timer += gameTime.ElapsedGameTime.Milliseconds;
        // A new claw frame comes each time more than 60 milliseconds pass; after frame 4 it
        // returns to 0 and the claw starts rising, so the grab lasts five steps.
        if (Timer > 60) {
          clawFrame++;
          Timer = 0;
          if (clawFrame > 4) {
            clawFrame = 0;
            state = 3;
          }
        }
      } else if (state == 3) {
        // returning the claw
        if (height > 0) {
          height -= 10;
        } else {
          state = 0;
          // Next(60, 120) gives 60 to 119 sliding updates before the next drop.
          waitTimer = Game1.RandomNumber.Next(60, 120);
        }
      }
      
      // The 64x64 box has its top-left at the body's position plus the drop, and it is tested in
      // every state, so the raised claw also hurts while sliding; damage is 4 with no knockback.
      Rectangle ClawRect = new Rectangle((int)Position.X, (int)Position.Y + height, 64, 64);
      Rectangle PlayerRect = Game1.player.GetRectangle();

      // Claw
      if (ClawRect.Intersects(PlayerRect)) {
        Game1.player.DamagePlayer(4, new Vector2(0f), 0);
      }
    }
    public override void Draw(SpriteBatch spriteBatch) {
      // ceiling mounts
      spriteBatch.Draw(ceilingMount, new Vector2(startX, (int)Position.Y) + new Vector2(width, -108f), new Rectangle(0, 0, 14, 12), Color.White, 0f, new Vector2(7f, 6f), 4f, SpriteEffects.FlipHorizontally, Zdepth + 0.1f);
      spriteBatch.Draw(ceilingMount, new Vector2(startX, (int)Position.Y) + new Vector2(-60f, -108f), new Rectangle(0, 0, 14, 12), Color.White, 0f, new Vector2(7f, 6f), 4f, SpriteEffects.None, Zdepth + 0.1f);
      // connecting cable
      spriteBatch.Draw(clawCable, Position + new Vector2(0f, -56f), null, Color.White, 0f, new Vector2(3f, 0f), new Vector2(4f, height), SpriteEffects.None, Zdepth - 0.11f);
      // draw the cable
      for (int i = startX - 48; i < startX + width; i += 36) { 
        spriteBatch.Draw(cable, new Vector2(i, Position.Y - 104), new Rectangle(0, 0, 9, 6), Color.White, 0f, new Vector2(4f, 3f), new Vector2(4f, 4f), SpriteEffects.FlipHorizontally, Zdepth - 0.1f);
      }
      // top of claw
      spriteBatch.Draw(topComponent, Position + new Vector2(0f, -132f), new Rectangle(0, 0, 18, 19), Color.White, 0f, new Vector2(9f, 0f), 4f, SpriteEffects.None, Zdepth + 0.1f);
      // claw
      spriteBatch.Draw(Sprite, Position + new Vector2(0f, height), new Rectangle(clawFrame * 46, 0, 46, 48), Color.White, 0f, new Vector2(23f, 14f), 4f, SpriteEffects.None, Zdepth);
    }
    /// <summary>
    /// Same layout at the given position, used as both the span's left end and the claw's position;
    /// the claw is drawn raised in its first frame, while the connecting cable still stretches by
    /// the current height and starts 96 rather than 56 above.
    /// </summary>
    public override void Draw(SpriteBatch spriteBatch, Vector2 position) {
      // ceiling mounts
      spriteBatch.Draw(ceilingMount, position + new Vector2(width, -108f), new Rectangle(0, 0, 14, 12), Color.White, 0f, new Vector2(7f, 6f), 4f, SpriteEffects.FlipHorizontally, Zdepth + 0.1f);
      spriteBatch.Draw(ceilingMount, position + new Vector2(-60f, -108f), new Rectangle(0, 0, 14, 12), Color.White, 0f, new Vector2(7f, 6f), 4f, SpriteEffects.None, Zdepth + 0.1f);
      // connecting cable
      spriteBatch.Draw(clawCable, position + new Vector2(0f, -96f), null, Color.White, 0f, new Vector2(3f, 0f), new Vector2(4f, height), SpriteEffects.None, Zdepth - 0.11f);
      // draw the cable
      for (int i = (int)position.X - 48; i < position.X + width; i += 36) {
        spriteBatch.Draw(cable, new Vector2(i, position.Y - 104), new Rectangle(0, 0, 9, 6), Color.White, 0f, new Vector2(4f, 3f), new Vector2(4f, 4f), SpriteEffects.FlipHorizontally, Zdepth - 0.1f);
      }
      // top of claw
      spriteBatch.Draw(topComponent, position + new Vector2(0f, -132f), new Rectangle(0, 0, 18, 19), Color.White, 0f, new Vector2(9f, 0f), 4f, SpriteEffects.None, Zdepth + 0.1f);
      // claw
      spriteBatch.Draw(Sprite, position + new Vector2(0f, 0f), new Rectangle(0, 0, 46, 48), Color.White, 0f, new Vector2(23f, 14f), 4f, SpriteEffects.None, Zdepth);
    }
  }
}
