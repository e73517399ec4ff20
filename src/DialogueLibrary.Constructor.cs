/*
 * Gives DialogueLibrary a parameterless constructor that sets nothing.
 */
namespace SYSAZA
{
    public partial class DialogueLibrary
    {
        public DialogueLibrary()
        {

        }
    }
}
