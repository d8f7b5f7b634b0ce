// Stand-in de l'espace de noms Infragistics.Win.UltraWinGrid (suite commerciale Infragistics), 2e partie :
// disposition, bandes, colonnes, lignes, cellules, arguments d'événements et énumérations de la grille.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	#region Enumérations

	/// <summary>Éditeur d'une colonne.</summary>
	public enum ColumnStyle { Default, Edit, CheckBox, DropDown, DropDownList, DropDownValidate }

	/// <summary>Droit de modification d'une cellule.</summary>
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

	/// <summary>Effet d'un clic sur un en-tête (ignoré : pas de tri).</summary>
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }

	/// <summary>Effet d'un clic sur une cellule.</summary>
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect }

	/// <summary>Hauteur des lignes (ignoré).</summary>
	public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree }

	/// <summary>Défilement (ignoré).</summary>
	public enum ScrollStyle { Default, Deferred, Immediate }

	/// <summary>Annulation d'une ligne (ignoré).</summary>
	public enum RowUpdateCancelAction { CancelUpdate, RetainDataAndActivation, DoNotCancelUpdate }

	#endregion

	#region Événements

	/// <summary>Arguments d'un événement de cellule.</summary>
	public class CellEventArgs : EventArgs
	{
		/// <summary>Crée les arguments.</summary>
		public CellEventArgs(UltraGridCell cell) { Cell = cell; }

		/// <summary>La cellule.</summary>
		public UltraGridCell Cell { get; private set; }
	}

	/// <summary>Gestionnaire d'un événement de cellule.</summary>
	public delegate void CellEventHandler(object sender, CellEventArgs e);

	/// <summary>Arguments d'un événement de ligne.</summary>
	public class RowEventArgs : EventArgs
	{
		/// <summary>Crée les arguments.</summary>
		public RowEventArgs(UltraGridRow row) { Row = row; }

		/// <summary>La ligne.</summary>
		public UltraGridRow Row { get; private set; }
	}

	/// <summary>Gestionnaire d'un événement de ligne.</summary>
	public delegate void RowEventHandler(object sender, RowEventArgs e);

	/// <summary>Arguments de AfterSelectChange.</summary>
	public class AfterSelectChangeEventArgs : EventArgs
	{
	}

	/// <summary>Gestionnaire de AfterSelectChange.</summary>
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

	/// <summary>Arguments de BeforeRowsDeleted : Cancel annule, DisplayPromptMsg demande confirmation.</summary>
	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		/// <summary>Crée les arguments.</summary>
		public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg)
		{
			Rows = rows;
			DisplayPromptMsg = displayPromptMsg;
		}

		/// <summary>Les lignes à supprimer.</summary>
		public UltraGridRow[] Rows { get; private set; }

		/// <summary>Demander confirmation à l'usager.</summary>
		public bool DisplayPromptMsg { get; set; }
	}

	/// <summary>Gestionnaire de BeforeRowsDeleted.</summary>
	public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

	/// <summary>Textes personnalisables de la grille.</summary>
	public static class Resources
	{
		private static readonly Infragistics.Shared.ResourceCustomizer customizer = new Infragistics.Shared.ResourceCustomizer();

		/// <summary>Le personnalisateur des textes.</summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer { get { return customizer; } }
	}

	#endregion

	#region Disposition

	/// <summary>Disposition de la grille : bande 0 et réglages d'apparence.</summary>
	public class UltraGridLayout
	{
		private BandsCollection bands;
		private UltraGridOverride over;
		private AppearancesCollection appearances;
		private Appearance appearance, captionAppearance;

		/// <summary>Crée une disposition.</summary>
		public UltraGridLayout()
		{
		}

		internal UltraGridLayout(UltraGrid grid)
		{
			bands = new BandsCollection(grid);
		}

		/// <summary>Les bandes (seule la bande 0 existe).</summary>
		public BandsCollection Bands
		{
			get
			{
				if (bands == null)
					bands = new BandsCollection(null);
				return bands;
			}
		}

		/// <summary>Réglages par défaut des lignes et cellules.</summary>
		public UltraGridOverride Override
		{
			get
			{
				if (over == null)
					over = new UltraGridOverride();
				return over;
			}
		}

		/// <summary>Apparence de la grille (couleur de fond).</summary>
		public Appearance Appearance
		{
			get { return appearance ?? (appearance = new Appearance()); }
			set { appearance = value; }
		}

		/// <summary>Apparence de la barre de titre.</summary>
		public Appearance CaptionAppearance
		{
			get { return captionAppearance ?? (captionAppearance = new Appearance()); }
			set { captionAppearance = value; }
		}

		/// <summary>Apparences nommées (ignorées).</summary>
		public AppearancesCollection Appearances { get { return appearances ?? (appearances = new AppearancesCollection()); } }

		/// <summary>Défilement (ignoré).</summary>
		public ScrollStyle ScrollStyle { get; set; }
	}

	/// <summary>Dispositions enregistrées (ignorées).</summary>
	public class LayoutsCollection
	{
		private readonly ArrayList list = new ArrayList();

		/// <summary>Ajoute une disposition.</summary>
		public int Add(UltraGridLayout layout)
		{
			return list.Add(layout);
		}
	}

	/// <summary>Réglages par défaut : clic, sélection, apparences.</summary>
	public class UltraGridOverride
	{
		private Appearance header, rowSelector, selectedRow, activeCell, activeRow;

		/// <summary>Effet d'un clic sur une cellule (RowSelect : sélectionne la ligne).</summary>
		public CellClickAction CellClickAction { get; set; }

		/// <summary>Nombre maximal de lignes sélectionnées (0 = illimité).</summary>
		public int MaxSelectedRows { get; set; }

		/// <summary>Effet d'un clic sur un en-tête (ignoré).</summary>
		public HeaderClickAction HeaderClickAction { get; set; }

		/// <summary>Hauteur des lignes (ignoré).</summary>
		public RowSizing RowSizing { get; set; }

		/// <summary>Texte sur plusieurs lignes (ignoré).</summary>
		public DefaultableBoolean CellMultiLine { get; set; }

		/// <summary>Sélecteurs de ligne (False les masque).</summary>
		public DefaultableBoolean RowSelectors { get; set; }

		/// <summary>Apparence des en-têtes (ignorée).</summary>
		public Appearance HeaderAppearance { get { return header ?? (header = new Appearance()); } set { header = value; } }

		/// <summary>Apparence des sélecteurs de ligne (ignorée).</summary>
		public Appearance RowSelectorAppearance { get { return rowSelector ?? (rowSelector = new Appearance()); } set { rowSelector = value; } }

		/// <summary>Apparence des lignes sélectionnées (couleurs).</summary>
		public Appearance SelectedRowAppearance { get { return selectedRow ?? (selectedRow = new Appearance()); } set { selectedRow = value; } }

		/// <summary>Apparence de la cellule active (ignorée).</summary>
		public Appearance ActiveCellAppearance { get { return activeCell ?? (activeCell = new Appearance()); } set { activeCell = value; } }

		/// <summary>Apparence de la ligne active (ignorée).</summary>
		public Appearance ActiveRowAppearance { get { return activeRow ?? (activeRow = new Appearance()); } set { activeRow = value; } }
	}

	/// <summary>Les bandes : la seule bande 0 montre la table liée.</summary>
	public class BandsCollection
	{
		private readonly UltraGridBand band;

		internal BandsCollection(UltraGrid grid)
		{
			band = new UltraGridBand(grid);
		}

		/// <summary>Bande d'index donné (seul 0 existe).</summary>
		public UltraGridBand this[int index]
		{
			get
			{
				if (index != 0)
					throw new ArgumentOutOfRangeException("index");
				return band;
			}
		}

		/// <summary>Nombre de bandes.</summary>
		public int Count { get { return 1; } }
	}

	/// <summary>Une bande : les colonnes de la table.</summary>
	public class UltraGridBand
	{
		private readonly ColumnsCollection columns;

		internal UltraGridBand(UltraGrid grid)
		{
			columns = new ColumnsCollection(grid);
		}

		/// <summary>Les colonnes, dans l'ordre de la table.</summary>
		public ColumnsCollection Columns { get { return columns; } }
	}

	#endregion

	#region Colonnes

	/// <summary>Colonnes de la bande ; clés sans égard à la casse. Les réglages d'une clé survivent aux nouvelles liaisons.</summary>
	public class ColumnsCollection : IEnumerable
	{
		private readonly UltraGrid grid;
		private readonly ArrayList list = new ArrayList();
		private readonly Hashtable known = new Hashtable(StringComparer.OrdinalIgnoreCase);

		internal ColumnsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		/// <summary>Colonne de clé donnée, ou null.</summary>
		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn column = (UltraGridColumn)known[key];
				return column != null && list.Contains(column) ? column : null;
			}
		}

		/// <summary>Colonne d'index donné.</summary>
		public UltraGridColumn this[int index] { get { return (UltraGridColumn)list[index]; } }

		/// <summary>Nombre de colonnes.</summary>
		public int Count { get { return list.Count; } }

		/// <summary>Parcourt les colonnes.</summary>
		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)list.Clone()).GetEnumerator();
		}

		/// <summary>Refait les colonnes d'après la table, en reprenant les réglages des clés déjà connues.</summary>
		internal void Bind(DataTable table)
		{
			list.Clear();
			if (table == null)
				return;
			foreach (DataColumn dataColumn in table.Columns)
			{
				UltraGridColumn column = (UltraGridColumn)known[dataColumn.ColumnName];
				if (column == null)
				{
					column = new UltraGridColumn(grid, dataColumn.ColumnName);
					known[dataColumn.ColumnName] = column;
				}
				column.DataColumn = dataColumn;
				column.index = list.Add(column);
			}
		}
	}

	/// <summary>Une colonne : réglages d'affichage et d'édition.</summary>
	public class UltraGridColumn
	{
		private readonly UltraGrid grid;
		private readonly ColumnHeader header;
		private bool hidden;
		private int width = 100, fieldLen;
		private string format;
		private ColumnStyle style;
		private Infragistics.Win.ValueList valueList;
		private Control editorControl;
		internal int index;

		internal UltraGridColumn(UltraGrid grid, string key)
		{
			this.grid = grid;
			Key = key;
			header = new ColumnHeader(this);
		}

		internal DataColumn DataColumn { get; set; }

		internal UltraGrid Grid { get { return grid; } }

		/// <summary>Clé : nom de la colonne de la table.</summary>
		public string Key { get; private set; }

		/// <summary>Position dans la table.</summary>
		public int Index { get { return index; } }

		/// <summary>En-tête (titre).</summary>
		public ColumnHeader Header { get { return header; } }

		/// <summary>Colonne masquée.</summary>
		public bool Hidden
		{
			get { return hidden; }
			set { hidden = value; Changed(false); }
		}

		/// <summary>Largeur en pixels.</summary>
		public int Width
		{
			get { return width; }
			set { width = value; Changed(false); }
		}

		/// <summary>Longueur maximale saisie (0 = illimitée).</summary>
		public int FieldLen
		{
			get { return fieldLen; }
			set { fieldLen = value; Changed(false); }
		}

		/// <summary>Format d'affichage (ex. « dd MMMM yyyy », « HH:mm »).</summary>
		public string Format
		{
			get { return format; }
			set { format = value; Changed(true); }
		}

		/// <summary>Éditeur : texte, case à cocher ou liste déroulante.</summary>
		public ColumnStyle Style
		{
			get { return style; }
			set { style = value; Changed(true); }
		}

		/// <summary>Liste de valeurs de la liste déroulante.</summary>
		public Infragistics.Win.ValueList ValueList
		{
			get { return valueList; }
			set { valueList = value; Changed(true); }
		}

		/// <summary>Contrôle dont les cellules prennent l'éditeur (une zone de texte à caractère de mot de passe masque leur texte).</summary>
		public Control EditorControl
		{
			get { return editorControl; }
			set { editorControl = value; Changed(false); }
		}

		/// <summary>Caractère qui masque le texte des cellules, celui de la zone de texte <see cref="EditorControl"/> ('\0' : aucun).</summary>
		internal char PasswordChar { get { return editorControl is TextBox ? ((TextBox)editorControl).PasswordChar : '\0'; } }

		/// <summary>Vrai si la colonne s'édite par une case à cocher.</summary>
		internal bool IsCheckBox { get { return style == ColumnStyle.CheckBox; } }

		/// <summary>Vrai si la colonne s'édite par une liste déroulante.</summary>
		internal bool IsDropDown { get { return valueList != null && style != ColumnStyle.CheckBox && style != ColumnStyle.Edit; } }

		private void Changed(bool rebuild)
		{
			if (grid != null)
				grid.OnColumnChanged(this, rebuild);
		}
	}

	/// <summary>En-tête d'une colonne.</summary>
	public class ColumnHeader
	{
		private readonly UltraGridColumn column;
		private string caption;

		internal ColumnHeader(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>Titre affiché (par défaut, le Caption de la colonne de la table).</summary>
		public string Caption
		{
			get
			{
				if (caption != null)
					return caption;
				return column.DataColumn != null ? column.DataColumn.Caption : column.Key;
			}
			set
			{
				caption = value;
				if (column.Grid != null)
					column.Grid.OnColumnChanged(column, false);
			}
		}
	}

	#endregion

	#region Lignes et cellules

	/// <summary>Lignes de la grille, dans l'ordre d'affichage.</summary>
	public class RowsCollection : IEnumerable
	{
		internal readonly ArrayList list = new ArrayList();

		/// <summary>Ligne d'index donné.</summary>
		public UltraGridRow this[int index] { get { return (UltraGridRow)list[index]; } }

		/// <summary>Nombre de lignes.</summary>
		public int Count { get { return list.Count; } }

		/// <summary>Parcourt les lignes.</summary>
		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)list.Clone()).GetEnumerator();
		}
	}

	/// <summary>Ce qui est sélectionné dans la grille.</summary>
	public class Selected
	{
		private readonly SelectedRowsCollection rows;

		internal Selected(UltraGrid grid)
		{
			rows = new SelectedRowsCollection(grid);
		}

		/// <summary>Les lignes sélectionnées.</summary>
		public SelectedRowsCollection Rows { get { return rows; } }
	}

	/// <summary>Lignes sélectionnées.</summary>
	public class SelectedRowsCollection : IEnumerable
	{
		private readonly UltraGrid grid;
		internal readonly ArrayList list = new ArrayList();

		internal SelectedRowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		/// <summary>Nombre de lignes sélectionnées.</summary>
		public int Count { get { return list.Count; } }

		/// <summary>Ligne sélectionnée d'index donné.</summary>
		public UltraGridRow this[int index] { get { return (UltraGridRow)list[index]; } }

		/// <summary>Ajoute des lignes à la sélection.</summary>
		public void AddRange(UltraGridRow[] rows)
		{
			grid.SelectRows(rows, false);
		}

		/// <summary>Parcourt les lignes sélectionnées.</summary>
		public IEnumerator GetEnumerator()
		{
			return ((ArrayList)list.Clone()).GetEnumerator();
		}
	}

	/// <summary>Une ligne : une ligne de la table liée.</summary>
	public class UltraGridRow
	{
		private readonly UltraGrid grid;
		private readonly CellsCollection cells;
		internal int index;
		internal bool dirty;

		internal UltraGridRow(UltraGrid grid, DataRow dataRow)
		{
			this.grid = grid;
			DataRow = dataRow;
			cells = new CellsCollection(this);
		}

		internal DataRow DataRow { get; private set; }

		internal UltraGrid Grid { get { return grid; } }

		/// <summary>Les cellules.</summary>
		public CellsCollection Cells { get { return cells; } }

		/// <summary>Position dans Rows.</summary>
		public int Index { get { return index; } }

		/// <summary>Ligne sélectionnée.</summary>
		public bool Selected
		{
			get { return grid.Selected.Rows.list.Contains(this); }
			set
			{
				if (value)
					grid.SelectRows(new UltraGridRow[] { this }, false);
				else
					grid.Unselect(this);
			}
		}

		/// <summary>Supprime la ligne après BeforeRowsDeleted ; vrai si elle l'a été.</summary>
		public bool Delete(bool displayPrompt)
		{
			return grid.DeleteRows(new UltraGridRow[] { this }, displayPrompt);
		}
	}

	/// <summary>Cellules d'une ligne ; clés sans égard à la casse.</summary>
	public class CellsCollection : IEnumerable
	{
		private readonly UltraGridRow row;
		private readonly Hashtable cells = new Hashtable();

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		private UltraGridCell Get(UltraGridColumn column)
		{
			if (column == null)
				return null;
			UltraGridCell cell = (UltraGridCell)cells[column];
			if (cell == null)
			{
				cell = new UltraGridCell(row, column);
				cells[column] = cell;
			}
			return cell;
		}

		/// <summary>Cellule de la colonne de clé donnée, ou null.</summary>
		public UltraGridCell this[string key] { get { return Get(row.Grid.DisplayLayout.Bands[0].Columns[key]); } }

		/// <summary>Cellule de la colonne d'index donné.</summary>
		public UltraGridCell this[int index] { get { return Get(row.Grid.DisplayLayout.Bands[0].Columns[index]); } }

		/// <summary>Nombre de cellules.</summary>
		public int Count { get { return row.Grid.DisplayLayout.Bands[0].Columns.Count; } }

		/// <summary>Parcourt les cellules.</summary>
		public IEnumerator GetEnumerator()
		{
			ArrayList all = new ArrayList();
			for (int i = 0; i < Count; i++)
				all.Add(this[i]);
			return all.GetEnumerator();
		}
	}

	/// <summary>Une cellule : valeur de la ligne de la table et texte affiché.</summary>
	public class UltraGridCell
	{
		private Activation activation;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
		}

		/// <summary>La ligne.</summary>
		public UltraGridRow Row { get; private set; }

		/// <summary>La colonne.</summary>
		public UltraGridColumn Column { get; private set; }

		/// <summary>Valeur de la table (DBNull si vide) ; l'écrire met la table à jour.</summary>
		public object Value
		{
			get
			{
				try
				{
					return Row.DataRow[Column.DataColumn];
				}
				catch (Exception)
				{
					// Ligne supprimée ou colonne d'une autre table.
					return DBNull.Value;
				}
			}
			set
			{
				Row.DataRow[Column.DataColumn] = UltraGrid.ToColumnValue(Column, value);
				Row.Grid.RefreshCell(this);
			}
		}

		/// <summary>Texte affiché (formaté ; celui de l'éditeur pendant la saisie).</summary>
		public string Text { get { return Row.Grid.GetCellText(this); } }

		/// <summary>Droit de modification de la cellule.</summary>
		public Activation Activation
		{
			get { return activation; }
			set { activation = value; Row.Grid.RefreshCell(this); }
		}

		/// <summary>Rend la cellule active et commence la saisie.</summary>
		public void Activate()
		{
			Row.Grid.ActivateCell(this);
		}
	}

	#endregion
}
