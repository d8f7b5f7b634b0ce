// Stand-in de Infragistics.Win.UltraWinToolbars (suite commerciale Infragistics) : le gestionnaire
// de barres d'outils et de menus, écrit à partir des appels de Meltetec. Les barres s'affichent en
// MenuStrip, les menus contextuels en ContextMenuStrip ; les raccourcis passent par un filtre de messages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Énumérations

	/// <summary>Texte et/ou image d'un outil (apparence seulement).</summary>
	public enum ToolDisplayStyle { Default, ImageAndText, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus }

	/// <summary>Flèche d'un menu déroulant (apparence seulement).</summary>
	public enum DropDownArrowStyle { Default, None, Standard }

	/// <summary>Poignée d'une barre d'outils (apparence seulement).</summary>
	public enum GrabHandleStyle { Default, None, Standard }

	/// <summary>Côté du conteneur où se place une zone de barres d'outils.</summary>
	public enum DockedPosition { Top, Bottom, Left, Right }

	#endregion

	#region Événements

	/// <summary>Clic sur un outil (bouton, menu, menu contextuel ou raccourci).</summary>
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	/// <summary>Ouverture imminente d'un menu déroulant.</summary>
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	/// <summary>Ouverture imminente de la liste des barres d'outils (jamais levé ici).</summary>
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);

	/// <summary>Arguments de ToolClick.</summary>
	public class ToolClickEventArgs : EventArgs
	{
		private readonly ToolBase tool;
		/// <summary>Crée les arguments pour l'outil cliqué.</summary>
		public ToolClickEventArgs(ToolBase tool) { this.tool = tool; }
		/// <summary>L'outil cliqué (sa clé guide le traitement).</summary>
		public ToolBase Tool { get { return tool; } }
	}

	/// <summary>Arguments de BeforeToolDropdown ; Cancel empêche l'ouverture.</summary>
	public class BeforeToolDropdownEventArgs : CancelEventArgs
	{
	}

	/// <summary>Arguments de BeforeToolbarListDropdown.</summary>
	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
	}

	#endregion

	#region Outils

	/// <summary>Base des outils. Toutes les copies d'une même clé partagent les SharedProps de l'outil racine.</summary>
	public abstract class ToolBase
	{
		private readonly string key;
		internal SharedProps sharedProps;
		private InstanceProps instanceProps;
		/// <summary>Gestionnaire où l'outil est inscrit comme outil racine.</summary>
		internal UltraToolbarsManager manager;

		/// <summary>Crée un outil de clé donnée.</summary>
		protected ToolBase(string key) { this.key = key; }

		/// <summary>Clé de l'outil.</summary>
		public string Key { get { return key; } }

		/// <summary>Propriétés communes à toutes les copies de l'outil.</summary>
		public SharedProps SharedProps { get { if (sharedProps == null) sharedProps = new SharedProps(this); return sharedProps; } }

		/// <summary>Propriétés propres à cette copie.</summary>
		public InstanceProps InstanceProps { get { if (instanceProps == null) instanceProps = new InstanceProps(); return instanceProps; } }
	}

	/// <summary>Outil cliquable.</summary>
	public class ButtonTool : ToolBase
	{
		/// <summary>Crée un bouton de clé donnée.</summary>
		public ButtonTool(string key) : base(key) { }
	}

	/// <summary>Menu déroulant, sous-menu ou menu contextuel.</summary>
	public class PopupMenuTool : ToolBase
	{
		private ToolsCollection tools;

		/// <summary>Crée un menu de clé donnée.</summary>
		public PopupMenuTool(string key) : base(key) { }

		/// <summary>Outils du menu (ceux du menu racine de même clé sont affichés).</summary>
		public ToolsCollection Tools { get { if (tools == null) tools = new ToolsCollection(this); return tools; } }

		/// <summary>Flèche du menu (apparence seulement).</summary>
		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		/// <summary>Levé sur le menu racine avant chaque ouverture du menu, où qu'il s'affiche.</summary>
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;

		internal bool RaiseBeforeToolDropdown()
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs();
			if (BeforeToolDropdown != null)
				BeforeToolDropdown(this, e);
			return !e.Cancel;
		}
	}

	/// <summary>Propriétés partagées par toutes les copies d'une clé.</summary>
	public class SharedProps
	{
		private readonly ToolBase tool;
		private string caption;
		private bool enabled = true;
		private Shortcut shortcut;
		internal AppearancesSmall appearancesSmall;
		internal AppearancesLarge appearancesLarge;

		internal SharedProps(ToolBase tool) { this.tool = tool; }

		/// <summary>Texte affiché ; « &amp; » ou « _ » marque la lettre d'accès.</summary>
		public string Caption { get { return caption; } set { caption = value; Changed(); } }

		/// <summary>Un outil désactivé ne se clique pas et ne répond pas à son raccourci.</summary>
		public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }

		/// <summary>Raccourci clavier qui lève ToolClick depuis toute la fenêtre.</summary>
		public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; Changed(); } }

		/// <summary>Apparences en petites images (la couleur de fond colore l'entrée de menu).</summary>
		public AppearancesSmall AppearancesSmall { get { if (appearancesSmall == null) appearancesSmall = new AppearancesSmall(); return appearancesSmall; } }

		/// <summary>Apparences en grandes images (Image = indice dans ImageListLarge).</summary>
		public AppearancesLarge AppearancesLarge { get { if (appearancesLarge == null) appearancesLarge = new AppearancesLarge(); return appearancesLarge; } }

		/// <summary>Catégorie du concepteur (ignorée).</summary>
		public string Category { get; set; }

		/// <summary>Style d'affichage (ignoré).</summary>
		public ToolDisplayStyle DisplayStyle { get; set; }

		private void Changed()
		{
			if (tool.manager != null)
				tool.manager.RefreshTool(tool.Key);
		}
	}

	/// <summary>Propriétés propres à une copie d'outil.</summary>
	public class InstanceProps
	{
		private AppearancesSmall appearancesSmall;

		/// <summary>Un séparateur précède l'outil.</summary>
		public bool IsFirstInGroup { get; set; }

		/// <summary>Apparences de la copie (ignorées).</summary>
		public AppearancesSmall AppearancesSmall { get { if (appearancesSmall == null) appearancesSmall = new AppearancesSmall(); return appearancesSmall; } }
	}

	/// <summary>Apparences en petites images.</summary>
	public class AppearancesSmall
	{
		internal Appearance appearance;
		private Appearance hotTrack;

		/// <summary>Apparence normale.</summary>
		public Appearance Appearance { get { if (appearance == null) appearance = new Appearance(); return appearance; } set { appearance = value; } }

		/// <summary>Apparence au survol dans un menu (ignorée).</summary>
		public Appearance HotTrackAppearanceOnMenu { get { if (hotTrack == null) hotTrack = new Appearance(); return hotTrack; } set { hotTrack = value; } }
	}

	/// <summary>Apparences en grandes images.</summary>
	public class AppearancesLarge
	{
		internal Appearance appearance;

		/// <summary>Apparence normale.</summary>
		public Appearance Appearance { get { if (appearance == null) appearance = new Appearance(); return appearance; } set { appearance = value; } }
	}

	#endregion

	#region Collections

	/// <summary>Outils d'une barre ou d'un menu.</summary>
	public class ToolsCollection
	{
		internal readonly List<ToolBase> list = new List<ToolBase>();
		private readonly ToolBase owner;

		internal ToolsCollection(ToolBase owner) { this.owner = owner; }

		/// <summary>Ajoute des copies d'outils (concepteur).</summary>
		public void AddRange(ToolBase[] tools) { list.AddRange(tools); }

		/// <summary>Ajoute une copie de l'outil racine de cette clé.</summary>
		public ToolBase AddTool(string key)
		{
			ToolBase root = owner != null && owner.manager != null ? owner.manager.Tools.Find(key) : null;
			ToolBase tool = root is PopupMenuTool ? (ToolBase)new PopupMenuTool(key) : new ButtonTool(key);
			list.Add(tool);
			return tool;
		}

		/// <summary>Vide la liste.</summary>
		public void Clear() { list.Clear(); }
	}

	/// <summary>Registre des outils racines du gestionnaire : clés sans casse, ordre d'insertion.</summary>
	public class RootToolsCollection
	{
		internal readonly List<ToolBase> list = new List<ToolBase>();
		private readonly UltraToolbarsManager manager;

		internal RootToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }

		/// <summary>Outil racine de cette clé (casse ignorée).</summary>
		public ToolBase this[string key]
		{
			get
			{
				ToolBase tool = Find(key);
				if (tool == null)
					throw new ArgumentException("Outil inconnu : " + key, "key");
				return tool;
			}
		}

		/// <summary>Outil racine à cette position.</summary>
		public ToolBase this[int index] { get { return list[index]; } }

		/// <summary>Inscrit un outil racine.</summary>
		public void Add(ToolBase tool)
		{
			tool.manager = manager;
			list.Add(tool);
		}

		/// <summary>Inscrit des outils racines (concepteur).</summary>
		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
				Add(tool);
		}

		/// <summary>Position de l'outil de cette clé, ou -1.</summary>
		public int IndexOf(string key)
		{
			for (int i = 0; i < list.Count; i++)
				if (string.Equals(list[i].Key, key, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		/// <summary>Retire l'outil à cette position.</summary>
		public void RemoveAt(int index)
		{
			list[index].manager = null;
			list.RemoveAt(index);
		}

		internal ToolBase Find(string key)
		{
			int i = IndexOf(key);
			return i < 0 ? null : list[i];
		}
	}

	/// <summary>Barres d'outils du gestionnaire.</summary>
	public class ToolbarsCollection
	{
		internal readonly List<UltraToolbar> list = new List<UltraToolbar>();

		/// <summary>Ajoute des barres (concepteur).</summary>
		public void AddRange(UltraToolbar[] toolbars) { list.AddRange(toolbars); }
	}

	#endregion

	#region Barres d'outils

	/// <summary>Une barre d'outils ou de menus.</summary>
	public class UltraToolbar
	{
		private readonly ToolsCollection tools = new ToolsCollection(null);
		internal ToolbarSettings settings;

		/// <summary>Crée une barre de clé donnée.</summary>
		public UltraToolbar(string key) { Visible = true; }

		/// <summary>Copies d'outils affichées sur la barre.</summary>
		public ToolsCollection Tools { get { return tools; } }

		/// <summary>Une barre invisible n'est pas affichée.</summary>
		public bool Visible { get; set; }

		/// <summary>Réglages de la barre (seule la couleur est reprise).</summary>
		public ToolbarSettings Settings { get { if (settings == null) settings = new ToolbarSettings(); return settings; } }

		/// <summary>Rangée de la barre : les rangées se suivent de haut en bas.</summary>
		public int DockedRow { get; set; }

		/// <summary>Colonne de la barre dans sa rangée.</summary>
		public int DockedColumn { get; set; }

		/// <summary>Titre de la barre.</summary>
		public string Text { get; set; }

		/// <summary>Barre de menus principale.</summary>
		public bool IsMainMenuBar { get; set; }
	}

	/// <summary>Réglages d'une barre (apparence seulement, hors couleurs de l'Appearance).</summary>
	public class ToolbarSettings
	{
		internal Appearance appearance;

		/// <summary>Couleurs de la barre.</summary>
		public Appearance Appearance { get { if (appearance == null) appearance = new Appearance(); return appearance; } set { appearance = value; } }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowCustomize { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockBottom { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockLeft { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockRight { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowDockTop { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowFloating { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean AllowHiding { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean FillEntireRow { get; set; }
		/// <summary>Ignoré.</summary>
		public UIElementBorderStyle BorderStyleDocked { get; set; }
		/// <summary>Ignoré.</summary>
		public GrabHandleStyle GrabHandleStyle { get; set; }
		/// <summary>Ignoré.</summary>
		public int PaddingLeft { get; set; }
		/// <summary>Ignoré.</summary>
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
		/// <summary>Ignoré.</summary>
		public int ToolSpacing { get; set; }
	}

	/// <summary>Zone d'un côté du conteneur ; celle du haut reçoit les barres.</summary>
	public class UltraToolbarsDockArea : Control
	{
		private DockedPosition dockedPosition;

		/// <summary>Côté du conteneur (fixe aussi Dock).</summary>
		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
			}
		}

		/// <summary>Gestionnaire propriétaire.</summary>
		public UltraToolbarsManager ToolbarsManager { get; set; }
	}

	#endregion

	#region Gestionnaire

	/// <summary>
	/// Gestionnaire des outils, barres et menus d'un conteneur. EndInit construit les barres visibles
	/// dans la zone du haut de DockWithinContainer ; les menus se remplissent à chaque ouverture
	/// à partir des outils racines, après BeforeToolDropdown.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly RootToolsCollection tools;
		private readonly ToolbarsCollection toolbars = new ToolbarsCollection();
		private readonly List<ToolStrip> strips = new List<ToolStrip>();
		private ToolbarSettings toolbarSettings;
		private UltraToolbarsDockArea area;
		private ShortcutFilter filter;

		/// <summary>Crée un gestionnaire.</summary>
		public UltraToolbarsManager() { tools = new RootToolsCollection(this); }

		/// <summary>Crée un gestionnaire inscrit dans le conteneur de composants.</summary>
		public UltraToolbarsManager(IContainer container) : this() { container.Add(this); }

		#region Propriétés

		/// <summary>Registre des outils racines.</summary>
		public RootToolsCollection Tools { get { return tools; } }

		/// <summary>Barres d'outils.</summary>
		public ToolbarsCollection Toolbars { get { return toolbars; } }

		/// <summary>Contrôle où les barres s'affichent.</summary>
		public Control DockWithinContainer { get; set; }

		/// <summary>Images des outils (Appearance.Image = indice).</summary>
		public ImageList ImageListLarge { get; set; }

		/// <summary>Réglages communs des barres (la couleur sert aux barres qui n'en ont pas).</summary>
		public ToolbarSettings ToolbarSettings { get { if (toolbarSettings == null) toolbarSettings = new ToolbarSettings(); return toolbarSettings; } }

		/// <summary>Les barres prennent les grandes images.</summary>
		public bool UseLargeImagesOnToolbar { get; set; }

		/// <summary>Ignoré.</summary>
		public int ShowFullMenusDelay { get; set; }
		/// <summary>Ignoré.</summary>
		public bool AlwaysShowFullMenus { get; set; }
		/// <summary>Ignoré.</summary>
		public Size ImageSizeLarge { get; set; }
		/// <summary>Ignoré.</summary>
		public DefaultableBoolean ShowMenuShadows { get; set; }
		/// <summary>Ignoré.</summary>
		public bool ShowQuickCustomizeButton { get; set; }
		/// <summary>Ignoré.</summary>
		public bool ShowShortcutsInToolTips { get; set; }

		#endregion

		#region Événements

		/// <summary>Clic sur un bouton d'une barre, d'un menu ou d'un menu contextuel, ou son raccourci.</summary>
		public event ToolClickEventHandler ToolClick;

		/// <summary>Liste des barres (jamais ouverte ici, donc jamais levé).</summary>
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;

		#endregion

		#region Méthodes publiques

		/// <summary>Un clic droit sur le contrôle ouvre le menu racine de cette clé (casse ignorée).</summary>
		public void SetContextMenuUltra(Control control, string popupMenuToolKey)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Tag = popupMenuToolKey;
			menu.Items.Add(Placeholder());
			menu.Opening += new CancelEventHandler(contextMenu_Opening);
			menu.Opened += new EventHandler(menu_Opened);
			control.ContextMenuStrip = menu;
			strips.Add(menu);
		}

		void ISupportInitialize.BeginInit() { }

		/// <summary>Fin d'initialisation : construit les barres et active les raccourcis.</summary>
		void ISupportInitialize.EndInit()
		{
			BuildToolbars();
			if (filter == null)
			{
				filter = new ShortcutFilter(this);
				Application.AddMessageFilter(filter);
			}
		}

		#endregion

		#region Construction des barres et menus

		private void BuildToolbars()
		{
			Control container = DockWithinContainer;
			if (container == null)
				return;
			foreach (Control c in container.Controls)
			{
				UltraToolbarsDockArea a = c as UltraToolbarsDockArea;
				if (a != null && a.ToolbarsManager == this && a.DockedPosition == DockedPosition.Top)
					area = a;
			}
			if (area == null)
			{
				area = new UltraToolbarsDockArea();
				area.ToolbarsManager = this;
				area.DockedPosition = DockedPosition.Top;
				container.Controls.Add(area);
			}
			// Ajoutées de la dernière rangée à la première : la dernière ajoutée se place en haut.
			List<UltraToolbar> rows = new List<UltraToolbar>(toolbars.list);
			rows.Sort(delegate(UltraToolbar a, UltraToolbar b) { return Order(b).CompareTo(Order(a)); });
			foreach (UltraToolbar toolbar in rows)
			{
				if (!toolbar.Visible)
					continue;
				MenuStrip strip = new MenuStrip();
				strip.Dock = DockStyle.Top;
				strip.GripStyle = ToolStripGripStyle.Hidden;
				// Les outils qui ne tiennent pas sur une ligne passent à la suivante.
				strip.LayoutStyle = ToolStripLayoutStyle.Flow;
				Appearance look = toolbar.settings != null && toolbar.settings.appearance != null ? toolbar.settings.appearance : ToolbarSettings.appearance;
				if (look != null && !look.BackColor.IsEmpty)
					strip.BackColor = look.BackColor;
				foreach (ToolBase tool in toolbar.Tools.list)
				{
					ToolStripItem item = AddItem(strip.Items, tool, true);
					if (look != null && !look.ForeColor.IsEmpty)
						item.ForeColor = look.ForeColor;
				}
				strip.SizeChanged += new EventHandler(strip_SizeChanged);
				area.Controls.Add(strip);
				strips.Add(strip);
			}
			strip_SizeChanged(null, EventArgs.Empty);
			container.ControlAdded += new ControlEventHandler(container_ControlAdded);
		}

		private int Order(UltraToolbar toolbar)
		{
			return (toolbar.DockedRow * 100 + toolbar.DockedColumn) * 100 + toolbars.list.IndexOf(toolbar);
		}

		/// <summary>Ajoute l'entrée d'une copie d'outil (précédée d'un séparateur en début de groupe).</summary>
		private ToolStripItem AddItem(ToolStripItemCollection items, ToolBase instance, bool onToolbar)
		{
			if (instance.InstanceProps.IsFirstInGroup && items.Count > 0)
				items.Add(new ToolStripSeparator());
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Tag = instance;
			// Ajoutée avant d'être remplie : la largeur du raccourci n'est comptée que dans un menu.
			items.Add(item);
			if (Resolve(instance) is PopupMenuTool)
			{
				item.DropDownItems.Add(Placeholder());
				item.DropDown.Opening += new CancelEventHandler(dropDown_Opening);
				item.DropDown.Opened += new EventHandler(menu_Opened);
			}
			else
			{
				item.Click += new EventHandler(item_Click);
			}
			UpdateItem(item, onToolbar);
			return item;
		}

		/// <summary>Remplit un menu avec les outils du menu racine ; faux s'il ne doit pas s'ouvrir.</summary>
		private bool FillMenu(ToolStripItemCollection items, PopupMenuTool popup)
		{
			items.Clear();
			if (popup != null && popup.SharedProps.Enabled && popup.RaiseBeforeToolDropdown())
			{
				foreach (ToolBase tool in popup.Tools.list)
					AddItem(items, tool, false);
			}
			if (items.Count > 0)
				return true;
			items.Add(Placeholder());
			return false;
		}

		private void UpdateItem(ToolStripItem item, bool onToolbar)
		{
			ToolBase tool = Resolve((ToolBase)item.Tag);
			SharedProps props = tool.SharedProps;
			string text = props.Caption == null ? tool.Key : props.Caption;
			item.Text = text.IndexOf('&') < 0 ? text.Replace('_', '&') : text;
			item.Enabled = props.Enabled;
			// Raccourci affiché seulement : c'est le filtre des messages qui le traite.
			((ToolStripMenuItem)item).ShortcutKeyDisplayString = props.Shortcut == Shortcut.None ? null : new KeysConverter().ConvertToString((Keys)props.Shortcut);
			AppearancesSmall small = props.appearancesSmall;
			Image image = ImageOf(onToolbar && UseLargeImagesOnToolbar && props.appearancesLarge != null ? props.appearancesLarge.appearance : small != null ? small.appearance : null);
			if (item.Image != image)
			{
				item.Image = image;
				// Les grandes images, ramenées à la taille de la barre : ses rangées tiennent dans son panneau.
				item.ImageScaling = onToolbar ? ToolStripItemImageScaling.SizeToFit : ToolStripItemImageScaling.None;
				item.TextImageRelation = TextImageRelation.ImageBeforeText;
			}
			// Style d'affichage de l'outil, sinon celui des barres : image seule ou texte seul sur une barre.
			ToolDisplayStyle style = props.DisplayStyle == ToolDisplayStyle.Default ? ToolbarSettings.ToolDisplayStyle : props.DisplayStyle;
			item.DisplayStyle = onToolbar && style == ToolDisplayStyle.ImageOnlyOnToolbars && image != null ? ToolStripItemDisplayStyle.Image
				: style == ToolDisplayStyle.TextOnlyAlways || (!onToolbar && style == ToolDisplayStyle.TextOnlyInMenus) ? ToolStripItemDisplayStyle.Text
				: ToolStripItemDisplayStyle.ImageAndText;
			item.ToolTipText = text.Replace("&", "").Replace("_", "");
			if (small != null && small.appearance != null && !small.appearance.BackColor.IsEmpty)
				item.BackColor = small.appearance.BackColor;
		}

		private Image ImageOf(Appearance appearance)
		{
			object image = appearance == null ? null : appearance.Image;
			if (image is Image)
				return (Image)image;
			if (image is int && ImageListLarge != null && (int)image >= 0 && (int)image < ImageListLarge.Images.Count)
				return ImageListLarge.Images[(int)image];
			return null;
		}

		private static ToolStripItem Placeholder()
		{
			ToolStripSeparator placeholder = new ToolStripSeparator();
			placeholder.Visible = false;
			return placeholder;
		}

		/// <summary>L'outil racine de même clé, sinon l'outil lui-même.</summary>
		private ToolBase Resolve(ToolBase tool)
		{
			ToolBase root = tools.Find(tool.Key);
			return root == null ? tool : root;
		}

		/// <summary>Remet à jour toutes les entrées affichées d'une clé (texte, état, raccourci).</summary>
		internal void RefreshTool(string key)
		{
			foreach (ToolStrip strip in strips)
				RefreshItems(strip.Items, key, strip is MenuStrip);
		}

		private void RefreshItems(ToolStripItemCollection items, string key, bool onToolbar)
		{
			foreach (ToolStripItem item in items)
			{
				ToolBase tool = item.Tag as ToolBase;
				if (tool != null && string.Equals(tool.Key, key, StringComparison.OrdinalIgnoreCase))
					UpdateItem(item, onToolbar);
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null && menuItem.HasDropDownItems)
					RefreshItems(menuItem.DropDownItems, key, false);
			}
		}

		#endregion

		#region Clics et raccourcis

		private void OnToolClick(ToolBase tool)
		{
			if (ToolClick != null)
				ToolClick(this, new ToolClickEventArgs(tool));
		}

		/// <summary>Traite un raccourci frappé dans la fenêtre des barres (ou une fenêtre qu'elle possède).</summary>
		internal bool ProcessShortcut(Keys keys, Control target)
		{
			Form form = DockWithinContainer == null ? null : DockWithinContainer.FindForm();
			Form targetForm = target == null ? null : target as Form ?? target.FindForm();
			if (form == null || targetForm == null || (targetForm != form && targetForm.Owner != form))
				return false;
			foreach (ToolBase tool in tools.list)
			{
				if (tool is ButtonTool && tool.sharedProps != null && tool.sharedProps.Shortcut != Shortcut.None
					&& (Keys)tool.sharedProps.Shortcut == keys && tool.sharedProps.Enabled)
				{
					OnToolClick(tool);
					return true;
				}
			}
			return false;
		}

		private void item_Click(object sender, EventArgs e)
		{
			ToolBase tool = Resolve((ToolBase)((ToolStripItem)sender).Tag);
			if (tool.SharedProps.Enabled)
				OnToolClick(tool);
		}

		private void dropDown_Opening(object sender, CancelEventArgs e)
		{
			ToolStripDropDown dropDown = (ToolStripDropDown)sender;
			e.Cancel = !FillMenu(dropDown.Items, Resolve((ToolBase)dropDown.OwnerItem.Tag) as PopupMenuTool);
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			e.Cancel = !FillMenu(menu.Items, tools.Find((string)menu.Tag) as PopupMenuTool);
		}

		private void menu_Opened(object sender, EventArgs e)
		{
			// Mono mesure les entrées avant de les rattacher au menu et oublie alors la largeur des raccourcis.
			((ToolStrip)sender).PerformLayout();
		}

		private void strip_SizeChanged(object sender, EventArgs e)
		{
			int height = 0;
			foreach (Control strip in area.Controls)
				height += strip.Height;
			area.Height = height;
		}

		private void container_ControlAdded(object sender, ControlEventArgs e)
		{
			// La zone des barres reste au fond : elle se place la première (le contenu ajouté plus tard
			// occupe le reste) et un contrôle posé par-dessus, comme un bouton, reste visible.
			if (e.Control != area)
				area.SendToBack();
		}

		/// <summary>Retire le filtre des raccourcis.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && filter != null)
			{
				Application.RemoveMessageFilter(filter);
				filter = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>Filtre des touches enfoncées : les raccourcis des outils passent avant les contrôles.</summary>
		private sealed class ShortcutFilter : IMessageFilter
		{
			private readonly UltraToolbarsManager manager;

			public ShortcutFilter(UltraToolbarsManager manager) { this.manager = manager; }

			public bool PreFilterMessage(ref Message m)
			{
				// WM_KEYDOWN, WM_SYSKEYDOWN
				if (m.Msg != 0x100 && m.Msg != 0x104)
					return false;
				Keys keys = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
				return manager.ProcessShortcut(keys, Control.FromHandle(m.HWnd));
			}
		}

		#endregion
	}

	#endregion
}
