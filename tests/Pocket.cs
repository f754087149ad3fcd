using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace PocketMc.Tests
{
	// Writes pocket.db next to PocketMc.exe and runs Main_Frm as Main does, on one STA thread.
	static class Pocket
	{
		public static string DatabaseFile
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(Main_Frm).Assembly.Location), "pocket.db"); }
		}

		// The shipped schema and sample rows, then ASql (a change made by the test) when given.
		public static void WriteDatabase(string ASql = null)
		{
			File.Delete(DatabaseFile);
			string Ldir = AppDomain.CurrentDomain.BaseDirectory;
			using (SqliteConnection Lconn = new SqliteConnection("Data Source=" + DatabaseFile))
			{
				Lconn.Open();
				SqliteCommand Lcmd = Lconn.CreateCommand();
				Lcmd.CommandText = File.ReadAllText(Path.Combine(Ldir, "pocket.sql")) + File.ReadAllText(Path.Combine(Ldir, "pocket-sample.sql")) + ASql;
				Lcmd.ExecuteNonQuery();
			}
		}

		// Mono's forms post their quit message to the first thread that made a window, so every
		// test runs on this one STA thread.
		static BlockingCollection<Action> FWork = new BlockingCollection<Action>();
		static Thread FThread;

		// Runs ABody on the forms' thread and rethrows what it threw.
		public static void OnSta(Action ABody)
		{
			if (FThread == null)
			{
				FThread = new Thread(() => { foreach (Action Lwork in FWork.GetConsumingEnumerable()) Lwork(); });
				FThread.IsBackground = true;
				FThread.SetApartmentState(ApartmentState.STA);
				FThread.Start();
			}
			Exception Lerror = null;
			ManualResetEvent Ldone = new ManualResetEvent(false);
			FWork.Add(() => { try { ABody(); } catch (Exception e) { Lerror = e; } Ldone.Set(); });
			if (!Ldone.WaitOne(60000)) throw new TimeoutException();
			if (Lerror != null) throw new Exception("on the form's thread", Lerror);
		}

		// Shows Main_Frm on a db of the sample rows and hands it to ABody.
		public static void WithForm(Action<Main_Frm> ABody)
		{
			WriteDatabase();
			OnSta(() =>
			{
				using (Main_Frm Lform = new Main_Frm())
				{
					Lform.Show();
					Application.DoEvents();
					ABody(Lform);
				}
			});
		}

		public static T Find<T>(Control AForm, string AName) where T : Control
		{
			return (T)AForm.Controls.Find(AName, true)[0];
		}

		// Calls a protected On... method, as the control's own message would.
		public static void Raise(object ATarget, string AMethod, EventArgs AArgs)
		{
			ATarget.GetType().GetMethod(AMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ATarget, new object[] { AArgs });
		}

		// A click of the left button at (AX, AY) on the grid.
		public static void Click(DataGrid AGrid, int AX, int AY)
		{
			MouseEventArgs Largs = new MouseEventArgs(MouseButtons.Left, 1, AX, AY, 0);
			Raise(AGrid, "OnMouseDown", Largs);
			Raise(AGrid, "OnMouseUp", Largs);
		}

		// Sets the criteria, clicks Rechercher, and reads the reference of every row through the grid.
		public static string[] Search(Main_Frm AForm, int ACollection, int ACategorie, string AText)
		{
			Find<TabControl>(AForm, "pCtrl").SelectedIndex = 0;
			Find<ComboBox>(AForm, "cbCollections").SelectedIndex = ACollection;
			Find<ComboBox>(AForm, "cbCategories").SelectedIndex = ACategorie;
			Find<TextBox>(AForm, "edCritaires").Text = AText;
			Find<Button>(AForm, "btRechercher").PerformClick();
			return Column(Find<DataGrid>(AForm, "grdFilms"), 1);
		}

		public static string[] Column(DataGrid AGrid, int AColumn)
		{
			string[] Lvalues = new string[AGrid.BindingContext[AGrid.DataSource].Count];
			for (int i = 0; i < Lvalues.Length; i++) Lvalues[i] = (string)AGrid[i, AColumn];
			return Lvalues;
		}
	}
}
