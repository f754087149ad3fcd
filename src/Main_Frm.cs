/*
 * Windows Forms screen for a film catalogue held in a database file beside the executable, queried
 * through eSQL's SqlConnection, with each query opening and closing its own connection. On Load
 * the form checks that the file exists and that the version stored in t_param matches the assembly
 * version, fills the collection and category filters, and sets up the columns of FtbFilms and the
 * grid's column styles. The search button builds a select from the chosen filters, refills
 * FtbFilms and switches to the list tab. A cell click, or a move of bindingSource, loads one film
 * into the detail tab through fill_filmData. A header click sorts FtbFilms.DefaultView, and
 * grdFilms_Paint reads that sort string back to draw an arrow.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;
using eSQL;


namespace PocketMc
{
	/// <summary>
	/// Description résumée de Main_Frm.
	/// </summary>
	public class Main_Frm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bare file name; the constructor joins it to the executable's directory to form
		/// FFullDatabaseFileName.
		/// </summary>
		private string FdatabaseName = "pocket.db";
		/// <summary>
		/// Built in the constructor from the full file path; every query in this form opens a new
		/// connection with it.
		/// </summary>
		private string FconnexionString = "";
		private string FAppDir="";
		private string FFullDatabaseFileName = "";
		/// <summary>
		/// Result table shared by the search, the grid, sorting and painting; it gets its idx, nom
		/// and ref columns only in Main_Frm_Load, so searching depends on Load having run.
		/// </summary>
		private DataTable   FtbFilms = new DataTable("t_films");
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.TabControl pCtrl;
		private System.Windows.Forms.TabPage tpSearch;
		private System.Windows.Forms.Label lbVersion;
		private System.Windows.Forms.TabPage tpList;
		private System.Windows.Forms.Panel paClient;
		private System.Windows.Forms.ComboBox cbCategories;
		private System.Windows.Forms.ComboBox cbCollections;
		private System.Windows.Forms.Label lbCollection;
		private System.Windows.Forms.Label lbCriteres;
		private System.Windows.Forms.Label lbCategorie;
		private System.Windows.Forms.TextBox edCritaires;
		private System.Windows.Forms.Button btRAZ;
		private System.Windows.Forms.Button btRechercher;
		private System.Windows.Forms.MenuItem menuQuitter;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuCouper;
		private System.Windows.Forms.MenuItem menuCopier;
		private System.Windows.Forms.MenuItem menuColler;
		private System.Windows.Forms.DataGrid grdFilms;
		private System.Windows.Forms.TabPage tpDetail;
		private System.Windows.Forms.TabControl pCtrlDetailFilm;
		private System.Windows.Forms.TabPage tpDetail_1;
		private System.Windows.Forms.Label lbActeurs;
		private System.Windows.Forms.Label lbEditeur;
		private System.Windows.Forms.Label lbProducteur;
		private System.Windows.Forms.Label lbRealisateur;
		private System.Windows.Forms.Panel paImg;
		private System.Windows.Forms.Panel paImgRight;
		private System.Windows.Forms.PictureBox imgFilm;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lbPublic;
		private System.Windows.Forms.Label lbRef;
		private System.Windows.Forms.TabPage tpDetail_2;
		private System.Windows.Forms.TextBox EdResume;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lbTitre;
		private System.Windows.Forms.Button btNext;
		private System.Windows.Forms.Button btPrev;
		/// <summary>
		/// Holds the current row that the grid, the Prev/Next buttons and CurrentChanged all act
		/// on.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.Label lbCategory;
		private System.Windows.Forms.Label lbPays;
		private System.Windows.Forms.Label lbAnnee;
		private System.Windows.Forms.Label lbDuree;
	
		public Main_Frm()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();

			
			// Directory of the first module of the running assembly, so pocket.db is looked up
			// next to the executable rather than in the current directory.
			FAppDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			FFullDatabaseFileName = FAppDir + Path.DirectorySeparatorChar + FdatabaseName;
			// Only the Database part carries the path; the result is handed unchanged to each
			// SqlConnection.
			FconnexionString = "DSN=anyname;Database="+ FFullDatabaseFileName;

			pCtrl.SelectedIndex=0;
			pCtrlDetailFilm.SelectedIndex=0;

			// With id 0 this only blanks the detail controls and hides the picture; no query is
			// run.
			fill_filmData(0);

			edCritaires.Text="";
			// The same version string is compared with the database's stored version in
			// Main_Frm_Load.
			lbVersion.Text=@"Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuQuitter = new System.Windows.Forms.MenuItem();
			this.pCtrl = new System.Windows.Forms.TabControl();
			this.tpSearch = new System.Windows.Forms.TabPage();
			this.paClient = new System.Windows.Forms.Panel();
			this.btRAZ = new System.Windows.Forms.Button();
			this.btRechercher = new System.Windows.Forms.Button();
			this.lbCriteres = new System.Windows.Forms.Label();
			this.lbCategorie = new System.Windows.Forms.Label();
			this.edCritaires = new System.Windows.Forms.TextBox();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuCouper = new System.Windows.Forms.MenuItem();
			this.menuCopier = new System.Windows.Forms.MenuItem();
			this.menuColler = new System.Windows.Forms.MenuItem();
			this.cbCategories = new System.Windows.Forms.ComboBox();
			this.cbCollections = new System.Windows.Forms.ComboBox();
			this.lbCollection = new System.Windows.Forms.Label();
			this.lbVersion = new System.Windows.Forms.Label();
			this.tpList = new System.Windows.Forms.TabPage();
			this.grdFilms = new System.Windows.Forms.DataGrid();
			this.tpDetail = new System.Windows.Forms.TabPage();
			this.pCtrlDetailFilm = new System.Windows.Forms.TabControl();
			this.tpDetail_1 = new System.Windows.Forms.TabPage();
			this.lbActeurs = new System.Windows.Forms.Label();
			this.lbEditeur = new System.Windows.Forms.Label();
			this.lbProducteur = new System.Windows.Forms.Label();
			this.lbRealisateur = new System.Windows.Forms.Label();
			this.paImg = new System.Windows.Forms.Panel();
			this.paImgRight = new System.Windows.Forms.Panel();
			this.lbPays = new System.Windows.Forms.Label();
			this.lbAnnee = new System.Windows.Forms.Label();
			this.lbDuree = new System.Windows.Forms.Label();
			this.lbCategory = new System.Windows.Forms.Label();
			this.imgFilm = new System.Windows.Forms.PictureBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lbPublic = new System.Windows.Forms.Label();
			this.lbRef = new System.Windows.Forms.Label();
			this.tpDetail_2 = new System.Windows.Forms.TabPage();
			this.EdResume = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbTitre = new System.Windows.Forms.Label();
			this.btNext = new System.Windows.Forms.Button();
			this.btPrev = new System.Windows.Forms.Button();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.pCtrl.SuspendLayout();
			this.tpSearch.SuspendLayout();
			this.paClient.SuspendLayout();
			this.tpList.SuspendLayout();
			this.tpDetail.SuspendLayout();
			this.pCtrlDetailFilm.SuspendLayout();
			this.tpDetail_1.SuspendLayout();
			this.paImg.SuspendLayout();
			this.paImgRight.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tpDetail_2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuQuitter);
			// 
			// menuQuitter
			// 
			this.menuQuitter.Text = "Quitter";
			this.menuQuitter.Click += new System.EventHandler(this.menuQuitter_Click);
			// 
			// pCtrl
			// 
			this.pCtrl.Controls.Add(this.tpSearch);
			this.pCtrl.Controls.Add(this.tpList);
			this.pCtrl.Controls.Add(this.tpDetail);
			this.pCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pCtrl.Location = new System.Drawing.Point(0, 0);
			this.pCtrl.Name = "pCtrl";
			this.pCtrl.SelectedIndex = 0;
			this.pCtrl.Size = new System.Drawing.Size(240, 268);
			this.pCtrl.TabIndex = 1;
			this.pCtrl.SelectedIndexChanged += new System.EventHandler(this.pCtrl_SelectedIndexChanged);
			// 
			// tpSearch
			// 
			this.tpSearch.Controls.Add(this.paClient);
			this.tpSearch.Controls.Add(this.lbVersion);
			this.tpSearch.Location = new System.Drawing.Point(0, 0);
			this.tpSearch.Name = "tpSearch";
			this.tpSearch.Size = new System.Drawing.Size(240, 245);
			this.tpSearch.Text = "Recherche";
			// 
			// paClient
			// 
			this.paClient.BackColor = System.Drawing.Color.CornflowerBlue;
			this.paClient.Controls.Add(this.btRAZ);
			this.paClient.Controls.Add(this.btRechercher);
			this.paClient.Controls.Add(this.lbCriteres);
			this.paClient.Controls.Add(this.lbCategorie);
			this.paClient.Controls.Add(this.edCritaires);
			this.paClient.Controls.Add(this.cbCategories);
			this.paClient.Controls.Add(this.cbCollections);
			this.paClient.Controls.Add(this.lbCollection);
			this.paClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paClient.Location = new System.Drawing.Point(0, 0);
			this.paClient.Name = "paClient";
			this.paClient.Size = new System.Drawing.Size(240, 225);
			// 
			// btRAZ
			// 
			this.btRAZ.Location = new System.Drawing.Point(113, 190);
			this.btRAZ.Name = "btRAZ";
			this.btRAZ.Size = new System.Drawing.Size(72, 20);
			this.btRAZ.TabIndex = 7;
			this.btRAZ.Text = "RAZ";
			this.btRAZ.Click += new System.EventHandler(this.btRAZ_Click);
			// 
			// btRechercher
			// 
			this.btRechercher.Location = new System.Drawing.Point(8, 190);
			this.btRechercher.Name = "btRechercher";
			this.btRechercher.Size = new System.Drawing.Size(99, 20);
			this.btRechercher.TabIndex = 6;
			this.btRechercher.Text = "Rechercher";
			this.btRechercher.Click += new System.EventHandler(this.btRechercher_Click);
			// 
			// lbCriteres
			// 
			this.lbCriteres.Location = new System.Drawing.Point(7, 118);
			this.lbCriteres.Name = "lbCriteres";
			this.lbCriteres.Size = new System.Drawing.Size(100, 20);
			this.lbCriteres.Text = "Critères";
			// 
			// lbCategorie
			// 
			this.lbCategorie.Location = new System.Drawing.Point(7, 61);
			this.lbCategorie.Name = "lbCategorie";
			this.lbCategorie.Size = new System.Drawing.Size(100, 20);
			this.lbCategorie.Text = "Catégorie";
			// 
			// edCritaires
			// 
			this.edCritaires.ContextMenu = this.contextMenu;
			this.edCritaires.Location = new System.Drawing.Point(7, 141);
			this.edCritaires.Name = "edCritaires";
			this.edCritaires.Size = new System.Drawing.Size(226, 21);
			this.edCritaires.TabIndex = 3;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.Add(this.menuCouper);
			this.contextMenu.MenuItems.Add(this.menuCopier);
			this.contextMenu.MenuItems.Add(this.menuColler);
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// menuCouper
			// 
			this.menuCouper.Text = "Couper";
			this.menuCouper.Click += new System.EventHandler(this.menuCouper_Click);
			// 
			// menuCopier
			// 
			this.menuCopier.Text = "Copier";
			this.menuCopier.Click += new System.EventHandler(this.menuCopier_Click);
			// 
			// menuColler
			// 
			this.menuColler.Text = "Coller";
			this.menuColler.Click += new System.EventHandler(this.menuColler_Click);
			// 
			// cbCategories
			// 
			this.cbCategories.Location = new System.Drawing.Point(7, 84);
			this.cbCategories.Name = "cbCategories";
			this.cbCategories.Size = new System.Drawing.Size(226, 22);
			this.cbCategories.TabIndex = 2;
			// 
			// cbCollections
			// 
			this.cbCollections.Location = new System.Drawing.Point(7, 27);
			this.cbCollections.Name = "cbCollections";
			this.cbCollections.Size = new System.Drawing.Size(226, 22);
			this.cbCollections.TabIndex = 1;
			// 
			// lbCollection
			// 
			this.lbCollection.Location = new System.Drawing.Point(7, 4);
			this.lbCollection.Name = "lbCollection";
			this.lbCollection.Size = new System.Drawing.Size(100, 20);
			this.lbCollection.Text = "Collection";
			// 
			// lbVersion
			// 
			this.lbVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbVersion.ForeColor = System.Drawing.Color.Red;
			this.lbVersion.Location = new System.Drawing.Point(0, 225);
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.Size = new System.Drawing.Size(240, 20);
			this.lbVersion.Text = "lbVersion";
			// 
			// tpList
			// 
			this.tpList.Controls.Add(this.grdFilms);
			this.tpList.Location = new System.Drawing.Point(0, 0);
			this.tpList.Name = "tpList";
			this.tpList.Size = new System.Drawing.Size(232, 242);
			this.tpList.Text = "Liste";
			// 
			// grdFilms
			// 
			this.grdFilms.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.grdFilms.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdFilms.Location = new System.Drawing.Point(0, 0);
			this.grdFilms.Name = "grdFilms";
			this.grdFilms.AllowSorting = false;
			this.grdFilms.Size = new System.Drawing.Size(232, 242);
			this.grdFilms.TabIndex = 0;
			this.grdFilms.Paint += new System.Windows.Forms.PaintEventHandler(this.grdFilms_Paint);
			this.grdFilms.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdFilms_MouseUp);
			// 
			// tpDetail
			// 
			this.tpDetail.Controls.Add(this.pCtrlDetailFilm);
			this.tpDetail.Controls.Add(this.panel2);
			this.tpDetail.Location = new System.Drawing.Point(0, 0);
			this.tpDetail.Name = "tpDetail";
			this.tpDetail.Size = new System.Drawing.Size(232, 242);
			this.tpDetail.Text = "Détail";
			// 
			// pCtrlDetailFilm
			// 
			this.pCtrlDetailFilm.Controls.Add(this.tpDetail_1);
			this.pCtrlDetailFilm.Controls.Add(this.tpDetail_2);
			this.pCtrlDetailFilm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pCtrlDetailFilm.Location = new System.Drawing.Point(0, 15);
			this.pCtrlDetailFilm.Name = "pCtrlDetailFilm";
			this.pCtrlDetailFilm.SelectedIndex = 0;
			this.pCtrlDetailFilm.Size = new System.Drawing.Size(232, 227);
			this.pCtrlDetailFilm.TabIndex = 1;
			// 
			// tpDetail_1
			// 
			this.tpDetail_1.Controls.Add(this.lbActeurs);
			this.tpDetail_1.Controls.Add(this.lbEditeur);
			this.tpDetail_1.Controls.Add(this.lbProducteur);
			this.tpDetail_1.Controls.Add(this.lbRealisateur);
			this.tpDetail_1.Controls.Add(this.paImg);
			this.tpDetail_1.Controls.Add(this.panel4);
			this.tpDetail_1.Location = new System.Drawing.Point(0, 0);
			this.tpDetail_1.Name = "tpDetail_1";
			this.tpDetail_1.Size = new System.Drawing.Size(232, 204);
			this.tpDetail_1.Text = "Infos...";
			// 
			// lbActeurs
			// 
			this.lbActeurs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbActeurs.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbActeurs.Location = new System.Drawing.Point(0, 166);
			this.lbActeurs.Name = "lbActeurs";
			this.lbActeurs.Size = new System.Drawing.Size(232, 38);
			this.lbActeurs.Text = "lbActeurs";
			// 
			// lbEditeur
			// 
			this.lbEditeur.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbEditeur.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbEditeur.Location = new System.Drawing.Point(0, 153);
			this.lbEditeur.Name = "lbEditeur";
			this.lbEditeur.Size = new System.Drawing.Size(232, 13);
			this.lbEditeur.Text = "lbEditeur";
			// 
			// lbProducteur
			// 
			this.lbProducteur.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbProducteur.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbProducteur.Location = new System.Drawing.Point(0, 140);
			this.lbProducteur.Name = "lbProducteur";
			this.lbProducteur.Size = new System.Drawing.Size(232, 13);
			this.lbProducteur.Text = "lbProducteur";
			// 
			// lbRealisateur
			// 
			this.lbRealisateur.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbRealisateur.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbRealisateur.Location = new System.Drawing.Point(0, 127);
			this.lbRealisateur.Name = "lbRealisateur";
			this.lbRealisateur.Size = new System.Drawing.Size(232, 13);
			this.lbRealisateur.Text = "lbRealisateur";
			// 
			// paImg
			// 
			this.paImg.Controls.Add(this.paImgRight);
			this.paImg.Controls.Add(this.imgFilm);
			this.paImg.Dock = System.Windows.Forms.DockStyle.Top;
			this.paImg.Location = new System.Drawing.Point(0, 15);
			this.paImg.Name = "paImg";
			this.paImg.Size = new System.Drawing.Size(232, 112);
			// 
			// paImgRight
			// 
			this.paImgRight.Controls.Add(this.lbPays);
			this.paImgRight.Controls.Add(this.lbAnnee);
			this.paImgRight.Controls.Add(this.lbDuree);
			this.paImgRight.Controls.Add(this.lbCategory);
			this.paImgRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paImgRight.Location = new System.Drawing.Point(120, 0);
			this.paImgRight.Name = "paImgRight";
			this.paImgRight.Size = new System.Drawing.Size(112, 112);
			// 
			// lbPays
			// 
			this.lbPays.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbPays.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbPays.Location = new System.Drawing.Point(0, 39);
			this.lbPays.Name = "lbPays";
			this.lbPays.Size = new System.Drawing.Size(112, 13);
			this.lbPays.Text = "lbPays";
			// 
			// lbAnnee
			// 
			this.lbAnnee.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbAnnee.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbAnnee.Location = new System.Drawing.Point(0, 26);
			this.lbAnnee.Name = "lbAnnee";
			this.lbAnnee.Size = new System.Drawing.Size(112, 13);
			this.lbAnnee.Text = "lbAnnee";
			// 
			// lbDuree
			// 
			this.lbDuree.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbDuree.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbDuree.Location = new System.Drawing.Point(0, 13);
			this.lbDuree.Name = "lbDuree";
			this.lbDuree.Size = new System.Drawing.Size(112, 13);
			this.lbDuree.Text = "lbDuree";
			// 
			// lbCategory
			// 
			this.lbCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbCategory.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbCategory.Location = new System.Drawing.Point(0, 0);
			this.lbCategory.Name = "lbCategory";
			this.lbCategory.Size = new System.Drawing.Size(112, 13);
			this.lbCategory.Text = "lbCategory";
			// 
			// imgFilm
			// 
			this.imgFilm.Dock = System.Windows.Forms.DockStyle.Left;
			this.imgFilm.Location = new System.Drawing.Point(0, 0);
			this.imgFilm.Name = "imgFilm";
			this.imgFilm.Size = new System.Drawing.Size(120, 112);
			this.imgFilm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lbPublic);
			this.panel4.Controls.Add(this.lbRef);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(232, 15);
			// 
			// lbPublic
			// 
			this.lbPublic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbPublic.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbPublic.Location = new System.Drawing.Point(120, 0);
			this.lbPublic.Name = "lbPublic";
			this.lbPublic.Size = new System.Drawing.Size(112, 15);
			this.lbPublic.Text = "lbPublic";
			// 
			// lbRef
			// 
			this.lbRef.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbRef.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbRef.ForeColor = System.Drawing.Color.Red;
			this.lbRef.Location = new System.Drawing.Point(0, 0);
			this.lbRef.Name = "lbRef";
			this.lbRef.Size = new System.Drawing.Size(120, 15);
			this.lbRef.Text = "lbRef";
			// 
			// tpDetail_2
			// 
			this.tpDetail_2.Controls.Add(this.EdResume);
			this.tpDetail_2.Location = new System.Drawing.Point(0, 0);
			this.tpDetail_2.Name = "tpDetail_2";
			this.tpDetail_2.Size = new System.Drawing.Size(224, 201);
			this.tpDetail_2.Text = "Résumé";
			// 
			// EdResume
			// 
			this.EdResume.BackColor = System.Drawing.SystemColors.Control;
			this.EdResume.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EdResume.Location = new System.Drawing.Point(0, 0);
			this.EdResume.Multiline = true;
			this.EdResume.Name = "EdResume";
			this.EdResume.ReadOnly = true;
			this.EdResume.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.EdResume.Size = new System.Drawing.Size(224, 201);
			this.EdResume.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.CornflowerBlue;
			this.panel2.Controls.Add(this.lbTitre);
			this.panel2.Controls.Add(this.btNext);
			this.panel2.Controls.Add(this.btPrev);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(232, 15);
			// 
			// lbTitre
			// 
			this.lbTitre.BackColor = System.Drawing.Color.CornflowerBlue;
			this.lbTitre.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbTitre.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbTitre.Location = new System.Drawing.Point(18, 0);
			this.lbTitre.Name = "lbTitre";
			this.lbTitre.Size = new System.Drawing.Size(196, 15);
			this.lbTitre.Text = "lbTitre";
			// 
			// btNext
			// 
			this.btNext.Dock = System.Windows.Forms.DockStyle.Right;
			this.btNext.Location = new System.Drawing.Point(214, 0);
			this.btNext.Name = "btNext";
			this.btNext.Size = new System.Drawing.Size(18, 15);
			this.btNext.TabIndex = 3;
			this.btNext.Text = ">";
			this.btNext.Click += new System.EventHandler(this.btNext_Click);
			// 
			// btPrev
			// 
			this.btPrev.Dock = System.Windows.Forms.DockStyle.Left;
			this.btPrev.Location = new System.Drawing.Point(0, 0);
			this.btPrev.Name = "btPrev";
			this.btPrev.Size = new System.Drawing.Size(18, 15);
			this.btPrev.TabIndex = 2;
			this.btPrev.Text = "<";
			this.btPrev.Click += new System.EventHandler(this.btPrev_Click);
			// 
			// bindingSource
			// 
			this.bindingSource.AllowNew = false;
			this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
			// 
			// Main_Frm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pCtrl);
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.Name = "Main_Frm";
			this.Text = "PocketMc~2007";
			this.Load += new System.EventHandler(this.Main_Frm_Load);
			this.pCtrl.ResumeLayout(false);
			this.tpSearch.ResumeLayout(false);
			this.paClient.ResumeLayout(false);
			this.tpList.ResumeLayout(false);
			this.tpDetail.ResumeLayout(false);
			this.pCtrlDetailFilm.ResumeLayout(false);
			this.tpDetail_1.ResumeLayout(false);
			this.paImg.ResumeLayout(false);
			this.paImgRight.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tpDetail_2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void contextMenu_Popup(object sender, EventArgs e)
		{
			// Cut and Copy need a non-empty selection in the criteria box; Paste depends only on
			// whether McClipboard reports text.
			menuCouper.Enabled = edCritaires.SelectionLength>0;
			menuCopier.Enabled = edCritaires.SelectionLength>0;

			menuColler.Enabled = McClipboard.ContainsText();
		}

		private void menuCouper_Click(object sender, EventArgs e)
		{
			// Cutting copies the selection first, then replaces it with an empty string.
			McClipboard.SetText(edCritaires.SelectedText);
			edCritaires.SelectedText = "";
		}

		private void menuCopier_Click(object sender, EventArgs e)
		{
			McClipboard.SetText(edCritaires.SelectedText);
		}

		private void menuColler_Click(object sender, EventArgs e)
		{
			// Setting SelectedText replaces the selection, or inserts at the caret when nothing is
			// selected.
			edCritaires.SelectedText = McClipboard.GetText();
		}

		private void menuQuitter_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void btRechercher_Click(object sender, System.EventArgs e)
		{
			// DoEvents lets the wait cursor appear before the query blocks the UI thread.
			Cursor.Current = Cursors.WaitCursor;
			Application.DoEvents();
			try 
			{
			
				tpList.Text="Liste";
				

				// vidage du tableau
				// Mono's grid loses track of rows added one by one while it is bound, so it is bound
				// again once the list is full.
				grdFilms.DataSource = null;
				// Only rows are cleared; the columns added in Load are kept.
				FtbFilms.Rows.Clear();

				DataRow row = null;

				// Zero means no filter; the blank entry added first in Load has id 0, so choosing
				// it, or having nothing selected after RAZ, gives the same result.
				int								LcurIdCollection = 0;
				CollectionItem					LcurCollection = (CollectionItem)cbCollections.SelectedItem;
				if (LcurCollection != null) 
				{
					LcurIdCollection = LcurCollection.IdCollection;
				}

				int								LcurIdCategorie = 0;
				CategorieItem					LcurCategorie = (CategorieItem)cbCategories.SelectedItem;
				if (LcurCategorie != null) 
				{
					LcurIdCategorie = LcurCategorie.IdCategorie;
				}


				ArrayList critairArray = new ArrayList();
				if(LcurIdCollection>0)critairArray.Add("idcollection="+ LcurIdCollection.ToString() + " ");
				// The category filter goes through the t_filmcategorie link table as a subquery on
				// film ids.
				if(LcurIdCategorie>0)critairArray.Add("idx in (select idfilm from t_filmcategorie where idcategorie="+ LcurIdCategorie.ToString()+") ");
				// Single quotes are doubled before the text goes into the literal, so typing L'ami
				// gives nom like '%L''ami%'.
				if(edCritaires.Text.Trim()!="") critairArray.Add("nom like '%"  + edCritaires.Text.Trim().Replace("'", "''")+ "%' ");

				System.Text.StringBuilder sb = new System.Text.StringBuilder("select idx, nom, ref from t_film ");
				// Criteria are appended in a fixed order, the first with "where" and the rest with
				// "and"; each fragment ends in a space. For example, collection 3 with text x
				// gives "select idx, nom, ref from t_film where idcollection=3 and nom like '%x%'
				// ;".
				if(critairArray.Count>0)sb.Append("where " + critairArray[0]);
				if(critairArray.Count>1)sb.Append("and " + critairArray[1]);
				if(critairArray.Count>2)sb.Append("and " + critairArray[2]);
				


				sb.Append(";");
				SqlConnection conn = new SqlConnection(FconnexionString);
				// The connection is closed even if the query or a read throws.
				try
				{
					conn.Open();
					SqlCommand cmd = conn.CreateCommand();
					cmd.CommandText = sb.ToString();
					SqlDataReader Reader = cmd.ExecuteReader();
					while (Reader.Read()) 
					{
						row = FtbFilms.NewRow();
						row["idx"] = Reader.GetInt32(0);
						row["nom"] = Reader.GetString(1);
						row["ref"] = Reader.GetString(2);
						FtbFilms.Rows.Add(row);
					}
					Reader.Close();
				}
				finally
				{
					conn.Close();
				}

				// The grid is rebound only after all rows are in.
				grdFilms.DataSource = bindingSource;

				// The tab title shows the hit count, for example "Liste [12]".
				tpList.Text = string.Format("Liste [{0}]",FtbFilms.Rows.Count);

				// Index 1 is the list tab.
				pCtrl.SelectedIndex=1;
			}
			finally 
			{
				// The cursor is restored even when the search throws; the exception itself is not
				// caught here.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Every change of main tab resets the detail sub-tabs to the first page.
		/// </summary>
		private void pCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			pCtrlDetailFilm.SelectedIndex=0;
		}

		private void Main_Frm_Load(object sender, System.EventArgs e)
		{
			// With no database file the user is told, and the application exits before any query
			// runs.
			if (!File.Exists(FFullDatabaseFileName)) 
			{
				MessageBox.Show( "Le fichier de base de données est manquant !\n" +
					"Vous devez générer le fichier pocket.db à l'aide de Movie Collection et le copier dans le répertoire d'installation de PocketMc !",
					"Erreur !",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				// Mono sets the menu on the window after Load, and fails once Load has closed it.
				Menu = null;
				Application.Exit();
				return;
			}


			SqlConnection conn = new SqlConnection(FconnexionString);
			try
			{
				conn.Open();
				SqlDataReader	Reader = null;
				SqlCommand		cmd = conn.CreateCommand();
			
				// vérification de la version de la base de données par rapport à celle de l'application
				string			LbaseVersion="?";
				
				// LbaseVersion stays "?" when no version row exists, which then fails the
				// comparison below.
				cmd.CommandText = "select value from t_param where param='version';";
				Reader = cmd.ExecuteReader();
				if (Reader.Read()) LbaseVersion = Reader.GetString(0);
				Reader.Close();

				string LappVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				if(LbaseVersion != LappVersion) 
				{
					MessageBox.Show( "La version de la base de données n'est pas en phase avec pocketMc !\n" +
						"Veuillez installer la version de PocketMc inclue dans MovieCollection !",
						string.Format("-> {0} <- [{1}]",LbaseVersion,LappVersion),MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
					Menu = null;
					Application.Exit();
					return;
				}


				cmd.CommandText = "select idx, collection from t_collection;";
				cbCollections.Items.Clear();
				// A blank entry with id 0 comes first so that a "no filter" choice exists.
				cbCollections.Items.Add(new CollectionItem(0,""));
				Reader = cmd.ExecuteReader();
				while (Reader.Read()) 
				{
					cbCollections.Items.Add(new CollectionItem(Reader.GetInt32(0), Reader.GetString(1)));
				}
				Reader.Close();

				cmd.CommandText = "select idx, categorie from t_categorie;";
				cbCategories.Items.Clear();
				cbCategories.Items.Add(new CategorieItem(0,""));
				Reader = cmd.ExecuteReader();
				while (Reader.Read()) 
				{
					cbCategories.Items.Add(new CategorieItem(Reader.GetInt32(0), Reader.GetString(1)));
				}
				Reader.Close();
			}
			finally
			{
				conn.Close();
			}


			// Columns are created here, once, after the combo boxes are filled.
			DataColumn column = new DataColumn("idx", System.Type.GetType("System.Int32"));
			FtbFilms.Columns.Add(column);
			column = new DataColumn("nom", System.Type.GetType("System.String"));
			FtbFilms.Columns.Add(column);
			column = new DataColumn("ref", System.Type.GetType("System.String"));
			FtbFilms.Columns.Add(column);
			

			DataSet myds = new DataSet("dfilms");
			myds.Tables.Add(FtbFilms);

			// The grid is bound through bindingSource rather than straight to the table, so the
			// grid, the Prev/Next buttons and CurrentChanged share one position.
			bindingSource.DataSource=FtbFilms;
			bindingSource.AllowNew=false;
			grdFilms.DataSource=bindingSource;

			DataGridTableStyle ts = new DataGridTableStyle();
			// This must equal the list name that the grid asks the binding source for, or the grid
			// ignores this style and shows every column: "t_films" on .NET, "DataRowView" on Mono.
			ts.MappingName = ((System.ComponentModel.ITypedList)bindingSource).GetListName(null);
			// Only nom and ref get styles, so idx stays hidden; these widths (142 and 61) are the
			// ones grdFilms_Paint uses to place the sort arrow.
			DataGridColumnStyle columnStyle = new DataGridTextBoxColumn();
			columnStyle.MappingName = "nom";
			columnStyle.HeaderText = "Film";
			columnStyle.Width=142;
			ts.GridColumnStyles.Add(columnStyle);
			columnStyle = new DataGridTextBoxColumn();
			columnStyle.MappingName = "ref";
			columnStyle.HeaderText = "Référence";
			columnStyle.Width=61;
			ts.GridColumnStyles.Add(columnStyle);
			grdFilms.TableStyles.Add(ts);

		}

		private void btRAZ_Click(object sender, System.EventArgs e)
		{
			// Clearing the selections makes SelectedItem null, which btRechercher_Click treats as
			// id 0, meaning no filter.
			edCritaires.Text="";
			cbCollections.SelectedItem=null;
			cbCategories.SelectedItem=null;
		}

		private void grdFilms_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			DataGrid grid = (DataGrid)sender;
			DataGrid.HitTestInfo hit = grid.HitTest(e.X,e.Y);

			// A cell click loads the current row's film and shows the detail tab; any failure to
			// read its idx falls back to blank details.
			if(DataGrid.HitTestType.Cell == hit.Type)
			{
				try 
				{
					fill_filmData( int.Parse(((DataRowView)grid.BindingContext[grid.DataSource].Current).Row["idx"].ToString()));
				}
				catch
				{
					fill_filmData(0);
				}
				pCtrl.SelectedIndex=2;
			}
			else if (DataGrid.HitTestType.ColumnHeader == hit.Type) 
			{
				// tri par colonne
				Cursor.Current=Cursors.WaitCursor;
				Application.DoEvents();
				try 
				{
					// The +1 skips the hidden idx column: grid column 0 is nom (table column 1),
					// and grid column 1 is ref (table column 2).
					string colName = FtbFilms.Columns[(hit.Column+1)].ColumnName;

					DataView dv = FtbFilms.DefaultView;
					// Clicks on one header cycle through "nom", "nom DESC" and back to "nom";
					// clicking the other column starts ascending on it.
					if(dv.Sort == colName)
					{
						dv.Sort = colName + " DESC";
					}
					else
					{
						dv.Sort = colName;
					}
					// Binding again makes Mono's grid redraw every row in the new order.
					grid.DataSource = null;
					grid.DataSource = bindingSource;
				}
				finally
				{
					Cursor.Current=Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Blanks every detail control, then, for a non-zero id, fills them from the t_film row and
		/// the optional t_image row; an id with no row leaves everything blank.
		/// </summary>
		private void fill_filmData(int AidFilm) 
		{
			imgFilm.Image=null;
			lbTitre.Text="";
			lbRef.Text="";
			EdResume.Text="";
			lbPublic.Text="";
			lbCategory.Text="";
			lbDuree.Text="";
			lbAnnee.Text="";
			lbPays.Text="";
			lbRealisateur.Text="";
			lbProducteur.Text="";
			lbEditeur.Text="";
			lbActeurs.Text="";

			// The picture is hidden at every call, including id 0.
			imgFilm.Visible = false;
			if (AidFilm!=0) 
			{
				SqlConnection conn = new SqlConnection(FconnexionString);
				try
				{
					conn.Open();
					SqlCommand cmd = conn.CreateCommand();
					// The id is an int formatted into the SQL, so it needs no quoting.
					cmd.CommandText = string.Format("select * from t_film where idx={0};",AidFilm.ToString());
					SqlDataReader Reader = cmd.ExecuteReader();
					if (Reader.Read()) 
					{
						lbTitre.Text=Reader["nom"].ToString();
						lbRef.Text = Reader["ref"].ToString();
						EdResume.Text = Reader["obs"].ToString();
						lbPublic.Text = "Public visé: " + Reader["public"].ToString();
						lbCategory.Text="Catégorie: " + Reader["tmp_categorie"].ToString();
						lbDuree.Text="Durée: " + Reader["duree"].ToString();
						lbAnnee.Text="Année: " + Reader["annee"].ToString();
						lbPays.Text = "Pays: " + Reader["pays"].ToString();
						lbRealisateur.Text = "Réalisateur: " + Reader["realisateur"].ToString();
						lbProducteur.Text = "Producteur: " + Reader["producteur"].ToString();
						lbEditeur.Text = "Editeur: " + Reader["editeur"].ToString();
						lbActeurs.Text = "Acteurs: " + Reader["acteurs"].ToString();

					}
					Reader.Close();


					// vignette image si disponible
					cmd.CommandText = string.Format("select image from t_image where idfilm={0};",AidFilm.ToString());
					Reader = cmd.ExecuteReader();
					if (Reader.Read()) 
					{
						// The image column holds a base64 string that is handed to
						// Tools.FillImageFromBase64String together with the picture box.
						Tools.FillImageFromBase64String(imgFilm, Reader["image"].ToString());
					}
					Reader.Close();
				}
				finally
				{
					conn.Close();
				}
			}
		}

		private void grdFilms_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int			arrowWidth	= 8;
			int			arrowHeight	= 8;
			int			btn_yOffset = 5;
			Point[]		arrowPoints	= null;

			// An empty sort string, as at startup, draws nothing.
			if(FtbFilms.DefaultView.Sort != "") 
			{
				int		columnToSortOn				= 0;
				bool	bSortedColumnSortAscending	= true;

				// retrieve the index of the column that we sorted on
				for (int i=0; i < FtbFilms.Columns.Count; i++) 
				{
					// Each column name is compared with the sort string's prefix of the same
					// length. For "nom DESC", i=1 matches "nom", and the sort counts as descending
					// because "nom" differs from "nom DESC".
					if (FtbFilms.Columns[i].ColumnName == FtbFilms.DefaultView.Sort.Substring(0,FtbFilms.Columns[i].ColumnName.Length)) 
					{
						columnToSortOn = i;
						bSortedColumnSortAscending = (FtbFilms.Columns[i].ColumnName == FtbFilms.DefaultView.Sort);
						break;
					}
				}
				// because we have one table style column index is off by one
				if (columnToSortOn>0) columnToSortOn--;

				// determain which column we are sorting by
				Rectangle headerRect1 = new Rectangle(22,0,grdFilms.TableStyles[0].GridColumnStyles[0].Width,10);
				Rectangle headerRect2 = new Rectangle(headerRect1.Left + grdFilms.TableStyles[0].GridColumnStyles[0].Width+1,
					headerRect1.Top,
					grdFilms.TableStyles[0].GridColumnStyles[1].Width,
					headerRect1.Height);

				Rectangle rect = headerRect1;
				if(columnToSortOn>0) rect = headerRect2;

				// draw the arrow alinged to the right side of te column header
				Point arrowPs = new Point(rect.Right-arrowWidth-1,btn_yOffset);
				int arrowBottom = arrowPs.Y+arrowHeight;

				Color lightColor = SystemColors.ControlDark;

				if (bSortedColumnSortAscending) 
				{
					// Ascending sort order so down-arrow
					arrowPoints = new Point[3];
					arrowPoints[0] = new Point(arrowPs.X+1,arrowBottom-1);
					arrowPoints[1] = new Point(arrowPs.X+arrowWidth-1,arrowBottom-1);
					arrowPoints[2] = new Point(arrowPs.X+ arrowWidth/2,arrowPs.Y-1);
					using (Pen LPen = new Pen(lightColor)) e.Graphics.DrawPolygon(LPen, arrowPoints);
				}
				else
				{
					// Descending sort order so up-arrow
					arrowPoints = new Point[3];
					arrowPoints[0] = new Point(arrowPs.X+arrowWidth-1,arrowPs.Y);
					arrowPoints[1] = new Point(arrowPs.X,arrowPs.Y);
					arrowPoints[2] = new Point(arrowPs.X+ arrowWidth/2-1,arrowBottom);
					using (Pen LPen = new Pen(lightColor)) e.Graphics.DrawPolygon(LPen, arrowPoints);
				}

			}
		}

		private void btPrev_Click(object sender, System.EventArgs e)
		{
			// BindingSource clamps its position, so on the first row this does nothing and no
			// reload happens.
			bindingSource.MovePrevious();
		}

		private void btNext_Click(object sender, System.EventArgs e)
		{
			// On the last row the position stays put, so the details are not reloaded.
			bindingSource.MoveNext();
		}

		private void bindingSource_CurrentChanged(object sender, System.EventArgs e)
		{
			// Current is null when the list is empty, for example after a search with no results,
			// and then the details are blanked.
			DataRowView row = (DataRowView)bindingSource.Current;
			if (row != null) 
			{
				fill_filmData(int.Parse(row["idx"].ToString()));
			}
			else
			{
				fill_filmData(0);
			}
			
		}
		
		}
}
