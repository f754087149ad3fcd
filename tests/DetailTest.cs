/*
 * Checks the detail tab reached by clicking a title in grdFilms: its labels, summary and picture
 * for that film, btNext and btPrev stepping through the list, and pCtrlDetailFilm showing its
 * Infos page again after pCtrl changes tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PocketMc.Tests
{
	public class DetailTest
	{
		// A search for one film, one for every film, then a click on the title of row ARow.
		static void ClickFilm(Main_Frm AForm, int ARow)
		{
			Pocket.Search(AForm, 0, 0, "Tontons");
			// Rows are counted in the order of this full search; row 1 is "Le Salaire de la peur",
			// DVD002, as the first test shows.
			Pocket.Search(AForm, 0, 0, "");
			DataGrid Lgrid = Pocket.Find<DataGrid>(AForm, "grdFilms");
			Rectangle Lcell = Lgrid.GetCellBounds(ARow, 0);
			// Five pixels in from the cell's corner puts the click inside the title cell rather
			// than on its edge.
			Pocket.Click(Lgrid, Lcell.X + 5, Lcell.Y + 5);
		}

		static string Text(Main_Frm AForm, string AName)
		{
			return Pocket.Find<Control>(AForm, AName).Text;
		}

		[Fact]
		public void CellClickShowsTheFilmAndItsPicture()
		{
			Pocket.WithForm(f =>
			{
				ClickFilm(f, 1);
				// The click moves pCtrl to its detail tab, index 2.
				Assert.Equal(2, Pocket.Find<TabControl>(f, "pCtrl").SelectedIndex);
				Assert.Equal("Le Salaire de la peur", Text(f, "lbTitre"));
				Assert.Equal("DVD002", Text(f, "lbRef"));
				Assert.Equal("Public visé: Adultes", Text(f, "lbPublic"));
				Assert.Equal("Catégorie: Drame", Text(f, "lbCategory"));
				Assert.Equal("Durée: 153", Text(f, "lbDuree"));
				Assert.Equal("Année: 1953", Text(f, "lbAnnee"));
				Assert.Equal("Pays: France", Text(f, "lbPays"));
				Assert.Equal("Réalisateur: Henri-Georges Clouzot", Text(f, "lbRealisateur"));
				Assert.Equal("Producteur: Raymond Borderie", Text(f, "lbProducteur"));
				Assert.Equal("Editeur: Gaumont", Text(f, "lbEditeur"));
				Assert.Equal("Acteurs: Yves Montand, Charles Vanel", Text(f, "lbActeurs"));
				Assert.Equal("Quatre hommes conduisent de la nitroglycérine.", Text(f, "EdResume"));
				PictureBox Limage = Pocket.Find<PictureBox>(f, "imgFilm");
				Assert.True(Limage.Visible);
				// 16 by 12 is the size of the bitmap decoded from this film's base64 image.
				Assert.Equal(new Size(16, 12), Limage.Image.Size);
			});
		}

		[Fact]
		public void NextAndPreviousStepThroughTheList()
		{
			Pocket.WithForm(f =>
			{
				ClickFilm(f, 1);
				Pocket.Find<Button>(f, "btNext").PerformClick();
				Assert.Equal("L'Armée des ombres", Text(f, "lbTitre"));
				Assert.Equal("Acteurs: Lino Ventura, Simone Signoret", Text(f, "lbActeurs"));
				// The next film has no picture, so imgFilm is hidden, and btPrev brings it back.
				Assert.False(Pocket.Find<PictureBox>(f, "imgFilm").Visible);
				Pocket.Find<Button>(f, "btPrev").PerformClick();
				Assert.Equal("Le Salaire de la peur", Text(f, "lbTitre"));
				Assert.True(Pocket.Find<PictureBox>(f, "imgFilm").Visible);
			});
		}

		[Fact]
		public void ChangingTabShowsInfosAgain()
		{
			Pocket.WithForm(f =>
			{
				ClickFilm(f, 1);
				TabControl Linner = Pocket.Find<TabControl>(f, "pCtrlDetailFilm");
				Linner.SelectedIndex = 1;
				// Switching pCtrl to the list tab puts pCtrlDetailFilm back on its Infos page.
				Pocket.Find<TabControl>(f, "pCtrl").SelectedIndex = 1;
				Assert.Equal("Infos...", Linner.SelectedTab.Text);
			});
		}
	}
}
