/*
 * Extends the UltraGrid so keyboard focus moves between row selection and cell editing. When the
 * grid gains focus with nothing selected, the first row is selected. F2 switches from the selected
 * row into its first visible cell. Tab on the last visible column, or Shift+Tab on the first,
 * moves to the next or previous row in row-selection mode. At the first or last row, or when a row
 * is already selected, those keys send focus to the neighbouring control instead. Visible columns
 * are looked up in band 0 only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Description r̩sum̩e de Grid.
	/// </summary>





	public class Grid : Infragistics.Win.UltraWinGrid.UltraGrid 
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Registers the grid with the designer container before initializing. Both constructors
		/// attach the same KeyDown and Enter handlers.
		/// </summary>
		public Grid(System.ComponentModel.IContainer container)
		{
			///
			/// requis pour la prise en charge du Concepteur Windows Forms
			///
			container.Add(this);
			InitializeComponent();
			this.KeyDown +=new KeyEventHandler(Grid_KeyDown);
			this.Enter +=new EventHandler(Grid_Enter);
			
			
			
			
		}
		
		public Grid() : base()
		{
			///
			/// requis pour la prise en charge du Concepteur Windows Forms
			///
			InitializeComponent();
			this.KeyDown +=new KeyEventHandler(Grid_KeyDown);
			this.Enter +=new EventHandler(Grid_Enter);
		}
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		/// <summary>
		/// Checks run in order. Each Tab branch that acts sets Handled and returns so no later
		/// branch also runs; the F2 branch returns without setting Handled.
		/// </summary>
		private void Grid_KeyDown(Object sender, KeyEventArgs e) 
		{

			if (e.KeyData == Keys.F2 && this.Selected.Rows.Count > 0)
			{
				int i= -1;
				// Finds the first column of band 0 that is not hidden. For example, if columns 0
				// and 1 are hidden and column 2 is shown, i = 2; if all are hidden, i stays -1 and
				// no cell is activated.
				for (int j = 0 ;j<this.DisplayLayout.Bands[0].Columns.Count;j++)
				{
					if (!this.DisplayLayout.Bands[0].Columns[j].Hidden)
					{
						i = j;
						break;
					}
				}
				if (i!=-1)				
				this.Selected.Rows[0].Cells[i].Activate();
				return;
			}
			// Applies only while a cell is active and no row is selected, in any row but the last.
			// The backward scan finds the last visible column.
			if (e.KeyData == Keys.Tab && this.Selected.Rows.Count == 0 && this.ActiveCell != null && this.ActiveCell.Row.Index != this.Rows.Count-1)
			{

				int m = -1;
				for (int j = this.DisplayLayout.Bands[0].Columns.Count-1 ;j>=0;j--)
				{
					if (!this.DisplayLayout.Bands[0].Columns[j].Hidden)
					{
						m = j;
						break;
					}
				}
				if (m != -1 && this.ActiveCell.Column.Index == m)
				{

					// Clearing ActiveCell leaves the grid in row-selection mode, so the next Tab
					// reaches the branch that moves focus out of the grid.
					UltraGridRow row = this.Rows[this.ActiveCell.Row.Index+1];
					this.Selected.Rows.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridRow[] { row });
					this.ActiveRow = row;
					this.ActiveCell =null;

					e.Handled = true;
					return;
				}
			}
			if (e.KeyData == (Keys.Tab | Keys.Shift) && this.Selected.Rows.Count == 0 && this.ActiveCell != null && this.ActiveCell.Row.Index != 0)
			{
				int m = -1;
				for (int j = 0 ;j<this.DisplayLayout.Bands[0].Columns.Count;j++)
				{
					if (!this.DisplayLayout.Bands[0].Columns[j].Hidden)
					{
						m = j;
						break;
					}
				}
				if (m != -1 && this.ActiveCell.Column.Index == m)
				{
					UltraGridRow row = this.Rows[this.ActiveCell.Row.Index-1];
					this.Selected.Rows.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridRow[] { row });
					this.ActiveRow = row;
					this.ActiveCell =null;

					e.Handled = true;
					return;
				}
			}
			// Shift+Tab from the first visible cell of row 0 has no row above it, so row 0 is
			// selected and focus moves to the previous control.
			if (e.KeyData == (Keys.Tab | Keys.Shift) && this.Selected.Rows.Count == 0 && this.ActiveCell != null && this.ActiveCell.Row.Index == 0)
			{
				int m = -1;
				for (int j = 0 ;j<this.DisplayLayout.Bands[0].Columns.Count;j++)
				{
					if (!this.DisplayLayout.Bands[0].Columns[j].Hidden)
					{
						m = j;
						break;
					}
				}
				if (m != -1 && this.ActiveCell.Column.Index == m)
				{
					UltraGridRow row = this.Rows[0];
					this.Selected.Rows.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridRow[] { row });
					this.ActiveRow = row;
					this.ActiveCell =null;
					e.Handled = true;
					this.SetFocusToNextControl(false);
					return;
				}
			}
			// Tab from the last visible cell of the final row selects that row and moves focus to
			// the next control.
			if (e.KeyData == Keys.Tab && this.Selected.Rows.Count == 0 && this.ActiveCell != null && this.ActiveCell.Row.Index == this.Rows.Count-1)
			{

				int m = -1;
				for (int j = this.DisplayLayout.Bands[0].Columns.Count-1 ;j>=0;j--)
				{
					if (!this.DisplayLayout.Bands[0].Columns[j].Hidden)
					{
						m = j;
						break;
					}
				}
				if (m != -1 && this.ActiveCell.Column.Index == m)
				{
					UltraGridRow row = this.Rows[this.Rows.Count-1];
					this.Selected.Rows.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridRow[] { row });
					this.ActiveRow = row;
					this.ActiveCell =null;

					e.Handled = true;
					this.SetFocusToNextControl(true);
					return;
				}
			}

			// Once a row is selected, Tab and Shift+Tab leave the grid instead of moving between
			// cells.
			if (e.KeyData == Keys.Tab && this.Selected.Rows.Count > 0)
			{
				this.SetFocusToNextControl(true);
				e.Handled = true;
				return;
			}
			if (e.KeyData == (Keys.Tab | Keys.Shift) && this.Selected.Rows.Count > 0)
			{
				this.SetFocusToNextControl(false);
				e.Handled = true;
				return;
			}
		}


		/// <summary>
		/// An empty grid is left as it is. Otherwise the first row becomes selected and active,
		/// with no cell in edit.
		/// </summary>
		private void Grid_Enter(object sender, System.EventArgs e)
		{
			if (this.Selected.Rows.Count == 0 && this.Rows.Count > 0)
			{
				
				this.Selected.Rows.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridRow[] { this.Rows[0] });
				this.ActiveRow = this.Rows[0];
				this.ActiveCell =null;
				
			}
		}


		#region Code généré par le Concepteur de composants
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
