using System;

namespace PocketMc
{
	/// <summary>
	/// Elément de cbCollections : l'idx de t_collection et son nom affiché.
	/// </summary>
	public class CollectionItem
	{
		private int FidCollection;
		private string Fcollection;

		public CollectionItem(int AidCollection, string Acollection)
		{
			FidCollection = AidCollection;
			Fcollection = Acollection;
		}

		public int IdCollection
		{
			get { return FidCollection; }
		}

		public override string ToString()
		{
			return Fcollection;
		}
	}
}
