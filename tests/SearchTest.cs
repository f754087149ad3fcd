/*
 * Checks that Rechercher lists only the films matching every criterion set by Pocket.Search, that
 * tpList's title counts them, and that btRAZ empties the text.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PocketMc.Tests
{
	public class SearchTest
	{
		static string[] Sorted(string[] ARefs)
		{
			// Ordinal sorting gives sets of references a fixed order, whatever order the grid
			// shows them in.
			Array.Sort(ARefs, StringComparer.Ordinal);
			return ARefs;
		}

		[Fact]
		public void ListsTheFilmsThatMatchEveryCriterion()
		{
			Pocket.WithForm(f =>
			{
				string[] Lall = { "BR001", "BR002", "DVD001", "DVD002", "DVD003" };
				Assert.Equal(Lall, Sorted(Pocket.Search(f, 0, 0, "")));
				Assert.Equal("Liste [5]", Pocket.Find<TabPage>(f, "tpList").Text);
				// A search moves pCtrl to the list tab, index 1.
				Assert.Equal(1, Pocket.Find<TabControl>(f, "pCtrl").SelectedIndex);

				Assert.Equal(new[] { "BR001", "BR002" }, Sorted(Pocket.Search(f, 2, 0, "")));
				Assert.Equal(new[] { "DVD001", "DVD003" }, Sorted(Pocket.Search(f, 0, 1, "")));
				Assert.Equal(new[] { "BR002" }, Pocket.Search(f, 0, 0, "rouge"));
				// Collection 1, category 3 and the text must all match, leaving one film.
				Assert.Equal(new[] { "DVD003" }, Pocket.Search(f, 1, 3, "Tontons"));
				Assert.Equal("Liste [1]", Pocket.Find<TabPage>(f, "tpList").Text);
				Assert.Equal(new[] { "BR001" }, Pocket.Search(f, 0, 0, "L'Armée"));
				// Spaces alone act like an empty text and list all five films.
				Assert.Equal(Lall, Sorted(Pocket.Search(f, 0, 0, "   ")));
			});
		}

		[Fact]
		public void RazClearsTheCriteria()
		{
			Pocket.WithForm(f =>
			{
				Pocket.Search(f, 1, 3, "Tontons");
				Pocket.Find<TabControl>(f, "pCtrl").SelectedIndex = 0;
				Pocket.Find<Button>(f, "btRAZ").PerformClick();
				Assert.Equal("", Pocket.Find<TextBox>(f, "edCritaires").Text);
				Pocket.Find<Button>(f, "btRechercher").PerformClick();
				Assert.Equal(5, Pocket.Column(Pocket.Find<DataGrid>(f, "grdFilms"), 1).Length);
			});
		}
	}
}
