/*
 * Level exit with no in-game sprite. During a collision, if the player has moved far enough into
 * it or is elevating, it starts the screen fade and hands Game1 the next level name and this
 * door's number. It draws a translucent black box only in the object editor's debugging view.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class InvisibleDoor : LevelObject
    {
        public string nextLevelName;
        public int doorNumber;
        public int side;

        public InvisibleDoor(int number, Vector2 position, string nextLN)
        {
            Name = "invisibleDoor";
            Position = position;
            Size = new Vector2(64, 192);
            Zdepth = 50.0102f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");
            doorNumber = number;
            nextLevelName = nextLN;
        }

        public override void onCollision(string xy)
        {
            // A 4 by 66 probe at the player's x+60 must overlap a zone that starts 40 pixels into
            // the door and is 34 wide and 194 tall. For example, a player at door.X-20 puts the
            // probe at door.X+40 to +44, which overlaps if the heights meet.
            Rectangle door = new Rectangle((int)Game1.player.position.X + 60, (int)Game1.player.position.Y + 0, 4, 66);
            Rectangle newRoom = new Rectangle((int)Position.X + 40, (int)Position.Y + 0, (int)Size.X - 30, (int)Size.Y + 2);

            if (door.Intersects(newRoom))
            {
                Game1.player.gunOutTimer = 0;
                Game1.player.canInteract = Player.InteractOptions.none;
                Game1.fadeOut = true;
                Game1.fadeNewLevelName = nextLevelName;
                Game1.fadeNewDoorNumber = doorNumber;
                Game1.playSoundCue("doorOpen", Game1.Camera.Center);
            }
            else if (Game1.player.elevating == true)
            {
                Game1.player.gunOutTimer = 0;
                Game1.player.canInteract = Player.InteractOptions.none;
                Game1.fadeOut = true;
                Game1.fadeNewLevelName = nextLevelName;
                Game1.fadeNewDoorNumber = doorNumber;
                Game1.playSoundCue("doorOpen", Game1.Camera.Center);
            }
        }

        /// <summary>
        /// There is no per-frame logic; the door acts only inside onCollision.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Game1.objectEditor.debugging == true)
            {
                spriteBatch.Draw(Sprite, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), new Color(0, 0, 0, 150), 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            spriteBatch.Draw(Sprite, pos, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), new Color(0, 0, 0, 150), 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }

    }
}
