/*
 * Checks that a full search shows only the Film and Référence columns in grdFilms and that header
 * clicks sort a column, ascending first and descending on a second click.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PocketMc.Tests
{
	public class ListTest
	{
		// A click on the header of column AColumn, just above its first row.
		static void ClickHeader(DataGrid AGrid, int AColumn)
		{
			Rectangle Lcell = AGrid.GetCellBounds(0, AColumn);
			// Four pixels above the first row falls in the column header.
			Pocket.Click(AGrid, Lcell.X + 5, Lcell.Y - 4);
		}

		[Fact]
		public void ShowsFilmAndReferenceOnly()
		{
			Pocket.WithForm(f =>
			{
				Pocket.Search(f, 0, 0, "");
				DataGrid Lgrid = Pocket.Find<DataGrid>(f, "grdFilms");
				Assert.Equal("La Grande Vadrouille", Lgrid[0, 0]);
				Assert.Equal("DVD001", Lgrid[0, 1]);
				Assert.Equal(new[] { "Film", "Référence" }, Lgrid.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Select(c => c.HeaderText));
			});
		}

		[Fact]
		public void HeaderClicksSortTheRows()
		{
			Pocket.WithForm(f =>
			{
				Pocket.Search(f, 0, 0, "");
				DataGrid Lgrid = Pocket.Find<DataGrid>(f, "grdFilms");
				ClickHeader(Lgrid, 0);
				string[] Lascending = Pocket.Column(Lgrid, 0);
				// The sort is not ordinal: "La Grande Vadrouille" comes before "L'Armée des
				// ombres", although an apostrophe has a lower code than "a".
				Assert.Equal(new[] { "La Grande Vadrouille", "L'Armée des ombres", "Le Cercle rouge", "Le Salaire de la peur", "Les Tontons flingueurs" }, Lascending);
				ClickHeader(Lgrid, 0);
				Assert.Equal(Lascending.Reverse(), Pocket.Column(Lgrid, 0));
				// The first cell, edited or not, shows the new first title.
				Assert.Equal(Lgrid[0, 0], ((DataGridTextBoxColumn)Lgrid.TableStyles[0].GridColumnStyles[0]).TextBox.Text);
				ClickHeader(Lgrid, 1);
				// On the reference column, BR codes sort before DVD codes.
				Assert.Equal(new[] { "BR001", "BR002", "DVD001", "DVD002", "DVD003" }, Pocket.Column(Lgrid, 1));
			});
		}
	}
}
