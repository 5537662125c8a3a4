/*
 * Wraps MessageBox.Show with fixed buttons and icons: an OK box with the error icon, an OK box
 * with the information icon, and a Yes/No question box whose answer goes back to the caller.
 */
using System.Windows.Forms;

namespace Brarovo.UI.Common.Helpers
{
	public static class GuiUtil
	{
		public static void ShowErrorMessage(IWin32Window owner, string text, string caption)
		{
			MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowMessageBox(IWin32Window owner, string text, string caption)
		{
			MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult ShowYesNoMessageBox(IWin32Window owner, string text, string caption)
		{
			return MessageBox.Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}
}
