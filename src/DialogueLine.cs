using Microsoft.Xna.Framework;

namespace SYSAZA
{
    /// <summary>
    /// One spoken line queued in Game1's dialogueQueue; fields are public and copied as given by
    /// the constructor.
    /// </summary>
    public class DialogueLine //use this value to add conversations to the dialogueQueue in Game1
    {
        public string name; //name of talker
        public string line; //what's being said
        public Vector2 position; //where to draw text. Use this vector2 plus one of the below to pass position that you want people to talk from
        public Vector2 otherPosition; //"aim" character at this position if they're not speaking
        public bool isPlayer; //if the player is speaking
        /// <summary>
        /// Free-use value carried with the line; this record gives it no meaning of its own.
        /// </summary>
        public int integerTrigger; //whatever you want it to be. could be for a box in the lower corner or something

        public DialogueLine(string name, string line, Vector2 position, Vector2 otherPosition, bool isPlayer, int intTrigger)
        {
            this.name = name;
            this.line = line;
            this.position = position;
            this.otherPosition = otherPosition;
            this.isPlayer = isPlayer;
            this.integerTrigger = intTrigger;
        }

    }
}
