using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Base des tests qui passent par les écrans : une base neuve, le dossier du programme comme
	/// dossier de travail (dictionnaires), la session remplie comme StartApplicationContext la
	/// remplit pour l'édition démo, et les boîtes de message fermées au vol et retenues.
	/// </summary>
	public abstract class ProgramTest : TestDatabase, IDisposable
	{
		/// <summary>
		/// Textes des boîtes de message fermées pendant le test, dans l'ordre.
		/// </summary>
		protected readonly List<string> Messages = new List<string>();

		/// <summary>
		/// Réponse donnée aux boîtes de message qui posent une question (Oui par défaut).
		/// </summary>
		protected DialogResult Answer = DialogResult.Yes;

		/// <summary>
		/// Reçoit une fois chaque dialogue modal que le programme ouvre (autre qu'une boîte de
		/// message) : le test y agit comme l'usager, puis le ferme.
		/// </summary>
		protected Action<Form> OnDialog;

		private readonly List<Form> seenDialogs = new List<Form>();

		private readonly Timer closer = new Timer();

		private System.Runtime.ExceptionServices.ExceptionDispatchInfo failure;

		protected ProgramTest()
		{
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			Session.removeAll();
			Session.setItem("CodeLangue", InitConstants.Language);
			Session.setItem("Demo", InitConstants.Demo);
			Session.setItem("UserCountLicence", InitConstants.UserLicence);
			Session.setItem("SystemParameters", SystemParametersManager.GetSystemParameters());
			User user = UserManager.GetUniqueUser();
			Session.setItem("User", user);
			Session.setItem("UserParameters", UserParametersManager.GetUserParameters(user.CodeUser));
			closer.Interval = 50;
			closer.Tick += delegate { CloseMessageBoxes(); };
			closer.Start();
		}

		/// <summary>
		/// Passe les dialogues à <see cref="OnDialog"/>, ferme les boîtes de message ouvertes (réponse <see cref="Answer"/>) et retient leur texte.
		/// </summary>
		private void CloseMessageBoxes()
		{
			foreach (Form form in new List<Form>(EnumerateForms()))
			{
				if (!form.Visible)
					continue;
				if (form.GetType().Name != "MessageBoxForm")
				{
					if (form.Modal && OnDialog != null && !seenDialogs.Contains(form))
					{
						seenDialogs.Add(form);
						Guard(delegate { OnDialog(form); });
					}
					continue;
				}
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
				Messages.Add((string)form.GetType().GetField("msgbox_text", flags).GetValue(form));
				string choices = form.GetType().GetField("msgbox_buttons", flags).GetValue(form).ToString();
				// Sinon le premier bouton de la boîte : OK, Abort, Yes ou Retry.
				form.DialogResult = choices.Contains(Answer.ToString()) ? Answer
					: (DialogResult)Enum.Parse(typeof(DialogResult), System.Text.RegularExpressions.Regex.Match(choices, "^(OK|[A-Z][a-z]+)").Value);
			}
		}

		private static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}

		/// <summary>
		/// Appelle une méthode (privée ou non) de l'objet, comme le fait l'événement qui la déclenche.
		/// </summary>
		protected static object Call(object target, string method, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo info in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (info.Name == method && info.GetParameters().Length == args.Length)
						try
						{
							return info.Invoke(target, args);
						}
						catch (TargetInvocationException e)
						{
							throw e.InnerException;
						}
			}
			throw new MissingMethodException(target.GetType().Name, method);
		}

		/// <summary>
		/// Lit un champ (privé ou non) de l'objet, un contrôle du concepteur par exemple.
		/// </summary>
		protected static T Field<T>(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo info = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (info != null)
					return (T)info.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		/// <summary>
		/// Agit sur un dialogue depuis sa propre boucle de messages, hors de la minuterie : les boîtes
		/// et les dialogues que l'action ouvre à son tour passent ainsi eux aussi par la minuterie.
		/// </summary>
		protected void Later(Form form, MethodInvoker action)
		{
			form.BeginInvoke((MethodInvoker)delegate { Guard(action); });
		}

		/// <summary>
		/// Fait l'action d'un dialogue ; son échec, que la boucle de messages perdrait, est rendu à la fin du test.
		/// </summary>
		private void Guard(MethodInvoker action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (failure == null)
					failure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e);
			}
		}

		/// <summary>
		/// Texte du dictionnaire d'un écran, ses "/n" changés en sauts de ligne comme à l'affichage.
		/// </summary>
		protected static string Text(object screen, string key)
		{
			return ((string)Field<TextDictionary>(screen, "dic").Definitions[key]).Replace("/n", "\n");
		}

		/// <summary>
		/// Rendez-vous de Julie Tremblay (spécialiste 1) à inscrire à cette heure, comme IndexForm.Edit
		/// le prépare pour une case libre.
		/// </summary>
		protected static Appointment NewAppointment(DateTime dateTime, int type)
		{
			Appointment appointment = new Appointment();
			appointment.DateTimeAppointment = dateTime;
			appointment.Specialist = SpecialistManager.GetSpecialist(1);
			appointment.CodeTypeAppointment = new AppointmentTypeManager().GetAppointmentType(type);
			appointment.Description = "";
			appointment.Etat = "";
			return appointment;
		}

		public new void Dispose()
		{
			closer.Stop();
			closer.Dispose();
			foreach (Form form in new List<Form>(EnumerateForms()))
				form.Dispose();
			base.Dispose();
			if (failure != null)
				failure.Throw();
		}
	}
}
