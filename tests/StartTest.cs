/*
 * Checks start-up: the form title, the version label, and the collection and category lists, each
 * opening on an empty item. RunProgram runs the real message loop while a timer closes any other
 * window and keeps its title, which checks that a missing database or a different version shows a
 * message and ends the program, and that Quitter ends it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PocketMc.Tests
{
	public class StartTest
	{
		static readonly string Version = typeof(Main_Frm).Assembly.GetName().Version.ToString();

		static string[] Items(ComboBox ACombo)
		{
			return ACombo.Items.Cast<object>().Select(i => i.ToString()).ToArray();
		}

		[Fact]
		public void OpensWithVersionAndFilledLists()
		{
			Pocket.WithForm(f =>
			{
				Assert.Equal("PocketMc~2007", f.Text);
				Assert.Equal("Version " + Version, Pocket.Find<Label>(f, "lbVersion").Text);
				Assert.Equal(new[] { "", "DVD", "Blu-ray" }, Items(Pocket.Find<ComboBox>(f, "cbCollections")));
				Assert.Equal(new[] { "", "Comédie", "Drame", "Policier" }, Items(Pocket.Find<ComboBox>(f, "cbCategories")));
			});
		}

		// Runs the program as Main does; a timer closes the first other window (the message) and
		// ADuring runs once in that loop. Returns the message's title, or null if none showed.
		static string RunProgram(Action<Main_Frm> ADuring, out ComboBox ACollections)
		{
			string Lcaption = null;
			ComboBox Lcollections = null;
			Main_Frm Lform = null;
			Pocket.OnSta(() =>
			{
				Timer Ltimer = new Timer();
				Ltimer.Interval = 200;
				// A forms Timer ticks on this same thread, inside Application.Run's loop, every
				// 200 ms.
				Ltimer.Tick += (s, e) =>
				{
					// Any open form other than Main_Frm is taken as the message.
					Form Lmessage = Application.OpenForms.Cast<Form>().FirstOrDefault(o => !(o is Main_Frm));
					if (Lmessage != null)
					{
						Lcaption = Lmessage.Text;
						Lmessage.Close();
					}
					else if (ADuring != null)
					{
						ADuring(Lform);
						// Cleared so ADuring runs only once.
						ADuring = null;
					}
				};
				Ltimer.Start();
				Lform = new Main_Frm();
				// Fetched before Run so the combo can be read after the form closes.
				Lcollections = Pocket.Find<ComboBox>(Lform, "cbCollections");
				Application.Run(Lform);
				Ltimer.Stop();
				Assert.False(Lform.Visible);
			});
			ACollections = Lcollections;
			return Lcaption;
		}

		[Fact]
		public void MissingDatabaseOrOtherVersionShowsErrorAndCloses()
		{
			ComboBox Lcollections;
			System.IO.File.Delete(Pocket.DatabaseFile);
			Assert.Equal("Erreur !", RunProgram(null, out Lcollections));
			// An empty list shows the collections were not filled.
			Assert.Empty(Lcollections.Items);

			Pocket.WriteDatabase("update t_param set value = '0.9' where param = 'version';");
			Assert.Equal("-> 0.9 <- [" + Version + "]", RunProgram(null, out Lcollections));
			Assert.Empty(Lcollections.Items);
		}

		[Fact]
		public void QuitterEndsTheProgram()
		{
			ComboBox Lcollections;
			Pocket.WriteDatabase();
			Assert.Null(RunProgram(f => f.Menu.MenuItems[0].PerformClick(), out Lcollections));
			Assert.Equal(3, Lcollections.Items.Count);
		}
	}
}
