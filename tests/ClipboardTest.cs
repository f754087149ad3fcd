/*
 * Checks the Couper, Copier and Coller items of edCritaires' context menu, whose Enabled state
 * follows the selection and the clipboard, and what each click does to the text and to Clipboard.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PocketMc.Tests
{
	public class ClipboardTest
	{
		// Opens edCritaires' menu and returns its items Couper, Copier, Coller.
		static MenuItem[] OpenMenu(Main_Frm AForm)
		{
			// OnPopup is raised by reflection, since the test makes no right click.
			ContextMenu Lmenu = Pocket.Find<TextBox>(AForm, "edCritaires").ContextMenu;
			Pocket.Raise(Lmenu, "OnPopup", EventArgs.Empty);
			return new[] { Lmenu.MenuItems[0], Lmenu.MenuItems[1], Lmenu.MenuItems[2] };
		}

		[Fact]
		public void CutCopyAndPasteTheSelection()
		{
			Pocket.WithForm(f =>
			{
				TextBox Ltext = Pocket.Find<TextBox>(f, "edCritaires");
				Ltext.Text = "Tontons";
				Ltext.Select(0, 3);
				MenuItem[] Litems = OpenMenu(f);
				Assert.True(Litems[0].Enabled && Litems[1].Enabled);
				Litems[1].PerformClick();
				Assert.Equal("Tontons", Ltext.Text);
				Assert.Equal("Ton", Clipboard.GetText());
				// Emptied so the later paste can only use what Couper puts there.
				Clipboard.Clear();
				Litems[0].PerformClick();
				Assert.Equal("tons", Ltext.Text);
				// A caret with no selection still enables Coller once the clipboard holds "Ton".
				Ltext.Select(0, 0);
				Litems = OpenMenu(f);
				Assert.True(Litems[2].Enabled);
				Litems[2].PerformClick();
				Assert.Equal("Tontons", Ltext.Text);
			});
		}

		[Fact]
		public void NoSelectionOrNoTextDisablesItems()
		{
			Pocket.WithForm(f =>
			{
				Pocket.Find<TextBox>(f, "edCritaires").Text = "Tontons";
				Clipboard.Clear();
				MenuItem[] Litems = OpenMenu(f);
				Assert.False(Litems[0].Enabled || Litems[1].Enabled || Litems[2].Enabled);
				Clipboard.SetText("rouge");
				Assert.True(OpenMenu(f)[2].Enabled);
			});
		}
	}
}
