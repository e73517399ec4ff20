/*
 * Opens a modal WinForms window for editing the first line of Game1.dialoguer in a multiline box.
 * Pressing Ok writes the text back to that line and to Game1.promptText.
 */
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Xna.Framework;

namespace SYSAZA
{
 
public static class Prompt
    {
        public static string ShowDialog(string text, string caption)
        {
        Form prompt = new Form();
        prompt.Width = 310;
        prompt.Height = 370;
        prompt.Text = "Enter new text:";
        TextBox titleBox = new TextBox() { Left = 20, Top = 40, Width = 240, Height = 200 };
        TextBox textBox = new TextBox() { Left = 20, Top = 70, Multiline = true, Width = 290, Height = 200 };
        titleBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
        titleBox.Font = new Font("04b03", 12);
        textBox.Font = new Font("04b03", 12);
        // Resizing keeps both boxes 50 pixels narrower than the window and the text box 170 pixels
        // shorter.
        prompt.SizeChanged += (sender, e) =>
        {
            titleBox.Width = prompt.Width - 50;
            textBox.Width = prompt.Width - 50;
            textBox.Height = prompt.Height - 170;
        };

        // Prefills from the first dialogue line only; with no lines the box starts empty.
        if (Game1.dialoguer.DLines.Count > 0)
        {
            textBox.Text = Game1.dialoguer.DLines[0].line;
        }

        Button confirmation = new Button() { Text = "Ok", Left = 165, Width = 100, Top = 290 };
        // Anchoring to the bottom-right keeps the button in that corner as the window resizes.
        confirmation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        confirmation.Click += (sender, e) => { prompt.DialogResult = DialogResult.OK; prompt.Close(); };

        prompt.Controls.Add(confirmation);
        prompt.Controls.Add(titleBox);
        prompt.Controls.Add(textBox);

        DialogResult result = prompt.ShowDialog();
        // Only an OK result stores the text. Any other close leaves both targets untouched, yet
        // the box's text is still returned.
        if (result != DialogResult.Cancel)
        {
            if (result == DialogResult.OK)
            {
                Game1.promptText = textBox.Text;

                if (Game1.dialoguer.DLines.Count > 0)
                {
                    Game1.dialoguer.DLines[0].line = textBox.Text;
                }
            }
        }
        return textBox.Text;
    }
    }
}
