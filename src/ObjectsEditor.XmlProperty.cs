/*
 * Builds one property element for the objects editor, holding a name and value as attributes.
 */
using Microsoft.Xna.Framework;

#region Using Statements

using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml;


#endregion
namespace SYSAZA
{
    public partial class ObjectsEditor
    {
        #region Private Methods
        /// <summary>
        /// Returns the element unattached; CreateElement does not insert it, so the caller must
        /// append it to a node of xDoc.
        /// </summary>
        private System.Xml.XmlElement createObjectProperty(XmlDocument xDoc, string name, string value)
        {
            XmlElement ele = xDoc.CreateElement("property");
            ele.SetAttribute("name", name);
            ele.SetAttribute("value", value);
            return ele;
        }
        #endregion
    }

}
