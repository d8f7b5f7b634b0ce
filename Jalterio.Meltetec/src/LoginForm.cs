/*
 * A modal login dialog checks a user code and password against UserManager and exposes the matched
 * user through User. The constructor builds the designer controls, then adds the OK and Cancel
 * buttons, then loads localized texts from a TextDictionary keyed by the form's full type name. On
 * load the user code box is prefilled from the first line of Config.txt. OK runs verifyUser, which
 * also checks the licence count, saves the code back to the file and closes with DialogResult.OK;
 * Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;


namespace Jalterio.Meltetec
{
	public class LoginForm : System.Windows.Forms.Form
	{


		/// <summary>
		/// This is a relative path, so it resolves against the process's current directory; it is
		/// read in LoginForm_Load and rewritten after each successful login.
		/// </summary>
		private const string PathFile = "Config.txt";//fichier où est enregistré le dernier code d'utilisateur


		#region déclaration

		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelErrorMessage;
		private System.Windows.Forms.TextBox textBoxCodeUser;
		private System.Windows.Forms.Label labelCodeUser;
		private System.Windows.Forms.Label labelPassword;
		private Jalterio.Meltetec.Win.Utils.Header header;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonOK;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonCancel;

		private Jalterio.Meltetec.BusinessRules.User user;
		private System.ComponentModel.Container components = null;

		private TextDictionary dic;

		#endregion 

		#region constructeurs
		public LoginForm()
		{
			//
			// Requis pour la gestion de Windows Form
			//
			InitializeComponent();
			// Buttons must exist before setLanguage runs, because setLanguage assigns
			// buttonOK.Text and buttonCancel.Text.
			createButtons();
			setLanguage();
			labelErrorMessage.Visible=false;
		}

		#endregion 
		/// <summary>
		/// Méthode requise pour la gestion du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.

		/// </summary>
		#region InitializeComponent

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginForm));

			this.labelErrorMessage = new System.Windows.Forms.Label();
			this.labelCodeUser = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxCodeUser = new System.Windows.Forms.TextBox();

			this.header = new Jalterio.Meltetec.Win.Utils.Header();

			this.SuspendLayout();

			this.labelErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
			this.labelErrorMessage.ForeColor = System.Drawing.Color.Red;
			this.labelErrorMessage.Location = new System.Drawing.Point(28, 172);
			this.labelErrorMessage.Name = "labelErrorMessage";
			this.labelErrorMessage.Size = new System.Drawing.Size(312, 24);
			this.labelErrorMessage.TabIndex = 12;
			this.labelErrorMessage.Text = "*** Le code d\'utilisateur ou le mot de passe sont incorrects, veuillez recommence" +
				"r.";
			// 
			// labelCodeUser
			// 
			this.labelCodeUser.Location = new System.Drawing.Point(28, 124);
			this.labelCodeUser.Name = "labelCodeUser";
			this.labelCodeUser.Size = new System.Drawing.Size(120, 16);
			this.labelCodeUser.TabIndex = 11;
			this.labelCodeUser.Text = "Code d\'utilisateur :";
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(28, 152);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(120, 16);
			this.labelPassword.TabIndex = 10;
			this.labelPassword.Text = "Mot de passe :";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(152, 148);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
			this.textBoxPassword.TabIndex = 2;
			this.textBoxPassword.Text = "";
			// 
			// textBoxCodeUser
			// 
			this.textBoxCodeUser.Location = new System.Drawing.Point(152, 120);
			this.textBoxCodeUser.Name = "textBoxCodeUser";
			this.textBoxCodeUser.Size = new System.Drawing.Size(200, 20);
			this.textBoxCodeUser.TabIndex = 1;
			this.textBoxCodeUser.Text = "";
			// 
			// header
			// 
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(951, 109);
			this.header.TabIndex = 0;
			this.header.TitleWindows = "Authentification";
			
			
			// 
			// LoginForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(390, 232);
			this.ControlBox = false;
			this.Controls.Add(this.header);
			this.Controls.Add(this.labelErrorMessage);
			this.Controls.Add(this.labelCodeUser);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxCodeUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Authentification";
			this.Load += new System.EventHandler(this.LoginForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region dispose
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

		#endregion 


		#region méthodes
		/// <summary>
		/// Crée les boutons de la fenêtre de Login
		/// </summary>
		private  void createButtons()
		{
			this.buttonOK = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Location = new System.Drawing.Point(160, 200);
			this.buttonOK.Width = 90;
			this.buttonOK.Height = 24;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			

			this.buttonCancel = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Location = new System.Drawing.Point(264, 200);
			this.buttonCancel.Width = 90;
			this.buttonCancel.Height = 24;
			this.buttonCancel.Text = "&Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			
			
			this.Controls.AddRange(new System.Windows.Forms.Control[]{this.buttonOK,this.buttonCancel});
			
			// Enter fires buttonOK's click and Escape fires buttonCancel's click.
			this.AcceptButton=this.buttonOK;
			this.CancelButton=this.buttonCancel;
		}




		/// <summary>
		/// Mets a jour les textes de la fenêtre
		/// </summary>
		private  void setLanguage()
		{

			dic=new TextDictionary(this.GetType().FullName);	
			dic.LoadFromFile();

			this.Text = (string)dic.Definitions["LoginForm"];
			header.TitleWindows = (string)dic.Definitions["LoginForm"];
			labelCodeUser.Text = (string)dic.Definitions["labelCodeUser"];	
			labelPassword.Text = (string)dic.Definitions["labelPassword"];
			labelErrorMessage.Text = (string)dic.Definitions["labelErrorMessage"];
			// An underscore in the stored label becomes "&", so "_OK" shows OK with the O as the
			// keyboard mnemonic.
			buttonOK.Text = ((string)dic.Definitions["buttonOK"]).Replace("_","&");
			buttonCancel.Text = ((string)dic.Definitions["buttonCancel"]).Replace("_","&");
		}
		
		

		
		/// <summary>
		/// Contrôle la validité de l'utilisateur courant
		/// </summary>
		private  void verifyUser()
		{

			try
			{
				this.Cursor = Cursors.WaitCursor;
				bool userExist=UserManager.IsExistingUser(textBoxCodeUser.Text,textBoxPassword.Text);
				this.Cursor = Cursor.Current;
				
				// Login needs valid credentials and a licence count at least equal to the user
				// count: with 5 licences and 6 users, a correct password still gets the licence
				// message.
				if(userExist && (int)Session.getItem("UserCountLicence")>=UserManager.GetAllUsers(true).Count)
				{
					//On enregistre le nom de l'utilisateur courant dans un fichier txt
					StreamWriter streamWriter = new StreamWriter(PathFile,false,Encoding.Default);
					// The file is overwritten rather than appended, and it uses the same
					// Encoding.Default as the reader in LoginForm_Load.
					streamWriter.WriteLine(textBoxCodeUser.Text);
					streamWriter.Close();

					user = UserManager.GetUser(textBoxCodeUser.Text);
					// Setting DialogResult to OK before Close lets the caller of ShowDialog tell a
					// successful login from a cancel.
					this.DialogResult=DialogResult.OK;
					this.Close();
				}

				else if(!userExist)
				{

					this.Cursor = Cursors.Default;
					labelErrorMessage.Visible=true;
					// Only the password is cleared; the code stays selected so it can be retyped
					// directly.
					textBoxPassword.Text="";
					textBoxCodeUser.Focus();
					textBoxCodeUser.SelectAll();
				}
				// pas assez de licence
				else
				{
					this.Cursor = Cursors.Default;
					labelErrorMessage.Visible=false;
					MessageBox.Show((string)dic.Definitions["mauvaiseLicenceMessage"],(string)dic.Definitions["echec"],MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
			catch(Exception)
			{
				this.Cursor = Cursors.Default;
				// Any exception from the lookups, the licence cast or the file write lands here; a
				// literal "/n" in the stored text becomes a real line break.
				MessageBox.Show(((string)dic.Definitions["erreurConnexionMessage"]).Replace("/n","\n"),(string)dic.Definitions["echecConnexion"],MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}
		

		#endregion

		#region Acesseurs

		public Jalterio.Meltetec.BusinessRules.User User
		{
			// This stays null unless verifyUser reached the success branch.
			get { return user;}
		}
		#endregion

		#region gestion des evenements

		private void LoginForm_Load(object sender, System.EventArgs e)
		{
			if (File.Exists(PathFile))
			{
				StreamReader reader = new StreamReader(PathFile,Encoding.Default);
				string s;
				// Only the first line is used; an empty file leaves the box unchanged.
				if((s=reader.ReadLine())!=null)
				{
					textBoxCodeUser.Text =s;
				}
				reader.Close();
			}
			textBoxCodeUser.Focus();
			
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			verifyUser();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// No user is set on this path, so User stays null.
			this.Close();
		}

		#endregion 

	}
}
