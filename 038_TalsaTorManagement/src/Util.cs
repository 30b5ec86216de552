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
                while (form.ShowDialog() == DialogResult.OK)
                {
                    var entered = new KeyManager(form.Key);
                    if (entered.IsValid && !entered.HasExpired)
                    {
                        key.Key = entered.Key;
                        return true;
                    }
                    MessageBox.Show(form, entered.IsValid ? "The licence key has expired." : "The licence key is not valid.",
                        "Licence key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
        }
    }
}
