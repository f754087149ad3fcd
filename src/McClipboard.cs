using System;
using System.Windows.Forms;

namespace PocketMc
{
	/// <summary>
	/// Presse-papiers du programme : sur le bureau, il passe la main à System.Windows.Forms.Clipboard.
	/// </summary>
	public class McClipboard
	{
		public static bool ContainsText()
		{
			return Clipboard.ContainsText();
		}

		public static void SetText(string AText)
		{
			Clipboard.SetText(AText);
		}

		public static string GetText()
		{
			return Clipboard.GetText();
		}
	}
}
