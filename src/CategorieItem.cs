using System;

namespace PocketMc
{
	/// <summary>
	/// Elément de cbCategories : l'idx de t_categorie et son nom affiché.
	/// </summary>
	public class CategorieItem
	{
		private int FidCategorie;
		private string Fcategorie;

		public CategorieItem(int AidCategorie, string Acategorie)
		{
			FidCategorie = AidCategorie;
			Fcategorie = Acategorie;
		}

		public int IdCategorie
		{
			get { return FidCategorie; }
		}

		public override string ToString()
		{
			return Fcategorie;
		}
	}
}
