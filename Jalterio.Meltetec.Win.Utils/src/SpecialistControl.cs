/*
 * A Windows Forms explorer bar that shows specialists grouped by their group code, one text button
 * per specialist, and lets the user select them by clicking. The selection lives in
 * selectedSpecialists as the Tags of checked items, and CheckItem and UnChekItem are the only
 * places that change it; each also switches the item between the two shared appearances. The
 * constructor fills the bar either from the full specialist list or, when the session's system
 * parameters ask for security, from the groups and specialists the current user may see.
 * OnItemClick, the context menu handlers and the SelectedSpecialists and AllowMultiSelect setters
 * all go through those two helpers, and several of them then raise SelectedSpecialistsChanged.
 * CheckConcurrency later compares the shown data with a fresh list and rebuilds the bar when they
 * differ, keeping as much of the selection as it can.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using System.Resources;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	public class SpecialistControl : UltraExplorerBar
	{
        /// <summary>
        /// Shared by every item: one Appearance instance is assigned to all selected items, so
        /// changing it restyles each of them at once.
        /// </summary>
        private Infragistics.Win.Appearance checkedAppearance;
        private Infragistics.Win.Appearance unCheckedAppearance;

        public event EventHandler SelectedSpecialistsChanged;
        /// <summary>
        /// Raised at the start of each item click, before any selection change, so a handler can
        /// set CancelItemClick to true to stop that click.
        /// </summary>
        public event EventHandler BeforeItemClick;

        private TextDictionary dic;

        /// <summary>
        /// Read by OnItemClick and reset to false at the end of every click, so a cancel applies to
        /// one click only.
        /// </summary>
        private bool cancelItemClick = false;

        /// <summary>
        /// indicates if the Click should be cancelled
        /// </summary>
        public bool CancelItemClick
        {
            get { return cancelItemClick; }
            set { cancelItemClick = value; }
        }

        private bool allowMultiSelect = true;
        /// <summary>
        /// Tracks whether Ctrl is held. The KeyDown and KeyUp handlers set and clear it, so it only
        /// changes when those key events reach this control.
        /// </summary>
        private bool ctrlKeyPressed = false;
        /// <summary>
        /// Holds the Tag objects of the selected items, in the order they were checked; Contains
        /// and Remove find entries by the objects' equality.
        /// </summary>
        private ArrayList selectedSpecialists = new ArrayList();
        /// <summary>
        /// Replaced wholesale by each Initialize method, and used by CheckConcurrency as the record
        /// of what is shown.
        /// </summary>
        private ArrayList specialists = new ArrayList();
        private System.ComponentModel.Container components = null;
        private ContextMenu contextMenu;
        /// <summary>
        /// Group the context menu acts on; it is set just before the menu is shown and read by the
        /// Select and Deselect handlers.
        /// </summary>
        private UltraExplorerBarGroup contextMenuGroup;
        /// <summary>
        /// Last mouse button pressed, stored by OnMouseDown because the Click event carries no
        /// button information.
        /// </summary>
        private MouseButtons buttons;

        /// <summary>
        /// Order matters: the dictionary must be loaded before the menu texts are looked up, and
        /// both shared appearances must exist before either Initialize method assigns
        /// unCheckedAppearance to the new items.
        /// </summary>
        public SpecialistControl()
		{
            //=================================================
            //Cargamos el diccionario para los textos en el contextmenu
            //=================================================
            dic = new TextDictionary(this.GetType().FullName);
            dic.LoadFromFile();
            //=================================================

            this.contextMenu = new ContextMenu(
                new MenuItem[]{new MenuItem(this.dic.Definitions["ContextMenuSelect"] as string , new System.EventHandler(this.selectAll_Click)),
                              new MenuItem(this.dic.Definitions["ContextMenuDeselect"] as string, new System.EventHandler(this.deselectAll_Click))});
            // The control supplies its own menu, shown from SpecialistControl_Click and
            // ProcessCmdKey, so the built-in one is switched off.
            this.ShowDefaultContextMenu = false;

			InitializeComponent();

            //To avoid bad Rendering issues
            this.AnimationEnabled = false;

			#region Configuration of the SpecialistControl and its Group and Item Factories
			//=================================================
            AcceptsFocus = DefaultableBoolean.True;
			// Click is used only for the right-button context menu; item selection itself goes
			// through OnItemClick.
			this.Click += new EventHandler(SpecialistControl_Click);
            this.KeyDown +=new KeyEventHandler(SpecialistControl_KeyDown);
            this.KeyUp += new KeyEventHandler(SpecialistControl_KeyUp);

            Appearance.BackColor = Color.FromArgb(238, 238, 238);
            Appearance.BackColor2 = Color.FromArgb(226, 226, 226);

            BorderStyle = UIElementBorderStyle.Solid;
            this.ViewStyle = UltraExplorerBarViewStyle.Office2003;
            this.SupportThemes = false;

				#region GroupSettings
                    this.GroupSettings.AppearancesSmall.Appearance.BackColor = 
                        Color.FromArgb(153, 153, 153);

                    this.GroupSettings.AppearancesLarge.HeaderAppearance.BackColor = 
                        Color.FromArgb(224, 224, 224);

                    this.GroupSettings.AppearancesLarge.HeaderAppearance.BackColor2 = 
                        Color.Silver;

                    this.GroupSettings.AppearancesLarge.ActiveHeaderAppearance.BackColor = 
                        Color.FromArgb(224, 224, 224);
                    this.GroupSettings.AppearancesLarge.ActiveHeaderAppearance.BackColor2 = 
                        Color.Silver;

                    this.GroupSettings.AppearancesLarge.HeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

					GroupSettings.AllowItemUncheck = DefaultableBoolean.True;
					GroupSettings.ItemAreaInnerMargins.Left = 0;
					GroupSettings.ItemAreaInnerMargins.Right = 0;
					GroupSettings.ItemAreaInnerMargins.Top = 0;
					GroupSettings.ItemAreaInnerMargins.Bottom = 0;
					GroupSettings.HotTracking = DefaultableBoolean.False; 
				#endregion

				#region ItemSettings
					Style = UltraExplorerBarStyle.ExplorerBar;
					ItemSettings.Style = ItemStyle.TextOnlyButton;
                    ItemSettings.HotTracking = DefaultableBoolean.False;
					ItemSettings.UseDefaultImage = DefaultableBoolean.False;
					
					
					// Now we have to define a checkedAppearance with a Image and visible text (an appearance with only an image is not enough!).
					checkedAppearance = new Infragistics.Win.Appearance();
                    checkedAppearance.ImageHAlign = HAlign.Right;
                    checkedAppearance.BackColor = Color.FromArgb(221, 105, 2);
                    checkedAppearance.FontData.SizeInPoints = 10;
                    checkedAppearance.ForeColor = Color.White;

					// and an empty unCheckAppearance.
					unCheckedAppearance = new Infragistics.Win.Appearance();
                    unCheckedAppearance.BackColor = Color.FromArgb(153, 153, 153);
                    unCheckedAppearance.ForeColor = Color.White;
                    unCheckedAppearance.FontData.SizeInPoints = 10;
                    unCheckedAppearance.ImageHAlign = HAlign.Right;
                    
				#endregion
            
			#endregion
            // Session must already hold SystemParameters, and for the secured path also a User, or
            // the control cannot be built.
            if (!((SystemParameters)Session.getItem("SystemParameters")).ApplySecurity )
            {
                InitializeAllSpecialists();
            }
            else
            {
                InitializeSecuredSpecialists();
            }
		}

		#region Properties
		/// <summary>
		/// Reading returns the live list, not a copy, so callers who change it bypass the item
		/// appearances and the change event.
		/// </summary>
		public ArrayList SelectedSpecialists
		{
			get{return this.selectedSpecialists;}
			set
			{
				Specialist specialist;
                UltraExplorerBarItem item;
				// Each UnChekItem removes the entry at index 0, and the i-- brings i back to 0, so
				// the loop keeps clearing the head; with two selected it runs twice and ends once
				// the count reaches 0.
				for(int i=0; i<this.selectedSpecialists.Count; i++){
					specialist = (Specialist)this.selectedSpecialists[i];
					item = Groups[specialist.CodeGroup.ToString()].Items[specialist.CodeSpecialist.ToString()];
					this.UnChekItem(item);
                    i--;
                }

				// Each new specialist is looked up by group code and then by specialist code, so
				// both must match a group and an item already in the bar; the item's Tag, not the
				// passed object, is what enters the selection.
				foreach(Specialist spc in value){
					item = Groups[spc.CodeGroup.ToString()].Items[spc.CodeSpecialist.ToString()];
					this.CheckItem(item);
				}

				//Si hay algun listener avisamos el evento, si no no.
				if(this.SelectedSpecialistsChanged != null){
					// Raised after every assignment, even when the new selection equals the old
					// one.
					this.SelectedSpecialistsChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Returns the live list built by the last initialization.
		/// </summary>
		public ArrayList Specialists
		{
			get{return this.specialists;}
		}

        /// <summary>
        /// Write-only. Turning multi-select off keeps only the first selected specialist and does
        /// not raise SelectedSpecialistsChanged.
        /// </summary>
        public bool AllowMultiSelect
        {
            set
            {
                this.allowMultiSelect = value;
                if (!this.allowMultiSelect){
                    UltraExplorerBarItem item;
                    // Starting at 1 and stepping back after each removal keeps i at 1, so the
                    // entries after the first are removed one by one; with three selected, two
                    // passes leave one.
                    for(int i = 1; i<this.selectedSpecialists.Count; i++){
                        item = Groups[((Specialist)this.selectedSpecialists[i]).CodeGroup.ToString()].Items[((Specialist)this.selectedSpecialists[i]).CodeSpecialist.ToString()];
                        this.UnChekItem(item);
                        i--;
                    }
                }
            }
        }
		#endregion

        /// <summary>
        /// Both arguments are zero-based positions in the bar's group and item collections, not
        /// group or specialist codes.
        /// </summary>
        public Specialist GetSpecialist(int group, int position)
        {
            return (Specialist)Groups[group].Items[position].Tag;
        }

		#region Initialize methods
		/// <summary>
		/// Builds one group per entry of the group list, keyed by its key as text and titled with
		/// its value. It then adds one item per specialist, labelled "LastName, FirstName", under
		/// the group whose key equals its CodeGroup. The selection list is left untouched, so a
		/// caller that rebuilds must clear or refill it.
		/// </summary>
		private void InitializeAllSpecialists()
		{
			//Se limpian las listas y los grupos.
			this.Groups.Clear();

			//Se obtiene la lista de grupos.
			SpecialistGroups groups = new SpecialistGroups();

			//Se aaaden los grupos a la lista
			foreach (System.Collections.DictionaryEntry entry in groups.ListSpecialistGroups){
				this.Groups.Add(entry.Key.ToString(), entry.Value.ToString());
			}

			//Se obtiene la lista de especialistas
			this.specialists = SpecialistManager.ListSpecialists();

			//Se aaaden los especialistas segn el grupo correspondiente.
            UltraExplorerBarItem newItem;
			// Every specialist's CodeGroup must be one of the group keys added above, since the
			// item is added through that group.
			foreach(Specialist specialist in this.specialists){
				newItem = Groups[specialist.CodeGroup.ToString()].Items.Add(specialist.CodeSpecialist.ToString(),specialist.LastName + ", "+specialist.FirstName);
				newItem.Tag = specialist;
                newItem.Settings.AppearancesSmall.Appearance = this.unCheckedAppearance;
			}
		}

		/// <summary>
		/// Same layout as InitializeAllSpecialists, but limited to the groups and specialists the
		/// security manager returns for the session's current user, plus that user's own specialist
		/// entry.
		/// </summary>
		private void InitializeSecuredSpecialists()
        {
            #region Se limpian las listas y los grupos.
            //Se limpian las listas y los grupos.
            this.Groups.Clear();
            #endregion

            #region Se obtiene la lista de especialistas y sus grupos.
            string codeUser = ((User)Session.getItem("User")).CodeUser;
            Hashtable groups = SecurityManager.GetSpecialistsGroups(codeUser);
			foreach (System.Collections.DictionaryEntry entry in groups){
				this.Groups.Add(entry.Key.ToString(), entry.Value.ToString());
			}
            this.specialists = SecurityManager.GetSpecialistsFromGroups(codeUser, groups);
            #endregion

            #region Se aaaden los especialistas segn el grupo correspondiente.
            UltraExplorerBarItem newItem;
            foreach (Specialist specialist in this.specialists)
            {
                newItem = Groups[specialist.CodeGroup.ToString()].Items.Add(specialist.CodeSpecialist.ToString(), specialist.LastName + ", " + specialist.FirstName);
				newItem.Tag = specialist;
                newItem.Settings.AppearancesSmall.Appearance = this.unCheckedAppearance;
            }
            #endregion

            #region Se obtiene el especialista del usuario (si l es un especialista)
            Specialist specialistUser = SecurityManager.GetUniqueSpecialist(codeUser);
            // BinarySearch only gives a meaningful answer when the specialists list is sorted in
            // the order Specialist's comparison uses. A negative result means not found, and only
            // then is the user's own entry added.
            if (specialistUser != null && this.specialists.BinarySearch(specialistUser) < 0)
            {
                SpecialistGroups specialistGroups = new SpecialistGroups();
                // The user's group is added along with the item and titled from SpecialistGroups,
                // so the item lookup by that group key on the next line finds it.
                this.Groups.Add(specialistUser.CodeGroup.ToString(), specialistGroups.GetGroupName(specialistUser.CodeGroup));
				newItem = Groups[specialistUser.CodeGroup.ToString()].Items.Add(specialistUser.CodeSpecialist.ToString(), specialistUser.LastName + ", " + specialistUser.FirstName);
				newItem.Tag = specialistUser;
                newItem.Settings.AppearancesSmall.Appearance = this.unCheckedAppearance;
                // Appending keeps Specialists in step with the items shown.
                this.specialists.Add(specialistUser);   
            }
            #endregion
        }

		#endregion

        /// <summary>
        /// Compares what the bar shows with a fresh full specialist list and rebuilds the bar when
        /// they differ. The checks run cheapest first: specialist count, group count, each group's
        /// key and title, then each specialist pairwise by position, stopping at the first
        /// difference. Returns the codes of selected specialists that no longer exist, or an empty
        /// list when nothing changed or nothing was lost.
        /// </summary>
        public ArrayList CheckConcurrency()
        {
            #region verifica si existen diferencias en los grupos, en la cantidad de especialistas, o en los datos de cada especialista
            ArrayList specialistsList = SpecialistManager.ListSpecialists();
            #region lista de Especialistas
            bool reInit = false;
            //verificacion de cantidad de especialistas
            if (this.specialists.Count != specialistsList.Count)
                reInit = true;
            else 
            {
                //verifica la cantidad de Grupos (los grupos pueden ser diferentes aunque la cantidad de especialistas sea la misma)
                SpecialistGroups groups = new SpecialistGroups();     
                if (groups.ListSpecialistGroups.Count != this.Groups.Count)
                    reInit = true;
                else
                {
                    System.Collections.IEnumerator it = groups.ListSpecialistGroups.Keys.GetEnumerator();
                    while (it.MoveNext())
                    {
                        // A group fails the check when its key is missing from the bar or its
                        // shown title differs from the current group name.
                        if (this.Groups.IndexOf(it.Current.ToString()) == -1 ||
                            ((UltraExplorerBarGroup)(this.Groups[it.Current.ToString()])).Text != groups.GetGroupName((int)it.Current))
                        {
                            reInit = true;
                            break;                        
                        }                        
                    }
                }

                // The pairwise comparison assumes both lists are in the same order, so a
                // reordering alone counts as a difference.
                if (!reInit)
                {
                    //verifica que todos los datos de cada especialista sean iguales
                    for (int i = 0; i < specialistsList.Count; i++)
                        if (!((Specialist)specialistsList[i]).IsEqualWith((Specialist)specialists[i]))
                        {
                            reInit = true;
                            break;
                        }
                }
            }
            #endregion
            #endregion

            if(reInit)
            {
                //se reinicializan los especialistas
                if(!((SystemParameters)Session.getItem("SystemParameters")).ApplySecurity)
                    this.InitializeAllSpecialists();
                else
                    this.InitializeSecuredSpecialists();
                
                ArrayList deletedSpecialists = new ArrayList();
                //se reprocesan los especialistas seleccionados para preservar que se
                //encuentren seleccionados, en caso de que no se puedan preservar se
                //eliminan de la lista y se devuelve un arraylist con los cdigos de los
                //especialistas eliminados
                ArrayList backUp_selectedSpecialists = (ArrayList)this.selectedSpecialists.Clone();
                this.selectedSpecialists.Clear();   //para que el checkItem los vuelva a agregar

                // Reselection matches by CodeSpecialist against the rebuilt list, so a specialist
                // whose other data changed stays selected and its new Tag object takes the old
                // one's place. Example: with codes 3 and 7 selected and 7 gone, 3 is checked again
                // and the result is [7].
                foreach(Specialist sbackup in backUp_selectedSpecialists)
                {
                    bool found = false;
                    foreach(Specialist s in this.specialists)
                    {
                        if(sbackup.CodeSpecialist == s.CodeSpecialist)
                        {
                            found = true;
                            break;
                        }
                    }
                    if(found)
                    {
                        this.CheckItem(this.GetItemByKey(sbackup.CodeSpecialist.ToString()));
                    }
                    else
                    {
                        deletedSpecialists.Add(sbackup.CodeSpecialist);    
                    }
                }

                // The event fires only when a selection was lost; a rebuild that keeps every
                // selection raises nothing.
                if(deletedSpecialists.Count > 0 && this.SelectedSpecialistsChanged!= null)
                {
                    this.SelectedSpecialistsChanged(this, new EventArgs());
                }

                return deletedSpecialists;
            }
            else
                return new ArrayList();
        }

        /// <summary>
        /// Unchecks every item in every group whose Tag is selected, and raises
        /// SelectedSpecialistsChanged once if any item was unchecked. When called from OnItemClick,
        /// the event is raised again at the end of the same click.
        /// </summary>
        private void deselectAllSpecialists()
        {
            bool changed = false;
            foreach (UltraExplorerBarGroup group in Groups)
            {
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (selectedSpecialists.Contains(item.Tag))
                    {
                        UnChekItem(item);
                        changed = true;
                    }
                }
            }
            if (changed && SelectedSpecialistsChanged != null)
            {
                SelectedSpecialistsChanged(this, new EventArgs());
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpecialistControl));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
              
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

		/// <summary>
		/// Applies the click rules. For an item already selected: in single-select mode, or with
		/// Ctrl held, it is unselected; otherwise the selection becomes just that item. For an
		/// unselected item: single-select drops the previous choice, multi-select without Ctrl
		/// clears everything, and with Ctrl the item is added; in each case the item is then
		/// checked.
		/// </summary>
		protected override void OnItemClick(ItemEventArgs e)
		{
            //Se dispara el evento para saber si queremos o no
            //que el item sea clickeado incondicionalmente, si
            //queremos pasar este tipo de un form para otro
            //lo van a querer hacer seguramente.
            if(this.BeforeItemClick!= null)
            {
                this.BeforeItemClick(this, new EventArgs());
            }

            // When a BeforeItemClick handler has set CancelItemClick, the selection change, the
            // change event and the base handling are all skipped.
            if (!this.cancelItemClick)
            {
                if (this.selectedSpecialists.Contains(e.Item.Tag))
                {
                    if (!this.allowMultiSelect)
                    {
                        this.UnChekItem(e.Item);
                    }
                    else if (this.allowMultiSelect && this.ctrlKeyPressed)
                    {
                        this.UnChekItem(e.Item);
                    }
                    else if (this.allowMultiSelect && !this.ctrlKeyPressed)
                    {
                        deselectAllSpecialists();
                        this.CheckItem(e.Item);
                    }
                }
                else
                {
                    if (!this.allowMultiSelect)
                    {
                        if (selectedSpecialists.Count > 0)
                        {
                            // Single-select expects the previous choice at index 0, which is
                            // unchecked before the new item is checked.
                            UnChekItem(Groups[((Specialist)selectedSpecialists[0]).CodeGroup.ToString()].Items[((Specialist)selectedSpecialists[0]).CodeSpecialist.ToString()]);
                        }
                    }
                    else if (this.allowMultiSelect && !this.ctrlKeyPressed)
                    {
                        if (selectedSpecialists.Count > 0)
                        {
                            deselectAllSpecialists();
                        }
                    }
                    this.CheckItem(e.Item);
                }

                //Si hay algun listener avisamos el evento, si no no.
                if (this.SelectedSpecialistsChanged != null)
                {
                    // Raised on every uncancelled click, even if the selection ended up unchanged.
                    this.SelectedSpecialistsChanged(this, new EventArgs());
                }
                base.OnItemClick(e);
            }
            // Reset on every path, so each click starts uncancelled unless a handler sets the flag
            // again.
            this.cancelItemClick = false;
		}

        /// <summary>
        /// Removes the first entry equal to the item's Tag and shows the item as unselected; the
        /// list is left as it is when the Tag is not present.
        /// </summary>
        private void UnChekItem(UltraExplorerBarItem item)
        {
            selectedSpecialists.Remove(item.Tag);
            item.Settings.AppearancesSmall.Appearance = this.unCheckedAppearance;
        }

        /// <summary>
        /// Appends the item's Tag without looking for an existing entry; callers such as
        /// OnItemClick and selectAll_Click test Contains first.
        /// </summary>
        private void CheckItem(UltraExplorerBarItem item)
        {
            selectedSpecialists.Add(item.Tag);
            item.Settings.AppearancesSmall.Appearance = this.checkedAppearance;
        }

		/// <summary>
		/// Makes the first group active when focus moves into the control, so the Apps-key menu in
		/// ProcessCmdKey has a group to act on.
		/// </summary>
		protected override void Select(bool directed, bool forward)
		{
			if (base.Groups.Count > 0)
			{
				base.ActiveGroup = base.Groups[0];
			}
			base.Select (directed, forward);
		}

		/// <summary>
		/// Checks every unselected item in the group the menu was opened on, whatever
		/// AllowMultiSelect is set to, and raises the change event only if at least one item was
		/// added.
		/// </summary>
		private void selectAll_Click(object sender, System.EventArgs e)
		{
            bool changed = false;
            for (int i=0; i<contextMenuGroup.Items.Count; i++)
            {
                UltraExplorerBarItem item = contextMenuGroup.Items[i];
                if(!selectedSpecialists.Contains(item.Tag))
                {
                    CheckItem(item);
                    changed = true;
                }
            }

            if (changed && this.SelectedSpecialistsChanged != null)
            {
                this.SelectedSpecialistsChanged(this, new EventArgs());
            }
		}

        private void SpecialistControl_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.ControlKey)
            {
                this.ctrlKeyPressed = true;
            }
        }
        
        private void SpecialistControl_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.ControlKey)
            {
                this.ctrlKeyPressed = false;
            }
        }

        /// <summary>
        /// Counterpart of selectAll_Click: unchecks the selected items of the menu's group only,
        /// leaving selections in other groups in place.
        /// </summary>
        private void deselectAll_Click(object sender, EventArgs e)
        {
            bool changed = false;
            for(int i=0; i<contextMenuGroup.Items.Count; i++)
            {
                UltraExplorerBarItem item = contextMenuGroup.Items[i];
                if(selectedSpecialists.Contains(item.Tag))
                {
                    UnChekItem(item);
                    changed = true;
                }
            }

            if (changed && this.SelectedSpecialistsChanged != null)
            {
                this.SelectedSpecialistsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// A right-button click opens the menu at the cursor, but only over a group.
        /// contextMenuGroup is stored first so the menu handlers know which group to act on.
        /// </summary>
        private void SpecialistControl_Click(object sender, EventArgs e)
        {
            if (this.buttons == MouseButtons.Right)
            {
			    Point point = this.PointToClient(Control.MousePosition);
                this.contextMenuGroup = this.GroupFromPoint(point);

                if (this.contextMenuGroup != null)
                {
                    this.contextMenu.Show(this, point);
                }
            }
        }

		protected override void OnMouseDown(MouseEventArgs e)
		{
            // Recorded before the base call so the button is known when the following Click event
            // arrives.
            this.buttons = e.Button;
			base.OnMouseDown(e);
		}

		/// <summary>
		/// The Apps (menu) key opens the same menu for the active group, or else for the active
		/// item's group. The menu is placed at the mouse cursor rather than at the item, and
		/// returning true marks the key as handled.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Apps && this.ActiveGroup != null)
            {
                this.contextMenuGroup = this.ActiveGroup;
                this.contextMenu.Show(this, this.PointToClient(Control.MousePosition));
                return true;
            }
            else if (keyData == Keys.Apps && this.ActiveItem != null)
            {
                this.contextMenuGroup = this.ActiveItem.Group;
                this.contextMenu.Show(this, this.PointToClient(Control.MousePosition));
                return true;
            }

			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
