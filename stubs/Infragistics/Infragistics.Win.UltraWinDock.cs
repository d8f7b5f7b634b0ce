// Stand-in de Infragistics.Win.UltraWinDock (suite commerciale Infragistics) : le gestionnaire de
// volets ancrables, écrit à partir des appels de Meltetec. Un volet ancré reste dans la zone que le
// concepteur a posée sur la fiche ; un volet flottant s'affiche dans sa propre petite fenêtre.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	#region Énumérations

	/// <summary>Emplacement d'une zone de volets.</summary>
	public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }

	/// <summary>Effet d'un double-clic sur la légende (ignoré).</summary>
	public enum PaneDoubleClickAction { Default, None }

	/// <summary>Bouton de la légende d'un volet.</summary>
	public enum PaneButton { Close }

	#endregion

	#region Événements

	/// <summary>Clic sur un bouton de la légende d'un volet.</summary>
	public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);

	/// <summary>Arguments de AfterPaneButtonClick.</summary>
	public class PaneButtonEventArgs : EventArgs
	{
		private readonly DockablePaneBase pane;
		private readonly PaneButton button;

		/// <summary>Crée les arguments du clic.</summary>
		public PaneButtonEventArgs(DockablePaneBase pane, PaneButton button)
		{
			this.pane = pane;
			this.button = button;
		}

		/// <summary>Le volet du bouton.</summary>
		public DockablePaneBase Pane { get { return pane; } }

		/// <summary>Le bouton cliqué.</summary>
		public PaneButton Button { get { return button; } }
	}

	#endregion

	#region Volets

	/// <summary>Réglages d'un volet (ignorés ; AllowClose donne la case de fermeture d'un volet flottant).</summary>
	public class PaneSettings
	{
		private Appearance paneAppearance;

		/// <summary>Case de fermeture.</summary>
		public DefaultableBoolean AllowClose { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockBottom { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockLeft { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockRight { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockTop { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDragging { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowFloating { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowMaximize { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowMinimize { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowPin { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowResize { get; set; }
		/// <summary>Ignoré.</summary>
		public PaneDoubleClickAction DoubleClickAction { get; set; }
		/// <summary>Ignoré.</summary>
		public Appearance PaneAppearance { get { if (paneAppearance == null) paneAppearance = new Appearance(); return paneAppearance; } set { paneAppearance = value; } }
	}

	/// <summary>Base des volets : état fermé et légende.</summary>
	public abstract class DockablePaneBase
	{
		private bool closed;
		private string text;
		private PaneSettings settings;
		internal UltraDockManager manager;

		/// <summary>Vrai : volet caché (son contrôle n'est plus visible).</summary>
		public bool Closed { get { return closed; } set { closed = value; Apply(); } }

		/// <summary>Légende du volet.</summary>
		public string Text { get { return text; } set { text = value; Apply(); } }

		/// <summary>Cache le volet.</summary>
		public void Close() { Closed = true; }

		/// <summary>Montre le volet.</summary>
		public void Show() { Closed = false; }

		/// <summary>Réglages du volet.</summary>
		public PaneSettings Settings { get { if (settings == null) settings = new PaneSettings(); return settings; } }

		/// <summary>Taille du volet (celle de la fenêtre d'une zone flottante).</summary>
		public Size Size { get; set; }

		/// <summary>Ignoré (pas de masquage automatique).</summary>
		public bool Pinned { get; set; }

		internal virtual void Apply() { }
	}

	/// <summary>Zone ancrée ou flottante qui regroupe des volets.</summary>
	public class DockAreaPane : DockablePaneBase
	{
		internal readonly DockedLocation location;
		private readonly DockablePanesCollection panes;

		/// <summary>Crée une zone à cet emplacement (l'identifiant est ignoré).</summary>
		public DockAreaPane(DockedLocation dockedLocation, Guid id)
		{
			location = dockedLocation;
			panes = new DockablePanesCollection(this);
		}

		/// <summary>Volets de la zone.</summary>
		public DockablePanesCollection Panes { get { return panes; } }

		/// <summary>Position à l'écran de la fenêtre d'une zone flottante.</summary>
		public Point FloatingLocation { get; set; }
	}

	/// <summary>Volet qui porte un contrôle.</summary>
	public class DockableControlPane : DockablePaneBase
	{
		internal DockAreaPane area;
		private Form window;

		/// <summary>Crée un volet (les identifiants sont ignorés).</summary>
		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) { }

		/// <summary>Contrôle porté par le volet.</summary>
		public Control Control { get; set; }

		/// <summary>Ignoré.</summary>
		public Rectangle OriginalControlBounds { get; set; }
		/// <summary>Ignoré.</summary>
		public Size MaximumSize { get; set; }
		/// <summary>Ignoré.</summary>
		public Size MinimumSize { get; set; }

		/// <summary>Applique l'état : zone ancrée montrée ou cachée, ou fenêtre flottante.</summary>
		internal override void Apply()
		{
			if (manager == null || Control == null)
				return;
			DockableWindow dockable = Control.Parent as DockableWindow;
			if (dockable != null)
				dockable.Invalidate();
			Control host = dockable != null && dockable.Parent is WindowDockingArea ? dockable.Parent : (Control)dockable ?? Control;
			if (area == null || area.location != DockedLocation.Floating)
			{
				host.Visible = !Closed;
				Layout(dockable);
				return;
			}
			Form owner = manager.HostForm;
			if (window == null)
			{
				window = new Form();
				window.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				window.ControlBox = Settings.AllowClose != DefaultableBoolean.False;
				window.ShowInTaskbar = false;
				window.StartPosition = FormStartPosition.Manual;
				window.Location = area.FloatingLocation;
				window.ClientSize = area.Size.IsEmpty ? host.Size : area.Size;
				host.Dock = DockStyle.Fill;
				window.Controls.Add(host);
				window.FormClosing += new FormClosingEventHandler(window_FormClosing);
			}
			window.Text = Text;
			Layout(dockable);
			if (Closed || owner == null || !owner.Visible)
			{
				window.Hide();
			}
			else if (!window.Visible)
			{
				window.Owner = owner;
				window.Show();
			}
		}

		/// <summary>Replace la fenêtre du volet et son contrôle (le concepteur laisse leur disposition en suspens).</summary>
		private static void Layout(DockableWindow dockable)
		{
			if (dockable == null)
				return;
			if (dockable.Parent != null)
				dockable.Parent.PerformLayout();
			dockable.PerformLayout();
		}

		/// <summary>La case de fermeture cache le volet et lève AfterPaneButtonClick.</summary>
		private void window_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			Closed = true;
			manager.OnAfterPaneButtonClick(new PaneButtonEventArgs(this, PaneButton.Close));
		}
	}

	/// <summary>Volets d'une zone.</summary>
	public class DockablePanesCollection
	{
		internal readonly List<DockablePaneBase> list = new List<DockablePaneBase>();
		private readonly DockAreaPane owner;

		internal DockablePanesCollection(DockAreaPane owner) { this.owner = owner; }

		/// <summary>Ajoute des volets à la zone (concepteur).</summary>
		public void AddRange(DockablePaneBase[] panes)
		{
			foreach (DockablePaneBase pane in panes)
			{
				DockableControlPane controlPane = pane as DockableControlPane;
				if (controlPane != null)
					controlPane.area = owner;
				list.Add(pane);
			}
		}
	}

	/// <summary>Zones du gestionnaire.</summary>
	public class DockAreasCollection
	{
		internal readonly List<DockAreaPane> list = new List<DockAreaPane>();

		/// <summary>Ajoute des zones (concepteur).</summary>
		public void AddRange(DockAreaPane[] panes) { list.AddRange(panes); }
	}

	#endregion

	#region Gestionnaire

	/// <summary>
	/// Gestionnaire des volets d'une fiche. EndInit prend en charge les volets posés par le concepteur :
	/// les fenêtres flottantes suivent la fiche hôte (montrées avec elle, possédées par elle).
	/// </summary>
	public class UltraDockManager : Component, ISupportInitialize
	{
		private readonly DockAreasCollection dockAreas = new DockAreasCollection();
		private PaneSettings defaultPaneSettings;

		/// <summary>Crée un gestionnaire.</summary>
		public UltraDockManager() { }

		/// <summary>Crée un gestionnaire inscrit dans le conteneur de composants.</summary>
		public UltraDockManager(IContainer container) { container.Add(this); }

		/// <summary>Zones de volets.</summary>
		public DockAreasCollection DockAreas { get { return dockAreas; } }

		/// <summary>Fiche hôte (propriétaire des fenêtres flottantes).</summary>
		public Control HostControl { get; set; }

		/// <summary>Réglages par défaut (ignorés).</summary>
		public PaneSettings DefaultPaneSettings { get { if (defaultPaneSettings == null) defaultPaneSettings = new PaneSettings(); return defaultPaneSettings; } }

		/// <summary>Ignoré.</summary>
		public int SplitterBarWidth { get; set; }

		/// <summary>Levé après un clic sur un bouton de légende (la fermeture d'un volet flottant).</summary>
		public event PaneButtonEventHandler AfterPaneButtonClick;

		/// <summary>Le volet qui porte ce contrôle (toujours la même instance), ou null.</summary>
		public DockableControlPane PaneFromControl(Control control)
		{
			foreach (DockAreaPane area in dockAreas.list)
				foreach (DockablePaneBase pane in area.Panes.list)
				{
					DockableControlPane controlPane = pane as DockableControlPane;
					if (controlPane != null && controlPane.Control == control)
						return controlPane;
				}
			return null;
		}

		internal Form HostForm
		{
			get { return HostControl == null ? null : HostControl as Form ?? HostControl.FindForm(); }
		}

		internal void OnAfterPaneButtonClick(PaneButtonEventArgs e)
		{
			if (AfterPaneButtonClick != null)
				AfterPaneButtonClick(this, e);
		}

		void ISupportInitialize.BeginInit() { }

		/// <summary>Place chaque contrôle sous la légende de sa fenêtre et applique l'état des volets.</summary>
		void ISupportInitialize.EndInit()
		{
			foreach (DockAreaPane area in dockAreas.list)
				foreach (DockablePaneBase pane in area.Panes.list)
				{
					pane.manager = this;
					DockableControlPane controlPane = pane as DockableControlPane;
					DockableWindow dockable = controlPane == null || controlPane.Control == null ? null : controlPane.Control.Parent as DockableWindow;
					if (dockable != null)
					{
						dockable.pane = controlPane;
						dockable.Dock = DockStyle.Fill;
						controlPane.Control.Dock = DockStyle.None;
					}
					pane.Apply();
				}
			if (HostControl != null)
				HostControl.VisibleChanged += new EventHandler(host_VisibleChanged);
		}

		private void host_VisibleChanged(object sender, EventArgs e)
		{
			foreach (DockAreaPane area in dockAreas.list)
				if (area.location == DockedLocation.Floating)
					foreach (DockablePaneBase pane in area.Panes.list)
						pane.Apply();
		}
	}

	#endregion

	#region Contrôles hôtes du concepteur

	/// <summary>Fenêtre d'un volet : légende en haut (volet ancré), contrôle du volet dessous.</summary>
	public class DockableWindow : Control
	{
		private const int CaptionHeight = 18;
		internal DockableControlPane pane;

		/// <summary>Gestionnaire propriétaire.</summary>
		public UltraDockManager Owner { get; set; }

		private int CaptionTop
		{
			get { return pane != null && (pane.area == null || pane.area.location != DockedLocation.Floating) ? CaptionHeight : 0; }
		}

		/// <summary>Le contrôle du volet occupe la place sous la légende.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (pane != null && pane.Control != null && pane.Control.Parent == this)
				pane.Control.SetBounds(0, CaptionTop, Width, Math.Max(0, Height - CaptionTop));
		}

		/// <summary>Dessine la légende d'un volet ancré.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (CaptionTop == 0)
				return;
			Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
			e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
			TextRenderer.DrawText(e.Graphics, pane.Text ?? "", Font, caption, Color.White, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	/// <summary>Zone qui regroupe des fenêtres de volets (ancrée par le concepteur, ou dans une fenêtre flottante).</summary>
	public class WindowDockingArea : Control
	{
		/// <summary>Gestionnaire propriétaire.</summary>
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>Bande des volets masqués automatiquement (toujours vide ici).</summary>
	public class UnpinnedTabArea : Control
	{
		/// <summary>Gestionnaire propriétaire.</summary>
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>Volet glissant des volets masqués automatiquement (toujours vide ici).</summary>
	public class AutoHideControl : Control
	{
		/// <summary>Gestionnaire propriétaire.</summary>
		public UltraDockManager Owner { get; set; }
	}

	#endregion
}
