using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.Win.Utils.PinkieControls;

namespace Jalterio.Meltetec {
  /// <summary>
  /// la FrameForm est la fenêtre de base des fenêtres en V2 
  /// </summary>
  public partial class FrameForm : Form
  {
    #region Instance Variables


    protected Panel panButtons;
    protected Panel panelComments;
    protected Label labelComment;
    protected TextBox textBoxComment;
    protected Header userHeader;    
    protected Bottom userBottom;    

    protected int minWindowWidth = 800; 
    protected int minWindowHeight = 600; 

    private Container components = null;
    private bool	commentAreaShowed 	= false;
    private TextDictionary	dic;	
    private ArrayList vecButtons = new ArrayList();
    #endregion

    #region Constructors and Destructors
    /// <summary>
    /// Constructor
    /// </summary>
    public FrameForm() 
    {
      InitializeComponent();

      // The header and bottom bar are left out of the tab order.
      userHeader.TabStop = false ;
      userBottom.TabStop = false ;

      //Language
      setLanguage();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Entrée clique le bouton par défaut sans lui donner d'abord le focus, comme sous Windows :
    /// Mono le focalise avant, et le Leave d'une zone qui change de bouton par défaut annulerait le clic.
    /// </summary>
    protected override bool ProcessDialogKey( Keys keyData ) {
      if( keyData == Keys.Enter && AcceptButton != null && !( ActiveControl is IButtonControl ) ) {
        AcceptButton.PerformClick();
        return true;
      }
      return base.ProcessDialogKey( keyData );
    }

    /// <summary>
    /// Replace le cadre à la taille où la fenêtre s'ouvre : sous Mono, MaximumSize ne la réduit pas
    /// et aucun Resize ne suit, la barre de boutons resterait placée pour une autre hauteur.
    /// </summary>
    protected override void OnLoad( EventArgs e ) {
      base.OnLoad( e );
      FrameForm_Resize( this, e );
    }
 
    private void setLanguage() {
      dic = new TextDictionary( "Jalterio.Meltetec.FrameForm" );
      dic.LoadFromFile();

      // This replaces the designer text with the localized entry and drops the three-space prefix.
      labelComment.Text			= (string)dic.Definitions[ "labelComment" ];
    }

    /// <summary>
    /// Ajout de bouton dans le panel. 
    /// L'utilisateur précise :
    /// - le nom du bouton à ajouter
    /// </summary>
    protected void AddButton( ButtonXP button ) {
      // Position du bouton
      button.Left = panButtons.Width - 153 - 136 * panButtons.Controls.Count ;
      button.Top 	= 3;
      button.Size = new Size( 120,24);

      // Ajout dans la liste des constrols 
      panButtons.Controls.Add( button );

      // Ajout dans le tableau des controls
      vecButtons.Add( button );
	
    }

    /// <summary>
    /// Suppression de bouton.
    /// L'utilisateur précise :
    /// - le nom du bouton à supprimer
    /// </summary>
    protected void DeleteButton(ButtonXP button ) {
      
      // Suppression dans le tableau des controls
      for (int i=0; i<vecButtons.Count;i++) {
        
        // Buttons are matched by reference. If none matches, nothing is removed, but the remaining
        // buttons are still repositioned below.
        if (button == (ButtonXP)vecButtons[i]) {
          vecButtons.RemoveAt( i );

          // Suppression dans la liste des controls 
          panButtons.Controls.Remove(button );
          // Only the first matching entry is removed.
          break;	
        }
      }

      // Changmennt de position des boutons dans le tableau
      for (int i=0; i<vecButtons.Count;i++) {
        ((ButtonXP)vecButtons[i]).Left = panButtons.Width - 153 - 136 * i ;
      }

    }

    #region CommentAreaShowed

    public bool CommentAreaShowed {
      get {
        return commentAreaShowed;
      }
      set {
        commentAreaShowed = value;
        panelComments.Visible = commentAreaShowed;
      }
    }

    public string CommentAreaTitle {
      get {
        // The setter adds three leading spaces to keep the text clear of the label image, and this
        // strips them. Text shorter than three characters makes Substring throw.
        return labelComment.Text.Substring(3);
      }
      set {
        labelComment.Text = "   " + value;
      }
    }

    #endregion
    /// <summary>
    /// Replanquage de la boite lors du resize
    /// </summary>
    protected void FrameForm_Resize(object sender, System.EventArgs e)
    {
      // Dimension en fonction de la taille de la fenêtre 
      if (this.Width>minWindowWidth) {
        userHeader.Width = this.ClientRectangle.Width-4;
        userBottom.Width = this.ClientRectangle.Width-3;
        panButtons.Width = this.ClientRectangle.Width-4;
        panelComments.Width = this.ClientRectangle.Width-4;
      }
      else {
        // Below the minimum width, the controls are sized as if the window were minWindowWidth
        // wide. Width minus ClientRectangle.Width is the border size. With a 16 px border, 800 -
        // 16 - 4 = 780.
        userHeader.Width = minWindowWidth - (this.Width - this.ClientRectangle.Width)-4;
        userBottom.Width = minWindowWidth - (this.Width - this.ClientRectangle.Width)-3;
        panButtons.Width = minWindowWidth - (this.Width - this.ClientRectangle.Width)-4;
        panelComments.Width = minWindowWidth - (this.Width - this.ClientRectangle.Width)-4;
      }

      // Buttons are re-anchored from the right after each resize. Button i sits at Width - 153 -
      // 136*i, and 136 is the 120 px button plus a 16 px gap. With a 947 px bar, the buttons land
      // at 794, 658 and so on.
      for (int i=0; i<vecButtons.Count;i++) {
        ((ButtonXP)vecButtons[i]).Left = panButtons.Width - 153 - 136 * i ;
      }

      // Position en fonction de la taille de la fenêtre 
      if (this.Height>minWindowHeight) {
        panButtons.Top 	= this.ClientRectangle.Height - panButtons.Height - 2 ;
      }
      else {
        // The bar's height is clamped the same way, so it never moves above the position it has at
        // minWindowHeight.
        panButtons.Top  	= minWindowHeight - (this.Height - this.ClientRectangle.Height) - panButtons.Height- 2 ;
      }
      // The comment panel is stacked 2 px above the button bar, so this must run after
      // panButtons.Top is set.
      panelComments.Top = panButtons.Top - panelComments.Height - 2;
    }

    private void panelComments_Resize(object sender, System.EventArgs e)
    {
      // The text box keeps an 8 px margin on each side of the panel.
      textBoxComment.Width =  panelComments.Width - 16;
    }

    #endregion

  }
}
