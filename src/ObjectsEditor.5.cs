using Microsoft.Xna.Framework;

namespace SYSAZA
{
    public partial class ObjectsEditor
    {
        public void Update(GameTime gameTime) { }
    }
}
