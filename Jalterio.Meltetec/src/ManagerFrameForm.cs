/*
 * Base form for list-management screens: it puts a grid under the inherited header, with an error
 * label that is hidden at first, and adds Back, group management, Delete and Save buttons to the
 * inherited button panel. The constructor builds the designer controls, then the buttons, records
 * the grid width in gridSize and then loads the button captions from a text dictionary. Resizing
 * the form sizes the grid from the client area, held to the minimum window size, less room for the
 * error label and comment panel. The grid's own Resize event then rescales the visible columns in
 * proportion to gridSize. ShowError and HideError move the grid down or up to make room for the
 * label.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Jalterio.Meltetec
{
  public class ManagerFrameForm : Jalterio.Meltetec.FrameForm
  {
    // buttons
    protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonBack;
    protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonSave;
    protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonDelete;
    protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonNewGroup;
    // others controls
    private System.Windows.Forms.Label labelError;
    protected Jalterio.Meltetec.Win.Utils.Grid ultraGrid;
    // text dictionary
    private Jalterio.Meltetec.Win.Utils.TextDictionary dic;

    /// <summary>
    /// Grid width at the last column rescale, used as the divisor in RefreshCellWidth.
    /// </summary>
    protected int gridSize = 0;

    public ManagerFrameForm()
    {
      //
      // Required for Windows Form Designer support
      //
      this.InitializeComponent();
      // Runs after InitializeComponent, and gridSize is read only after both have run, because
      // ultraGrid is created in InitializeComponent.
      this.ManualInitializeComponent();

      // saving grid size for later resize
      gridSize = ultraGrid.Width;

      // LES BOUTONS USUELS
      this.AcceptButton = this.ultraButtonSave;
      this.CancelButton = this.ultraButtonBack;

      // traduction du texte
      this.SetLanguage();
    }

    private void ManualInitializeComponent()
    {
      this.ultraButtonBack = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
      this.ultraButtonSave = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
      this.ultraButtonDelete = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
      this.ultraButtonNewGroup = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();

      // 
      // ultraButtonBack
      // 
      this.ultraButtonBack.Name = "ultraButtonBack";
      this.ultraButtonBack.TabIndex = 5;
      this.ultraButtonBack.Text = "< Re&tour";
      // 
      // ultraButtonSave
      // 
      this.ultraButtonSave.Name = "ultraButtonSave";
      this.ultraButtonSave.TabIndex = 3;
      this.ultraButtonSave.Text = "&Enregistrer";
      // 
      // ultraButtonDelete
      // 
      this.ultraButtonDelete.Name = "ultraButtonDelete";
      this.ultraButtonDelete.TabIndex = 4;
      this.ultraButtonDelete.Text = "&Supprimer";
      this.ultraButtonDelete.Enabled = false;
      // 
      // ultraButtonNewGroup
      // 
      this.ultraButtonNewGroup.Name = "ultraButtonNewGroup";
      this.ultraButtonNewGroup.TabIndex = 4;
      this.ultraButtonNewGroup.Text = "&Gérer les groupes";

      // boutons de l'interface
      this.AddButton(this.ultraButtonBack);
      this.AddButton(this.ultraButtonNewGroup);
      this.AddButton(this.ultraButtonDelete);
      this.AddButton(this.ultraButtonSave);
    }

    /// <summary>
    /// Dictionnary initialization
    /// </summary>
    private void SetLanguage()
    {
      dic = new Jalterio.Meltetec.Win.Utils.TextDictionary("Jalterio.Meltetec.ManagerFrameForm");
      dic.LoadFromFile();

      // Underscores in the dictionary text become ampersands, which mark the mnemonic letter, and
      // the Back caption keeps its "< " prefix.
      this.ultraButtonBack.Text        = "< " + ((string)dic.Definitions["ultraButtonBack"]).Replace("_", "&");
      this.ultraButtonDelete.Text      = ((string)dic.Definitions["ultraButtonDelete"]).Replace("_", "&");
      this.ultraButtonNewGroup.Text    = ((string)dic.Definitions["ultraButtonNewGroup"]).Replace("_", "&");
      this.ultraButtonSave.Text        = ((string)dic.Definitions["ultraButtonSave"]).Replace("_", "&");
    }

    private void ManagerFrameForm_Resize(object sender, System.EventArgs e)
    {
      // width
      if (this.Width > this.minWindowWidth)
      {
        this.ultraGrid.Width = this.ClientRectangle.Width - 4;
        this.labelError.Width = this.ClientRectangle.Width - 4;
      }
      else
      {
        // At or below the minimum width, the grid width comes from the minimum window width less
        // the border (Width minus client width), so it stops shrinking: with a minimum of 800,
        // Width 700 and client 692, the result is 800 - 8 - 4 = 788.
        this.ultraGrid.Width = minWindowWidth - (this.Width - this.ClientRectangle.Width) - 4;
        this.labelError.Width = this.minWindowWidth - (this.Width - this.ClientRectangle.Width) - 4;
      }

      // height
      if (this.Height > minWindowHeight)
      {
        // The header, a 3-pixel gap, the button panel and a 4-pixel margin are taken from the
        // client height.
        this.ultraGrid.Height = this.ClientRectangle.Height - this.userHeader.Height - 3 - this.panButtons.Height - 4;
      }
      else
      {
        this.ultraGrid.Height = this.minWindowHeight - (this.Height - this.ClientRectangle.Height) - this.userHeader.Height - 3 - this.panButtons.Height - 4;
      }

      // decrease grid height for error label
      if (this.labelError.Visible)
      {
        // Matches the label height plus 2 that ShowError adds.
        this.ultraGrid.Height -= this.labelError.Height + 2;
      }

      // decrease grid height for errors comment area
      if (this.CommentAreaShowed)
      {
        this.ultraGrid.Height -= this.panelComments.Height + 2;
      }


    }

    private void ultraGrid_Resize(object sender, System.EventArgs e)
    {
      // recalcul column width
      RefreshCellWidth();
    }

    /// <summary>
    /// Delete is enabled only while at least one row is selected.
    /// </summary>
    private void ultraGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
    {
      // delete button
      if (this.ultraGrid.Selected.Rows.Count > 0)
      {
        ultraButtonDelete.Enabled = true;
      }
      else
      {
        ultraButtonDelete.Enabled = false;
      }
    }

    // ***************************************************************
    protected void ResetCellWidth()
    {
      // count visible columns
      ArrayList visibleColumns = new ArrayList();
      for (int i = 0; i < ultraGrid.DisplayLayout.Bands[0].Columns.Count; i++)
      {
        if (ultraGrid.DisplayLayout.Bands[0].Columns[i].Hidden == false)
        {
          visibleColumns.Add(i);
        }
      }

      // resize columns
      if (visibleColumns.Count > 0)
      {
        int sumWidth = 0;

        // The loop stops before the last visible column, which takes whatever width is left.
        for (int i = 0; i < visibleColumns.Count - 1; i++)
        {
          if (ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Hidden == false)
          {
            // Each column gets an equal share less 20/count: at width 800 with 4 columns, each of
            // the first three gets 195, so the sum is 585 and the last gets 800 - 585 - 21 = 194.
            ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width = (int)(((float)this.ultraGrid.Width / (float)visibleColumns.Count) - ((float)20 / visibleColumns.Count));
            sumWidth += ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width;
          }
        }
        // If the width left over is not positive, the last column keeps the width it had.
        if (this.ultraGrid.Width - sumWidth - 20 - 1 > 0)
        {
          ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[visibleColumns.Count - 1]].Width = this.ultraGrid.Width - sumWidth - 20 - 1;
        }
      }
    }

    private void RefreshCellWidth()
    {
      // count visible columns
      ArrayList visibleColumns = new ArrayList();
      for (int i = 0; i < ultraGrid.DisplayLayout.Bands[0].Columns.Count; i++)
      {
        if (ultraGrid.DisplayLayout.Bands[0].Columns[i].Hidden == false)
        {
          visibleColumns.Add(i);
        }
      }

      // resize columns
      if (visibleColumns.Count > 0)
      {
        int sumWidth = 0;

        for (int i = 0; i < visibleColumns.Count - 1; i++)
        {
          if (ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Hidden == false)
          {
            // Each column is scaled by the new grid width over the old one, so 200 at gridSize 800
            // becomes 250 when the grid is 1000 wide.
            ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width = (Convert.ToInt32((float)ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width / (float)gridSize * (float)this.ultraGrid.Width));
            sumWidth += ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width;
          }
        }
        if (this.ultraGrid.Width - sumWidth - 20 - 1 > 0)
        {
          ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[visibleColumns.Count - 1]].Width = this.ultraGrid.Width - sumWidth - 20 - 1;
        }
      }

      // saving grid size for another resize
      gridSize = this.ultraGrid.Width;
    }

    protected void ShowError(string error)
    {
      // The grid moves only when the label was hidden, so repeated calls just replace the text.
      if (this.labelError.Visible == false)
      {
        this.ultraGrid.Top += this.labelError.Height + 2;
        this.ultraGrid.Height -= this.labelError.Height + 2;
        this.labelError.Visible = true;
      }
      this.labelError.Text = "     *** " + error;
    }

    protected void HideError()
    {
      // The grid moves back only if ShowError moved it, and the text is cleared in every case.
      if (this.labelError.Visible == true)
      {
        this.ultraGrid.Top -= this.labelError.Height + 2;
        this.ultraGrid.Height += this.labelError.Height + 2;
        this.labelError.Visible = false;
      }
      this.labelError.Text = "";
    }

    #region Code généré par le Concepteur Windows Form
    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance(4690641);
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ManagerFrameForm));
      this.ultraGrid = new Jalterio.Meltetec.Win.Utils.Grid(this.components);
      this.labelError = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // userHeader
      // 
      this.userHeader.Name = "userHeader";
      this.userHeader.Size = new System.Drawing.Size(796, 109);
      // 
      // userBottom
      // 
      this.userBottom.Location = new System.Drawing.Point(2, 573);
      this.userBottom.Name = "userBottom";
      this.userBottom.Size = new System.Drawing.Size(797, 15);
      // 
      // panButtons
      // 
      this.panButtons.Location = new System.Drawing.Point(2, 556);
      this.panButtons.Name = "panButtons";
      this.panButtons.Size = new System.Drawing.Size(796, 32);
      // 
      // panelComments
      // 
      this.panelComments.Location = new System.Drawing.Point(2, 450);
      this.panelComments.Name = "panelComments";
      // 
      // labelComment
      // 
      this.labelComment.Name = "labelComment";
      // 
      // textBoxComment
      // 
      this.textBoxComment.Name = "textBoxComment";
      // 
      // ultraGrid
      // 
      this.ultraGrid.Cursor = System.Windows.Forms.Cursors.Default;
      appearance1.BackColor = System.Drawing.Color.White;
      this.ultraGrid.DisplayLayout.Appearance = appearance1;
      appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
      this.ultraGrid.DisplayLayout.Appearances.Add(appearance2);
      appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(122)), ((System.Byte)(150)), ((System.Byte)(223)));
      appearance3.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
      appearance3.ForeColor = System.Drawing.Color.White;
      this.ultraGrid.DisplayLayout.CaptionAppearance = appearance3;
      appearance4.BackColor = System.Drawing.Color.White;
      appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
      appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance4;
      this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
      appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
      this.ultraGrid.DisplayLayout.Override.RowSelectorAppearance = appearance5;
      this.ultraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
      appearance6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(106)), ((System.Byte)(197)));
      appearance6.ForeColor = System.Drawing.Color.White;
      this.ultraGrid.DisplayLayout.Override.SelectedRowAppearance = appearance6;
      this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
      ultraGridLayout1.Appearance = appearance7;
      this.ultraGrid.Layouts.Add(ultraGridLayout1);
      this.ultraGrid.Location = new System.Drawing.Point(2, 113);
      this.ultraGrid.Name = "ultraGrid";
      this.ultraGrid.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.RetainDataAndActivation;
      this.ultraGrid.Size = new System.Drawing.Size(796, 424);
      this.ultraGrid.SupportThemes = false;
      this.ultraGrid.TabIndex = 1;
      this.ultraGrid.Text = "Liste des ...";
      this.ultraGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid_AfterSelectChange);
      this.ultraGrid.Resize += new System.EventHandler(this.ultraGrid_Resize);
      // 
      // labelError
      // 
      this.labelError.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
      this.labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, ((System.Drawing.GraphicsUnit)(((System.Byte)(3)))), ((System.Byte)(0)));
      this.labelError.ForeColor = System.Drawing.Color.Red;
      this.labelError.Location = new System.Drawing.Point(2, 113);
      this.labelError.Name = "labelError";
      this.labelError.Size = new System.Drawing.Size(796, 32);
      this.labelError.TabIndex = 17;
      this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelError.Visible = false;
      // 
      // ManagerFrameForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
      this.ClientSize = new System.Drawing.Size(800, 590);
      this.Controls.Add(this.labelError);
      this.Controls.Add(this.ultraGrid);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ManagerFrameForm";
      this.ShowInTaskbar = false;
      this.Text = "ManagerFrameForm";
      this.Resize += new System.EventHandler(this.ManagerFrameForm_Resize);
      this.Controls.SetChildIndex(this.ultraGrid, 0);
      this.Controls.SetChildIndex(this.labelError, 0);
      this.Controls.SetChildIndex(this.userBottom, 0);
      this.Controls.SetChildIndex(this.userHeader, 0);
      this.Controls.SetChildIndex(this.panButtons, 0);
      this.Controls.SetChildIndex(this.panelComments, 0);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Nettoyage des ressources utilisées.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      // The base form is disposed after this form's components.
      base.Dispose( disposing );
    }
  }
}
