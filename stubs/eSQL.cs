// Stand-in for eSQL, the SQLite provider of the pocket device, which no registry serves.
// Only the members that Main_Frm calls; the work is handed on to Mono.Data.Sqlite,
// which reads the real pocket.db file.
using System;
using Mono.Data.Sqlite;

namespace eSQL
{
	public class SqlConnection
	{
		private SqliteConnection Fconnection;

		// AconnexionString reads "DSN=anyname;Database=<path>": only the file is kept.
		public SqlConnection(string AconnexionString)
		{
			string LdatabaseFile = "";
			foreach (string Lpart in AconnexionString.Split(';'))
			{
				if (Lpart.StartsWith("Database=")) LdatabaseFile = Lpart.Substring("Database=".Length);
			}
			SqliteConnectionStringBuilder Lbuilder = new SqliteConnectionStringBuilder();
			Lbuilder.DataSource = LdatabaseFile;
			Fconnection = new SqliteConnection(Lbuilder.ConnectionString);
		}

		public void Open()
		{
			Fconnection.Open();
		}

		public void Close()
		{
			Fconnection.Close();
		}

		public SqlCommand CreateCommand()
		{
			return new SqlCommand(Fconnection.CreateCommand());
		}
	}

	public class SqlCommand
	{
		private SqliteCommand Fcommand;

		internal SqlCommand(SqliteCommand Acommand)
		{
			Fcommand = Acommand;
		}

		public string CommandText
		{
			get { return Fcommand.CommandText; }
			set { Fcommand.CommandText = value; }
		}

		public SqlDataReader ExecuteReader()
		{
			return new SqlDataReader(Fcommand.ExecuteReader());
		}
	}

	public class SqlDataReader
	{
		private SqliteDataReader Freader;

		internal SqlDataReader(SqliteDataReader Areader)
		{
			Freader = Areader;
		}

		public bool Read()
		{
			return Freader.Read();
		}

		public void Close()
		{
			Freader.Close();
		}

		public int GetInt32(int Aindex)
		{
			return Freader.GetInt32(Aindex);
		}

		public string GetString(int Aindex)
		{
			return Freader.GetString(Aindex);
		}

		public object this[string Aname]
		{
			get { return Freader[Aname]; }
		}
	}
}
