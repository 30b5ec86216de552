using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Management
{
    public static class Util
    {
        /// <summary>
        /// Asks for a new key until a valid, unexpired one is entered (then stored in
        /// <paramref name="key"/>) or the user cancels.
        /// </summary>
        public static bool GetNewKey(KeyManager key, Image image)
        {
            using (var form = new PromptForKeyForm { Image = image, Key = key.Key })
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                key.Key = form.Key;
                return true;
            }
        }
    }
}
