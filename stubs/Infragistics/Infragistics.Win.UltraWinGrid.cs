// Stand-in de l'espace de noms Infragistics.Win.UltraWinGrid (suite commerciale Infragistics), 1re partie :
// le contrôle UltraGrid, une barre de titre sur un DataGridView rempli d'après le modèle (colonnes, lignes, cellules).
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Grille liée à la table 0 d'un DataSet (ou à une DataTable). Mode ligne : des lignes sélectionnées et
	/// aucune cellule active ; mode cellule : une cellule active en saisie et aucune ligne sélectionnée.
	/// </summary>
	public class UltraGrid : Control, ISupportInitialize
	{
		#region Déclarations

		private readonly GridView view;
		private readonly Label caption;
		private readonly UltraGridLayout layout;
		private readonly RowsCollection rows = new RowsCollection();
		private readonly Selected selected;
		private readonly ArrayList hookedEditors = new ArrayList();
		private LayoutsCollection layouts;
		private object dataSource;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell, pendingCheck;
		private int syncing;
		private bool inMouse, entered;

		#endregion

		#region Événements

		/// <summary>Après un changement des lignes sélectionnées.</summary>
		public event AfterSelectChangeEventHandler AfterSelectChange;

		/// <summary>Pendant la saisie dans une cellule (frappe, case cochée, choix dans la liste).</summary>
		public event CellEventHandler CellChange;

		/// <summary>Après l'écriture dans la table d'une valeur saisie.</summary>
		public event CellEventHandler AfterCellUpdate;

		/// <summary>Avant la suppression de lignes (Cancel annule).</summary>
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;

		/// <summary>Après un changement de ligne active.</summary>
		public event EventHandler AfterRowActivate;

		/// <summary>Quand on quitte une ligne modifiée (ou par UpdateData).</summary>
		public event RowEventHandler AfterRowUpdate;

		#endregion

		#region Constructeur

		/// <summary>Crée une grille vide.</summary>
		public UltraGrid()
		{
			layout = new UltraGridLayout(this);
			selected = new Selected(this);
			caption = new Label();
			caption.Dock = DockStyle.Top;
			caption.Height = 20;
			caption.TextAlign = ContentAlignment.MiddleCenter;
			caption.Visible = false;
			view = new GridView(this);
			view.Dock = DockStyle.Fill;
			Controls.Add(view);
			Controls.Add(caption);
			SetStyle(ControlStyles.Selectable, true);
			TabStop = true;
			ApplyAppearance();
		}

		#endregion

		#region Propriétés

		/// <summary>Disposition : Bands[0].Columns et apparences.</summary>
		public UltraGridLayout DisplayLayout { get { return layout; } }

		/// <summary>Dispositions enregistrées (ignorées).</summary>
		public LayoutsCollection Layouts { get { return layouts ?? (layouts = new LayoutsCollection()); } }

		/// <summary>Les lignes, dans l'ordre d'affichage.</summary>
		public RowsCollection Rows { get { return rows; } }

		/// <summary>La sélection.</summary>
		public Selected Selected { get { return selected; } }

		/// <summary>Thèmes du système (ignoré).</summary>
		public bool SupportThemes { get; set; }

		/// <summary>Annulation d'une ligne (ignoré).</summary>
		public RowUpdateCancelAction RowUpdateCancelAction { get; set; }

		/// <summary>Source : un DataSet (table 0) ou une DataTable. L'affecter refait aussitôt colonnes et lignes.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Bind();
			}
		}

		/// <summary>Titre affiché au-dessus des lignes.</summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				caption.Text = value;
				caption.Visible = !string.IsNullOrEmpty(value);
			}
		}

		/// <summary>Ligne active (null si aucune).</summary>
		public UltraGridRow ActiveRow
		{
			get { return activeRow; }
			set { SetActiveRow(value != null && rows.list.Contains(value) ? value : null); }
		}

		/// <summary>Cellule active ; null quitte le mode cellule.</summary>
		public UltraGridCell ActiveCell
		{
			get { return activeCell; }
			set { SetActiveCell(value != null && rows.list.Contains(value.Row) ? value : null); }
		}

		#endregion

		#region Méthodes publiques

		/// <summary>Relit la source.</summary>
		public void DataBind()
		{
			Bind();
		}

		/// <summary>Écrit dans la table la saisie en cours et termine la ligne modifiée.</summary>
		public void UpdateData()
		{
			EndEditSafe();
			if (activeRow != null && activeRow.dirty)
			{
				// In this stub, AfterRowUpdate is the only row-update event, and nothing can
				// cancel it. Infragistics first raises a cancellable BeforeRowUpdate.
				activeRow.dirty = false;
				if (AfterRowUpdate != null)
					AfterRowUpdate(this, new RowEventArgs(activeRow));
			}
		}

		/// <summary>Donne le focus au contrôle suivant (ou précédent) de l'ordre de tabulation.</summary>
		protected bool SetFocusToNextControl(bool forward)
		{
			EndEditSafe();
			Control root = FindForm();
			if (root == null)
				root = Parent;
			return root != null && root.SelectNextControl(this, forward, true, true, true);
		}

		/// <summary>Début d'initialisation par le concepteur.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Fin d'initialisation : applique les apparences.</summary>
		public void EndInit()
		{
			ApplyAppearance();
		}

		#endregion

		#region Liaison et affichage

		private void Bind()
		{
			CancelEditSafe();
			DataTable table = null;
			// Only a DataSet's first table, a DataTable or the table behind a DataView is read, so
			// a DataView's filter and sort are ignored, other sources such as lists give no rows,
			// and a DataSet's relations give no child bands. Infragistics binds to any IList or
			// IListSource and shows related tables as child bands.
			if (dataSource is DataSet)
				table = ((DataSet)dataSource).Tables.Count > 0 ? ((DataSet)dataSource).Tables[0] : null;
			else if (dataSource is DataTable)
				table = (DataTable)dataSource;
			else if (dataSource is DataView)
				table = ((DataView)dataSource).Table;
			layout.Bands[0].Columns.Bind(table);
			rows.list.Clear();
			// Rows are copied here once, and the stub does not listen to the table. Rows added to
			// or removed from the DataTable later only appear after DataBind or a new DataSource.
			// Infragistics follows the list change notifications of its source.
			if (table != null)
				foreach (DataRow dataRow in table.Rows)
					if (dataRow.RowState != DataRowState.Deleted && dataRow.RowState != DataRowState.Detached)
					{
						UltraGridRow row = new UltraGridRow(this, dataRow);
						row.index = rows.list.Add(row);
					}
			selected.Rows.list.Clear();
			activeRow = null;
			activeCell = null;
			BuildView();
		}

		/// <summary>Refait les colonnes et les lignes du DataGridView d'après le modèle.</summary>
		private void BuildView()
		{
			ColumnsCollection columns = layout.Bands[0].Columns;
			syncing++;
			try
			{
				view.Rows.Clear();
				view.Columns.Clear();
				foreach (UltraGridColumn column in columns)
					view.Columns.Add(CreateViewColumn(column));
				if (rows.Count > 0 && columns.Count > 0)
					view.Rows.Add(rows.Count);
				foreach (UltraGridRow row in rows)
					foreach (UltraGridCell cell in row.Cells)
						SetViewCell(cell);
				view.CurrentCell = null;
			}
			finally
			{
				syncing--;
			}
			SyncCurrentCell();
			view.Invalidate();
		}

		private DataGridViewColumn CreateViewColumn(UltraGridColumn column)
		{
			DataGridViewColumn viewColumn;
			if (column.IsCheckBox)
				viewColumn = new DataGridViewCheckBoxColumn();
			else if (column.IsDropDown)
			{
				DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
				combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
				foreach (ValueListItem item in column.ValueList.ValueListItems)
					combo.Items.Add(item.DisplayText);
				viewColumn = combo;
			}
			else
			{
				DataGridViewTextBoxColumn text = new DataGridViewTextBoxColumn();
				if (column.FieldLen > 0)
					text.MaxInputLength = column.FieldLen;
				viewColumn = text;
			}
			viewColumn.Name = column.Key;
			viewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			ApplyColumn(viewColumn, column);
			return viewColumn;
		}

		private void ApplyColumn(DataGridViewColumn viewColumn, UltraGridColumn column)
		{
			viewColumn.HeaderText = column.Header.Caption;
			viewColumn.Visible = !column.Hidden;
			viewColumn.Width = Math.Max(viewColumn.MinimumWidth, column.Width);
			if (viewColumn is DataGridViewTextBoxColumn)
				((DataGridViewTextBoxColumn)viewColumn).MaxInputLength = column.FieldLen > 0 ? column.FieldLen : 32767;
		}

		/// <summary>Un réglage de colonne a changé : refait la vue (éditeur, format) ou ajuste la colonne.</summary>
		internal void OnColumnChanged(UltraGridColumn column, bool rebuild)
		{
			ColumnsCollection columns = layout.Bands[0].Columns;
			if (column.Index >= columns.Count || columns[column.Index] != column || column.Index >= view.Columns.Count)
				return;
			if (rebuild)
			{
				CancelEditSafe();
				BuildView();
				return;
			}
			syncing++;
			try
			{
				ApplyColumn(view.Columns[column.Index], column);
			}
			catch (InvalidOperationException)
			{
				// Colonne de la cellule courante : le DataGridView refuse parfois de la masquer.
			}
			finally
			{
				syncing--;
			}
		}

		private void SetViewCell(UltraGridCell cell)
		{
			DataGridViewCell viewCell = view.Rows[cell.Row.Index].Cells[cell.Column.Index];
			viewCell.Value = FormatValue(cell.Column, cell.Value);
			// Les cases à cocher ne changent que par ToggleCheck.
			viewCell.ReadOnly = cell.Column.IsCheckBox || !IsEditable(cell);
		}

		/// <summary>Remet dans la vue la valeur et le droit de modification d'une cellule.</summary>
		internal void RefreshCell(UltraGridCell cell)
		{
			if (!IsShown(cell.Row) || cell.Column.Index >= view.Columns.Count || layout.Bands[0].Columns[cell.Column.Index] != cell.Column)
				return;
			if (view.IsCurrentCellInEditMode && view.CurrentCell != null && view.CurrentCell.RowIndex == cell.Row.Index && view.CurrentCell.ColumnIndex == cell.Column.Index)
			{
				view.Rows[cell.Row.Index].Cells[cell.Column.Index].ReadOnly = cell.Column.IsCheckBox || !IsEditable(cell);
				return;
			}
			syncing++;
			try
			{
				SetViewCell(cell);
			}
			finally
			{
				syncing--;
			}
		}

		private bool IsShown(UltraGridRow row)
		{
			return row.Grid == this && row.Index < rows.Count && rows[row.Index] == row && row.Index < view.Rows.Count;
		}

		private static bool IsEditable(UltraGridCell cell)
		{
			return cell.Activation == Activation.AllowEdit && (cell.Column.DataColumn == null || !cell.Column.DataColumn.ReadOnly);
		}

		private void ApplyAppearance()
		{
			Appearance captionAppearance = layout.CaptionAppearance;
			caption.BackColor = captionAppearance.BackColor.IsEmpty ? SystemColors.ActiveCaption : captionAppearance.BackColor;
			caption.ForeColor = captionAppearance.ForeColor.IsEmpty ? SystemColors.ActiveCaptionText : captionAppearance.ForeColor;
			// Of the caption's FontData, only Bold is read here. Italic, underline, font name and
			// size are ignored, unlike Infragistics, which applies them all.
			caption.Font = new Font(Font, captionAppearance.FontData.Bold == DefaultableBoolean.True ? FontStyle.Bold : FontStyle.Regular);
			view.BackgroundColor = layout.Appearance.BackColor.IsEmpty ? SystemColors.Window : layout.Appearance.BackColor;
			view.RowHeadersVisible = layout.Override.RowSelectors != DefaultableBoolean.False;
		}

		#endregion

		#region Valeurs et textes

		/// <summary>Valeur affichée dans la vue : texte formaté, texte de la liste de valeurs ou booléen.</summary>
		private static object FormatValue(UltraGridColumn column, object value)
		{
			if (column.IsCheckBox)
				return ToBool(value);
			if (value == null || value == DBNull.Value)
				return "";
			if (column.IsDropDown)
			{
				ValueListItem item = column.ValueList.Find(value);
				if (item != null)
					return item.DisplayText;
			}
			if (!string.IsNullOrEmpty(column.Format) && value is IFormattable)
				return ((IFormattable)value).ToString(column.Format, CultureInfo.CurrentCulture);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		private static bool ToBool(object value)
		{
			if (value == null || value == DBNull.Value)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is CheckState)
				return (CheckState)value == CheckState.Checked;
			string text = value as string;
			if (text != null)
				return text.Trim() == "1" || string.Equals(text.Trim(), "true", StringComparison.OrdinalIgnoreCase);
			try
			{
				return Convert.ToBoolean(value);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Convertit une valeur dans le type de la colonne de la table (texte vide : DBNull).</summary>
		internal static object ToColumnValue(UltraGridColumn column, object value)
		{
			if (value == null || value == DBNull.Value)
				return DBNull.Value;
			Type type = column.DataColumn == null ? typeof(object) : column.DataColumn.DataType;
			if (type == typeof(object) || type.IsInstanceOfType(value))
				return value;
			string text = value as string;
			if (text != null)
			{
				if (text.Trim().Length == 0)
					return DBNull.Value;
				if (type == typeof(DateTime))
					return DateTime.Parse(text, CultureInfo.CurrentCulture);
				if (type == typeof(bool))
					return ToBool(text);
			}
			if (type == typeof(string))
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			if (value is bool && type != typeof(bool))
				value = (bool)value ? 1 : 0;
			return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
		}

		/// <summary>Valeur pour la table d'après la valeur saisie dans la vue.</summary>
		private static object ParseValue(UltraGridColumn column, object shown)
		{
			if (column.IsCheckBox)
				return ToColumnValue(column, ToBool(shown));
			string text = shown == null || shown == DBNull.Value ? "" : shown.ToString();
			if (column.IsDropDown)
			{
				int index = -1;
				object dataValue = column.ValueList.GetValue(text, ref index);
				if (index >= 0)
				{
					if (column.DataColumn != null && column.DataColumn.DataType == typeof(string))
						return column.ValueList.ValueListItems[index].DisplayText;
					try
					{
						return ToColumnValue(column, dataValue);
					}
					catch (Exception)
					{
						return ToColumnValue(column, text);
					}
				}
			}
			return ToColumnValue(column, text);
		}

		/// <summary>Texte d'une cellule : celui de l'éditeur pendant la saisie, sinon la valeur formatée.</summary>
		internal string GetCellText(UltraGridCell cell)
		{
			if (cell == pendingCheck)
				return (!ToBool(cell.Value)).ToString();
			if (IsShown(cell.Row) && view.IsCurrentCellInEditMode && view.CurrentCell != null && view.CurrentCell.RowIndex == cell.Row.Index && view.CurrentCell.ColumnIndex == cell.Column.Index)
			{
				object edited = view.CurrentCell.EditedFormattedValue;
				if (cell.Column.IsCheckBox)
					return ToBool(edited).ToString();
				return edited == null ? "" : edited.ToString();
			}
			return FormatValue(cell.Column, cell.Value).ToString();
		}

		private void ShowConvertError()
		{
			MessageBox.Show(Resources.Customizer.GetString("DataErrorCellUpdateUnableToConvert", "Impossible de convertir la valeur saisie."), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

		#region Sélection, ligne et cellule actives

		/// <summary>Ajoute des lignes à la sélection (ou les met à sa place).</summary>
		internal void SelectRows(UltraGridRow[] toSelect, bool replace)
		{
			ArrayList list = selected.Rows.list;
			ArrayList old = (ArrayList)list.Clone();
			if (replace)
				list.Clear();
			int max = layout.Override.MaxSelectedRows;
			foreach (UltraGridRow row in toSelect)
				if (row != null && rows.list.Contains(row) && !list.Contains(row))
				{
					if (max > 0 && list.Count >= max)
						list.RemoveRange(0, list.Count - max + 1);
					list.Add(row);
				}
			bool changed = old.Count != list.Count;
			for (int i = 0; !changed && i < old.Count; i++)
				changed = !list.Contains(old[i]);
			if (changed)
				OnSelectionChanged();
		}

		/// <summary>Retire une ligne de la sélection.</summary>
		internal void Unselect(UltraGridRow row)
		{
			if (selected.Rows.list.Contains(row))
			{
				selected.Rows.list.Remove(row);
				OnSelectionChanged();
			}
		}

		private void OnSelectionChanged()
		{
			view.Invalidate();
			if (AfterSelectChange != null)
				AfterSelectChange(this, new AfterSelectChangeEventArgs());
		}

		private void SetActiveRow(UltraGridRow row)
		{
			if (row == activeRow)
			{
				SyncCurrentCell();
				return;
			}
			if (activeCell != null && activeCell.Row != row)
			{
				EndEditSafe();
				activeCell = null;
			}
			UltraGridRow old = activeRow;
			if (old != null && old.dirty)
			{
				old.dirty = false;
				if (AfterRowUpdate != null)
					AfterRowUpdate(this, new RowEventArgs(old));
			}
			activeRow = row;
			SyncCurrentCell();
			view.Invalidate();
			if (row != null && AfterRowActivate != null)
				AfterRowActivate(this, EventArgs.Empty);
		}

		private void SetActiveCell(UltraGridCell cell)
		{
			if (cell == null)
			{
				if (activeCell != null)
				{
					EndEditSafe();
					activeCell = null;
					view.Invalidate();
				}
				return;
			}
			if (cell != activeCell)
				EndEditSafe();
			activeCell = cell;
			SetActiveRow(cell.Row);
			view.Invalidate();
		}

		/// <summary>Cellule.Activate() : quitte le mode ligne et commence la saisie.</summary>
		internal void ActivateCell(UltraGridCell cell)
		{
			if (!rows.list.Contains(cell.Row))
				return;
			SelectRows(new UltraGridRow[0], true);
			SetActiveCell(cell);
			BeginEditActive();
		}

		/// <summary>Place la cellule courante du DataGridView sur la ligne (et la cellule) active.</summary>
		private void SyncCurrentCell()
		{
			syncing++;
			try
			{
				if (activeRow == null || !IsShown(activeRow))
				{
					if (view.CurrentCell != null)
						view.CurrentCell = null;
					return;
				}
				int column = activeCell != null ? activeCell.Column.Index : -1;
				if (column < 0 && view.CurrentCell != null && view.CurrentCell.Visible)
					column = view.CurrentCell.ColumnIndex;
				if (column < 0 || column >= view.Columns.Count || !view.Columns[column].Visible)
					column = FirstVisibleColumn(true);
				if (column >= 0)
				{
					DataGridViewCell target = view.Rows[activeRow.Index].Cells[column];
					if (view.CurrentCell != target)
						view.CurrentCell = target;
				}
			}
			catch (InvalidOperationException)
			{
				// Le DataGridView refuse de changer de cellule courante (validation en cours).
			}
			finally
			{
				syncing--;
			}
		}

		private int FirstVisibleColumn(bool first)
		{
			ArrayList visible = VisibleColumns();
			if (visible.Count == 0)
				return -1;
			return (int)visible[first ? 0 : visible.Count - 1];
		}

		private ArrayList VisibleColumns()
		{
			ArrayList visible = new ArrayList();
			ColumnsCollection columns = layout.Bands[0].Columns;
			for (int i = 0; i < columns.Count; i++)
				if (!columns[i].Hidden)
					visible.Add(i);
			return visible;
		}

		private void BeginEditActive()
		{
			if (activeCell == null || !IsShown(activeCell.Row) || !IsEditable(activeCell) || activeCell.Column.IsCheckBox || !view.ContainsFocus)
				return;
			DataGridViewCell current = view.CurrentCell;
			if (current != null && current.RowIndex == activeCell.Row.Index && current.ColumnIndex == activeCell.Column.Index && !view.IsCurrentCellInEditMode)
				view.BeginEdit(true);
		}

		private void EndEditSafe()
		{
			try
			{
				if (view.IsCurrentCellInEditMode)
					view.EndEdit();
			}
			catch (Exception)
			{
				CancelEditSafe();
			}
		}

		private void CancelEditSafe()
		{
			try
			{
				if (view.IsCurrentCellInEditMode)
				{
					syncing++;
					try
					{
						view.CancelEdit();
						view.EndEdit();
					}
					finally
					{
						syncing--;
					}
				}
			}
			catch (Exception)
			{
				// Rien à annuler.
			}
		}

		#endregion

		#region Suppression

		/// <summary>Supprime des lignes après BeforeRowsDeleted (et la confirmation si demandée).</summary>
		internal bool DeleteRows(UltraGridRow[] toDelete, bool displayPrompt)
		{
			ArrayList list = new ArrayList();
			foreach (UltraGridRow row in toDelete)
				if (row != null && rows.list.Contains(row) && !list.Contains(row))
					list.Add(row);
			if (list.Count == 0)
				return false;
			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs((UltraGridRow[])list.ToArray(typeof(UltraGridRow)), displayPrompt);
			if (BeforeRowsDeleted != null)
				BeforeRowsDeleted(this, e);
			if (e.Cancel)
				return false;
			if (e.DisplayPromptMsg && MessageBox.Show(string.Format("Vous avez sélectionné {0} ligne(s) à supprimer. Voulez-vous continuer ?", list.Count), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return false;
			CancelEditSafe();
			bool selectionChanged = false, deleted = false;
			syncing++;
			try
			{
				foreach (UltraGridRow row in list)
				{
					int index = rows.list.IndexOf(row);
					if (index < 0)
						continue;
					if (selected.Rows.list.Contains(row))
					{
						selected.Rows.list.Remove(row);
						selectionChanged = true;
					}
					if (activeRow == row)
					{
						activeRow = null;
						activeCell = null;
					}
					rows.list.RemoveAt(index);
					if (index < view.Rows.Count)
						view.Rows.RemoveAt(index);
					row.DataRow.Delete();
					deleted = true;
				}
				for (int i = 0; i < rows.Count; i++)
					rows[i].index = i;
			}
			finally
			{
				syncing--;
			}
			SyncCurrentCell();
			if (selectionChanged)
				OnSelectionChanged();
			return deleted;
		}

		#endregion

		#region Réactions du DataGridView

		/// <summary>Clic : sur un sélecteur de ligne (ou RowSelect) sélectionne la ligne ; sur une cellule l'active.</summary>
		private void ViewMouseDown(MouseEventArgs e, DataGridView.HitTestInfo hit)
		{
			if (e.Button != MouseButtons.Left || hit.RowIndex < 0 || hit.RowIndex >= rows.Count)
				return;
			UltraGridRow row = rows[hit.RowIndex];
			if (hit.Type == DataGridViewHitTestType.RowHeader || layout.Override.CellClickAction == CellClickAction.RowSelect)
			{
				bool single = layout.Override.MaxSelectedRows == 1;
				UltraGridRow anchor = activeRow;
				SetActiveCell(null);
				SetActiveRow(row);
				if (!single && (ModifierKeys & Keys.Control) != 0)
				{
					if (row.Selected)
						Unselect(row);
					else
						SelectRows(new UltraGridRow[] { row }, false);
				}
				else if (!single && (ModifierKeys & Keys.Shift) != 0 && anchor != null && rows.list.Contains(anchor))
				{
					ArrayList range = new ArrayList();
					for (int i = Math.Min(anchor.Index, row.Index); i <= Math.Max(anchor.Index, row.Index); i++)
						range.Add(rows[i]);
					SelectRows((UltraGridRow[])range.ToArray(typeof(UltraGridRow)), true);
				}
				else
					SelectRows(new UltraGridRow[] { row }, true);
			}
			else if (hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex >= 0)
			{
				SelectRows(new UltraGridRow[0], true);
				SetActiveCell(row.Cells[hit.ColumnIndex]);
				BeginEditActive();
				ToggleCheck(activeCell);
			}
		}

		/// <summary>Le DataGridView a changé de cellule courante (clavier) : suit en mode cellule ou en mode ligne.</summary>
		private void ViewCurrentCellChanged()
		{
			DataGridViewCell current = view.CurrentCell;
			if (syncing > 0 || inMouse || current == null || current.RowIndex >= rows.Count)
				return;
			UltraGridRow row = rows[current.RowIndex];
			if (activeCell != null)
			{
				SetActiveCell(row.Cells[current.ColumnIndex]);
				if (view.IsHandleCreated)
					view.BeginInvoke(new MethodInvoker(BeginEditActive));
			}
			else
			{
				SetActiveRow(row);
				if (selected.Rows.Count > 0)
					SelectRows(new UltraGridRow[] { row }, true);
			}
		}

		/// <summary>Valeur validée dans la vue : écrite dans la table, puis AfterCellUpdate.</summary>
		private void ViewValueChanged(DataGridViewCellEventArgs e)
		{
			if (syncing > 0 || e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex < 0)
				return;
			UltraGridCell cell = rows[e.RowIndex].Cells[e.ColumnIndex];
			if (cell == null)
				return;
			object value;
			try
			{
				value = ParseValue(cell.Column, view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				if (object.Equals(value, cell.Value))
					return;
				cell.Row.DataRow[cell.Column.DataColumn] = value;
			}
			catch (Exception)
			{
				ShowConvertError();
				RefreshCell(cell);
				return;
			}
			cell.Row.dirty = true;
			if (AfterCellUpdate != null)
				AfterCellUpdate(this, new CellEventArgs(cell));
			RefreshCell(cell);
			// Saisie encore ouverte (fin de EndEdit) : la valeur que le gestionnaire a pu réécrire est montrée après.
			if (view.IsCurrentCellInEditMode && view.IsHandleCreated)
				view.BeginInvoke(new MethodInvoker(delegate { RefreshCell(cell); }));
		}

		/// <summary>Coche ou décoche une case : CellChange (Text donne déjà le nouvel état), écriture dans la table, AfterCellUpdate.</summary>
		private void ToggleCheck(UltraGridCell cell)
		{
			if (!cell.Column.IsCheckBox || !IsEditable(cell))
				return;
			bool value = !ToBool(cell.Value);
			pendingCheck = cell;
			try
			{
				if (CellChange != null)
					CellChange(this, new CellEventArgs(cell));
			}
			finally
			{
				pendingCheck = null;
			}
			try
			{
				cell.Row.DataRow[cell.Column.DataColumn] = ToColumnValue(cell.Column, value);
			}
			catch (Exception)
			{
				ShowConvertError();
				return;
			}
			cell.Row.dirty = true;
			if (AfterCellUpdate != null)
				AfterCellUpdate(this, new CellEventArgs(cell));
			RefreshCell(cell);
		}

		private void RaiseCellChange()
		{
			DataGridViewCell current = view.CurrentCell;
			if (CellChange != null && current != null && current.RowIndex < rows.Count && current.ColumnIndex >= 0)
				CellChange(this, new CellEventArgs(rows[current.RowIndex].Cells[current.ColumnIndex]));
		}

		/// <summary>Texte masqué des colonnes à mot de passe, et couleurs des lignes sélectionnées.</summary>
		private void ViewFormatting(DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= rows.Count)
				return;
			char passwordChar = e.ColumnIndex >= 0 && e.ColumnIndex < layout.Bands[0].Columns.Count ? layout.Bands[0].Columns[e.ColumnIndex].PasswordChar : '\0';
			if (passwordChar != '\0' && e.Value is string)
			{
				e.Value = new string(passwordChar, ((string)e.Value).Length);
				e.FormattingApplied = true;
			}
			UltraGridRow row = rows[e.RowIndex];
			if (selected.Rows.list.Contains(row))
			{
				Appearance appearance = layout.Override.SelectedRowAppearance;
				e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = appearance.BackColor.IsEmpty ? SystemColors.Highlight : appearance.BackColor;
				e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = appearance.ForeColor.IsEmpty ? SystemColors.HighlightText : appearance.ForeColor;
			}
			else if (activeCell == null || activeCell.Row != row || activeCell.Column.Index != e.ColumnIndex)
			{
				e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
				e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
			}
		}

		/// <summary>Touches de la grille : d'abord KeyDown de l'UltraGrid, puis Tab, flèches et Suppr.</summary>
		private void ViewKeyDown(KeyEventArgs e)
		{
			OnKeyDown(e);
			if (e.Handled)
				return;
			bool editing = view.IsCurrentCellInEditMode;
			switch (e.KeyCode)
			{
				case Keys.Tab:
					e.Handled = true;
					MoveTab(!e.Shift);
					break;
				case Keys.Delete:
					if (!editing && selected.Rows.Count > 0)
					{
						e.Handled = true;
						DeleteRows((UltraGridRow[])selected.Rows.list.ToArray(typeof(UltraGridRow)), true);
					}
					break;
				case Keys.Up:
				case Keys.Down:
					if (activeCell == null && rows.Count > 0)
					{
						e.Handled = true;
						int index = activeRow == null ? 0 : activeRow.Index + (e.KeyCode == Keys.Down ? 1 : -1);
						if (index >= 0 && index < rows.Count)
						{
							SetActiveRow(rows[index]);
							SelectRows(new UltraGridRow[] { rows[index] }, true);
						}
					}
					break;
				case Keys.Space:
					if (activeCell != null && activeCell.Column.IsCheckBox && !editing)
					{
						e.Handled = true;
						ToggleCheck(activeCell);
					}
					break;
				case Keys.F2:
					if (activeCell != null && !editing)
					{
						e.Handled = true;
						BeginEditActive();
					}
					break;
			}
		}

		/// <summary>Tab : cellule visible suivante ou précédente, sinon contrôle suivant du formulaire.</summary>
		private void MoveTab(bool forward)
		{
			if (activeCell == null)
			{
				SetFocusToNextControl(forward);
				return;
			}
			ArrayList visible = VisibleColumns();
			int row = activeCell.Row.Index, position = visible.IndexOf(activeCell.Column.Index) + (forward ? 1 : -1);
			if (position < 0 || position >= visible.Count)
			{
				row += forward ? 1 : -1;
				position = forward ? 0 : visible.Count - 1;
			}
			if (row < 0 || row >= rows.Count || visible.Count == 0)
				SetFocusToNextControl(forward);
			else
				ActivateCell(rows[row].Cells[(int)visible[position]]);
		}

		/// <summary>Éditeur affiché : longueur maximale et caractère de mot de passe de la colonne, et ses touches et changements renvoyés à la grille.</summary>
		private void HookEditor(Control editor)
		{
			if (editor is TextBox && activeCell != null)
			{
				((TextBox)editor).MaxLength = activeCell.Column.FieldLen > 0 ? activeCell.Column.FieldLen : 32767;
				((TextBox)editor).PasswordChar = activeCell.Column.PasswordChar;
				// La vue a donné à l'éditeur le texte masqué : il reçoit la valeur elle-même.
				if (activeCell.Column.PasswordChar != '\0')
				{
					syncing++;
					editor.Text = FormatValue(activeCell.Column, activeCell.Value).ToString();
					syncing--;
				}
			}
			if (editor == null || hookedEditors.Contains(editor))
				return;
			hookedEditors.Add(editor);
			editor.KeyDown += new KeyEventHandler(Editor_KeyDown);
			editor.KeyPress += new KeyPressEventHandler(Editor_KeyPress);
			if (editor is ComboBox)
				((ComboBox)editor).SelectionChangeCommitted += new EventHandler(Editor_Picked);
			else
				editor.TextChanged += new EventHandler(Editor_TextChanged);
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		private void Editor_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void Editor_TextChanged(object sender, EventArgs e)
		{
			if (syncing == 0 && ((Control)sender).Focused && view.IsCurrentCellInEditMode)
				RaiseCellChange();
		}

		private void Editor_Picked(object sender, EventArgs e)
		{
			if (syncing > 0)
				return;
			RaiseCellChange();
			view.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>Enter une seule fois par entrée du focus dans la grille.</summary>
		protected override void OnEnter(EventArgs e)
		{
			if (entered)
				return;
			entered = true;
			base.OnEnter(e);
		}

		/// <summary>Leave quand le focus quitte vraiment la grille.</summary>
		protected override void OnLeave(EventArgs e)
		{
			entered = false;
			base.OnLeave(e);
		}

		/// <summary>Le focus reçu par la grille passe au DataGridView.</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (!view.ContainsFocus)
				view.Focus();
		}

		#endregion

		#region Vue interne

		/// <summary>DataGridView de la grille : renvoie ses réactions à l'UltraGrid.</summary>
		private class GridView : DataGridView
		{
			private readonly UltraGrid owner;

			public GridView(UltraGrid owner)
			{
				this.owner = owner;
				AllowUserToAddRows = false;
				AllowUserToDeleteRows = false;
				AllowUserToResizeRows = false;
				AllowUserToOrderColumns = false;
				EditMode = DataGridViewEditMode.EditProgrammatically;
				SelectionMode = DataGridViewSelectionMode.CellSelect;
				MultiSelect = false;
				StandardTab = false;
				TabStop = false;
				RowHeadersWidth = 24;
				ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			}

			protected override bool IsInputKey(Keys keyData)
			{
				if ((keyData & Keys.KeyCode) == Keys.Tab)
					return true;
				return base.IsInputKey(keyData);
			}

			protected override bool ProcessDialogKey(Keys keyData)
			{
				if ((keyData & Keys.KeyCode) == Keys.Tab && (keyData & (Keys.Control | Keys.Alt)) == 0)
				{
					owner.ViewKeyDown(new KeyEventArgs(keyData));
					return true;
				}
				return base.ProcessDialogKey(keyData);
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				owner.ViewKeyDown(e);
				if (!e.Handled)
					base.OnKeyDown(e);
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				owner.OnKeyPress(e);
				if (!e.Handled)
					base.OnKeyPress(e);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				owner.inMouse = true;
				try
				{
					base.OnMouseDown(e);
				}
				finally
				{
					owner.inMouse = false;
				}
				owner.ViewMouseDown(e, HitTest(e.X, e.Y));
			}

			protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
			{
				base.OnCellDoubleClick(e);
				// DoubleClick is raised only for double clicks on a data row's cells or row
				// header. Double clicks on column headers or empty space raise nothing here,
				// whereas a control's DoubleClick normally fires for any double click on it.
				if (e.RowIndex >= 0)
					owner.OnDoubleClick(EventArgs.Empty);
			}

			protected override void OnCurrentCellChanged(EventArgs e)
			{
				base.OnCurrentCellChanged(e);
				owner.ViewCurrentCellChanged();
			}

			protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
			{
				base.OnCellValueChanged(e);
				owner.ViewValueChanged(e);
			}

			protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
			{
				base.OnCellFormatting(e);
				owner.ViewFormatting(e);
			}

			protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
			{
				base.OnEditingControlShowing(e);
				owner.HookEditor(e.Control ?? EditingControl);
			}

			protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
			{
				base.OnColumnWidthChanged(e);
				if (owner.syncing == 0 && e.Column.Index < owner.layout.Bands[0].Columns.Count)
					owner.layout.Bands[0].Columns[e.Column.Index].Width = e.Column.Width;
			}

			protected override void OnBindingContextChanged(EventArgs e)
			{
				// Mono remet alors la cellule courante sur la première : la grille garde la sienne.
				owner.syncing++;
				try
				{
					base.OnBindingContextChanged(e);
				}
				finally
				{
					owner.syncing--;
				}
				owner.SyncCurrentCell();
			}

			protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
			{
				// Valeur absente de la liste déroulante : affichée telle quelle, sans boîte d'erreur.
				e.ThrowException = false;
			}
		}

		#endregion
	}
}
