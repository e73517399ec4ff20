using Microsoft.Xna.Framework;

namespace SYSAZA
{
    /// <summary>
    /// One remembered object state of Globaler.Objects_Status / BeamDoor_Status: the room, the
    /// object's name (for beam doors, its ON state as text) and its position in that room.
    /// </summary>
    public class ObjectListItem
    {
        public string LevelName;
        public string Name;
        public Vector2 Position;

        public ObjectListItem(string levelName, string name, Vector2 position)
        {
            LevelName = levelName;
            Name = name;
            Position = position;
        }
    }
}
