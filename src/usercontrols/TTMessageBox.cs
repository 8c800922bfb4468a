using System;
using System.Resources;
using System.Windows.Forms;

namespace be.cyladex.nbtbase.usercontrols
{
    /// <summary>
    /// Message boxes showing errors by the NuboTouch Base.
    /// </summary>
    public class TTMessageBox
    {
        /// <summary>
        /// The resource manager is built once per process, before any Show call, and every overload
        /// except the one taking a caption reads CAPTION_ERROR through it.
        /// </summary>
        static TTMessageBox()
        {
            ResourceManager = new ResourceManager("be.cyladex.resources.Resources.ProsoftNames", typeof(resources.Resources.ProsoftNames).Assembly);
        }

        /// <summary>
        /// Shows a message box with the given text message.
        /// </summary>
        /// <param name="text">the text to show.</param>
        /// <returns></returns>
        public static DialogResult Show(string text)
        {
            // Each " - " becomes " -\n" so long messages break after the dash; text without that
            // exact spaced dash is shown unchanged, and a null text throws before any box appears.
            return MessageBox.Show(text.Replace(" - ", " -\n"), resources.Resources.ProsoftNames.NuboTouchName + " | " + ResourceManager.GetString("CAPTION_ERROR"));
        }

        /// <summary>
        /// Shows a message box with the given text message.
        /// </summary>
        /// <param name="text">the text to show.</param>
        /// <param name="buttons">the set of buttons to show.</param>
        /// <returns></returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons)
        {
            // The caption is always the product name, " | ", then the error caption, even when the
            // buttons ask a question.
            return MessageBox.Show(text.Replace(" - ", " -\n"), resources.Resources.ProsoftNames.NuboTouchName + " | " + ResourceManager.GetString("CAPTION_ERROR"), buttons);
        }

        /// <summary>
        /// Shows a message box with the given text message.
        /// </summary>
        /// <param name="text">the text to show.</param>
        /// <param name="caption">the title to show.</param>
        /// <param name="buttons">the set of buttons.</param>
        /// <param name="icon">the icon.</param>
        /// <param name="defaultButton">the default button.</param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // This is the only overload that takes its caption from the caller, so the error
            // caption is not added here.
            return MessageBox.Show(text.Replace(" - ", " -\n"), caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows a message box with the given text message.
        /// </summary>
        /// <param name="text">the text to show.</param>
        /// <param name="buttons">the set of buttons to show.</param>
        /// <param name="icon">the icon to show.</param>
        /// <returns></returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The icon is passed through as given; nothing in this overload forces an error icon.
            return MessageBox.Show(text.Replace(" - ", " -\n"), resources.Resources.ProsoftNames.NuboTouchName + " | " + ResourceManager.GetString("CAPTION_ERROR"), buttons, icon);
        }

        /// <summary>
        /// Shows a message box with the given text message.
        /// </summary>
        /// <param name="text">the text to show.</param>
        /// <param name="buttons">the set of buttons to show.</param>
        /// <param name="icon">the icon to show.</param>
        /// <param name="defaultButton">the default button.</param>
        /// <returns></returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text.Replace(" - ", " -\n"), resources.Resources.ProsoftNames.NuboTouchName + " | " + ResourceManager.GetString("CAPTION_ERROR"), buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows a message box with the given text message.
        /// </summary>
        /// <param name="owner">the owner.</param>
        /// <param name="text">the text to show.</param>
        /// <param name="buttons">the set of buttons to show.</param>
        /// <param name="icon">the icon to show.</param>
        /// <param name="defaultButton">the default button.</param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // Passing an owner keeps the box modal to that window instead of to the active one.
            return MessageBox.Show(owner, text.Replace(" - ", " -\n"), resources.Resources.ProsoftNames.NuboTouchName + " | " + ResourceManager.GetString("CAPTION_ERROR"), buttons, icon, defaultButton);
        }
        private static ResourceManager ResourceManager { get; set; }

    }
}
