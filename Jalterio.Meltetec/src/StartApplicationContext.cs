/*
 * Drives application startup. It stores the language and licence in Session and runs an
 * initialization dialog if the application cannot run yet. It then either skips login for a
 * single-user licence or shows LoginForm. Next it loads system and user parameters into Session
 * and shows the splash screen modally. The splash screen's Load creates and shows IndexForm, whose
 * Load starts a 2.5 second timer that closes the splash. formCount tracks the forms whose Closed
 * event is hooked, and ExitThread runs when the count reaches zero.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Jalterio.Meltetec.Win.Utils;
using Infragistics.Win.UltraWinDock;
using Jalterio.Meltetec.BusinessRules;
using Infragistics.Win;
using Jalterio.Meltetec.Initialization;

namespace Jalterio.Meltetec
{
	public class StartApplicationContext : ApplicationContext 
	{
		private System.Windows.Forms.Form login;
		private SplashScreenForm splashScreen;
		private IndexForm mainForm;
		private int formCount;
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		TextDictionary dic;

		public StartApplicationContext() 
		{
			// Count trace for the login path: login +1 and splash +1 give 2. The login closing
			// brings it to 1, the main form adds 1 for 2, and the splash closing leaves 1. The
			// main form closing reaches 0 and ends the message loop.
			formCount = 0;
			

			Session.setItem("CodeLangue", InitConstants.Language);
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();

			setLicenceSession();
			
			if(!StepState.ApplicationCanRun())
			{
				InitApplicationForm initForm = new InitApplicationForm();
				// Cancelling initialization ends the process at once.
				if(initForm.ShowDialog() == DialogResult.Cancel) Process.GetCurrentProcess().Kill();
			}

            //Show the login Form
            login = new LoginForm();
            login.Closed += new System.EventHandler(OnFormClosed);

			formCount ++;
			splashScreen = new SplashScreenForm();
			splashScreen.Load += new EventHandler(splashScreen_Load);
			splashScreen.Closed += new System.EventHandler(OnFormClosed);

			splashScreen.Cursor = Cursors.AppStarting;
			formCount ++;
			
			// A single-user licence skips the login form entirely.
			if((int)Session.getItem("UserCountLicence") == 1)
			{
				try
				{
					// The licence must cover every user returned by GetAllUsers(true). A licence
					// of 1 with 2 users shows the error and kills the process. Any exception here,
					// including a failed connection, goes to the catch block.
					if ((int)Session.getItem("UserCountLicence") >= UserManager.GetAllUsers(true).Count)
					{
						setSystemSession();
						setUserSession();
						// The login form is never shown on this path, so its count is released by
						// hand to keep the later tally reaching zero.
						this.OnFormClosed(null, null);
						splashScreen.ShowDialog();
					}
					else
					{
						MessageBox.Show((string) dic.Definitions["mauvaiseLicenceMessage"] , (string) dic.Definitions["echec"] , MessageBoxButtons.OK , MessageBoxIcon.Error);
						Process.GetCurrentProcess().Kill();
					}
				}
				catch
				{
					// The dictionary text writes line breaks as "/n", and they are turned into
					// real newlines here.
					MessageBox.Show(((string)dic.Definitions["erreurConnexionMessage"]).Replace("/n","\n") , (string) dic.Definitions["echecConnexion"] , MessageBoxButtons.OK , MessageBoxIcon.Error);
					Process.GetCurrentProcess().Kill();
				}

			}
			else
			{
				login.ShowDialog();
				if(login.DialogResult == DialogResult.OK)
				{
					//Initialize the variables available in the session
					setSystemSession();
					setUserSession();
					Cursor.Current = Cursors.AppStarting;
					splashScreen.ShowDialog();
				}
				else
				{
					//si il a clique sur annuler on ferme l'application
					Process.GetCurrentProcess().Kill();
				}
			}
		}

		private void OnFormClosed(object sender, EventArgs e)
		{
		
			formCount --;

			if (formCount == 0)
			{
				ExitThread();
			}
		}

        private void setUserSession()
        {
            UserParameters up;
            // Si c'est une licence demo, on pointe sur l'utilisateur unique Demo.
            if ( Convert.ToBoolean( Session.getItem( "Demo" ) ) || ( int ) Session.getItem( "UserCountLicence" ) == 1 )
            {
                User oUser = UserManager.GetUniqueUser();
                up = UserParametersManager.GetUserParameters( oUser.CodeUser );
                Session.setItem( "User", oUser );
            }
            else
            {
                up = UserParametersManager.GetUserParameters( ( ( LoginForm ) login ).User.CodeUser );
                Session.setItem( "User", ( ( LoginForm ) login ).User );
            }

            // An empty UserParameters is stored when none exist, so the session always holds an
            // entry.
            if ( up == null )
                Session.setItem( "UserParameters", new UserParameters() );
            else
                Session.setItem( "UserParameters", up );
        }

		private void setSystemSession() 
		{
			SystemParameters sp = SystemParametersManager.GetSystemParameters();
			
			if (sp == null)
				Session.setItem("SystemParameters", new SystemParameters());
			else
				Session.setItem("SystemParameters", sp);

		}

		//Gestion licence
		private void setLicenceSession() 
		{
			Session.setItem("Demo", InitConstants.Demo);
			Session.setItem("UserCountLicence", InitConstants.UserLicence);
		}

		private void mainForm_Load(object sender, EventArgs e)
		{
			timer.Interval = 2500;
			timer.Start();
			timer.Tick +=new EventHandler(timer_Tick);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Closing the splash decrements formCount. The main form, already counted, keeps the
			// total above zero.
			splashScreen.Close();
			mainForm.Cursor = Cursors.Default;
			mainForm.Focus();
			mainForm.ShowQuickStartForm();
			// Stopping after the first tick makes this sequence run only once.
			timer.Stop();
		}

		private void splashScreen_Load(object sender, EventArgs e)
		{
			mainForm = new IndexForm();

			mainForm.Cursor = Cursors.AppStarting;
			mainForm.Load += new EventHandler(mainForm_Load);
			mainForm.Closed += new System.EventHandler(OnFormClosed);
			// Counting the main form before the splash closes keeps formCount from reaching zero
			// early.
			formCount ++;
			mainForm.Show();
		}
		
	}
}
