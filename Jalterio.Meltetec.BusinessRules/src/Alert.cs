using System;
using Jalterio.Meltetec.DataAccess;
using System.Collections;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	/// <summary>
	/// Summary description for Alert.
	/// </summary>
	public class Alert
	{
		private int codeAlerte;
		private Appointment appointment;
		private DateTime dateAlerte;
		private string user;
		bool isToMove;

		#region CONSTRUCTORS
		public Alert(Appointment appointment, DateTime dateAlerte, string user)
		{
			this.appointment = appointment;
			this.dateAlerte = dateAlerte;
			this.user = user;
            this.isToMove = false;
		}

		public Alert(int identifiant)
		{
			InitializeWithBD(identifiant);
		}
		#endregion

		#region PROPERTIES

		/// <summary>Code de l'alerte</summary>
		public int CodeAlert
		{
			get{return codeAlerte;}
			set{codeAlerte = value;}
		}
        
		/// <summary>Code du rendez-vous</summary>
		public Appointment Appointment
		{
			get{return appointment;}
			set{appointment = value;}
		}

		/// <summary>Date et heure de l'alerte</summary>
		public DateTime DateAlert
		{
			get{return dateAlerte;}
			set{dateAlerte = value;}
		}

		/// <summary>Utilisateur pour lequel est créé l'alerte</summary>
		public string User
		{
			get{return user;}
			set{user = value;}
		}

        /// <summary>Valeur indiquant s'il s'agit d'un RDV à déplacer ou pas</summary>
		public bool IsToMove
		{
			get{return isToMove;}
			set{isToMove = value;}
		}

		#endregion
		#region PUBLIC METHODS

		/// <summary>Initialisation de l'alerte à partir de la base de données</summary>
		/// <param name="codeAlerte">Code de l'alerte</param>
		public void InitializeWithBD(int codeAlerte)
		{
			AlertData dao = new AlertData();
			DataSet ds = dao.SelectAlert(codeAlerte);
			// Only the first row is used; an unknown code gives an empty table and Rows[0] throws.
			Alert newAlert = GetAlertByDataRow(ds.Tables[0].Rows[0]);
			// Passing true copies the key too, so this instance takes the stored code.
			initialize(newAlert, true);
		}

		/// <summary>Suppression de l'alerte</summary>
		public void Delete()
		{
			AlertData dao = new AlertData();
			dao.Delete(codeAlerte);
		}

		/// <summary>Mise à jour de l'alerte</summary>
		public void Update()
		{
			AlertData dao = new AlertData();
			// The to-move value written comes from the appointment, not from this alert's isToMove
			// field.
			dao.Update(this.appointment.CodeSpecialist, this.appointment.DateTimeAppointment, this.dateAlerte, this.codeAlerte, this.user, appointment.IsToMove);
		}

		private void initialize(Alert objetAJour, bool initializeKey)
		{
			if (initializeKey)
				this.codeAlerte = objetAJour.codeAlerte;
			this.appointment = objetAJour.Appointment;
			this.dateAlerte = objetAJour.DateAlert;
			this.user = objetAJour.user;
			this.isToMove = objetAJour.isToMove;
		}

		/// <summary>Mise à jour de l'alerte</summary>
		public void Update(Alert objetAJour)
		{
			// Passing false keeps this instance's codeAlerte, so the stored alert being updated is
			// always this one, whatever code objetAJour holds.
			initialize(objetAJour, false);
			Update();
		}

		/// <summary>Ajout d'une alerte</summary>
		public void Add()
		{
			AlertData dao = new AlertData();
			// Insert returns the new key, and Delete and Update depend on it being stored here.
			codeAlerte = dao.Insert(appointment.CodeSpecialist, appointment.DateTimeAppointment, dateAlerte, user, appointment.IsToMove);
		}

		#endregion
		#region PUBLIC STATIC METHODS

		/// <summary>Retourne toutes les alertes à partir d'une date donnée</summary>
		/// <param name="maxDateTime">La date-heure à partir de laquelle les alertes sont retournées</param>
		/// <returns>Une liste d'alertes détaillées</returns>
		public static ArrayList GetAlerts(DateTime maxDateTime, string user)
		{
			AlertData dao = new AlertData();
			DataSet ds = dao.SelectAlerts(maxDateTime, user);
			ArrayList alerts = new ArrayList();
			foreach(DataRow rw in ds.Tables[0].Rows)
			{
                alerts.Add(GetAlertByDataRow(rw));
			}
			return alerts;
		}

		/// <summary>Retourne toutes les alertes n'ayant pas encore été traitées (futures alertes) à partir d'une date donnée</summary>
		/// <param name="maxDateTime">La date-heure à partir de laquelle les futures alertes sont retournées</param>
		/// <returns>Une liste d'alertes détaillées</returns>
		public static ArrayList GetFuturAlerts(DateTime maxDateTime, string user)
		{
			AlertData dao = new AlertData();
			DataSet ds = dao.SelectFuturAlerts(maxDateTime, user);
			ArrayList alerts = new ArrayList();
			foreach(DataRow rw in ds.Tables[0].Rows)
			{
				alerts.Add(GetAlertByDataRow(rw));
			}
			return alerts;
		}

		/// <summary>Retourne toutes les alertes d'un rendez-vous.</summary>
		/// <param name="appointment">Le rendez-vous</param>
		/// <returns>Une liste d'alertes</returns>
		public static ArrayList GetAllAlertsByAppointment(Appointment appointment)
		{
			ArrayList alerts = new ArrayList();
			AlertData dao = new AlertData();
			// Alerts are found by appointment date, specialist and to-move flag, the same fields
			// as Appointment.HasSameKey.
			DataSet ds = dao.SelectAllAlerts(appointment.DateTimeAppointment,
				appointment.CodeSpecialist, appointment.IsToMove);
			foreach(DataRow rw in ds.Tables[0].Rows)
			{
				alerts.Add(GetAlertByDataRow(rw));
			}
            return alerts;
		}

		/// <summary>Retourne tous les utilisateurs n'ayant pas d'alerte pour un rendez-vous</summary>
		/// <param name="appointment">Le rendez-vous</param>
		public static ArrayList GetUsersWithoutAlert(Appointment appointment)
		{
			ArrayList users = new ArrayList();
			AlertData dao = new AlertData();
			User user;
			DataSet ds = dao.SelectUsersWithoutAlert(appointment.CodeSpecialist,
				appointment.DateTimeAppointment);
			foreach(DataRow rw in ds.Tables[0].Rows)
			{
				string codeUser = rw["CodeUsager"].ToString();
				// Convert.ToInt32 throws on DBNull, so each user row needs group and specialist
				// codes.
				int codeGroupeUsager = Convert.ToInt32(rw["CodeGroupeUsager"]);
				int codeSpecialist = Convert.ToInt32(rw["CodeSpecialiste"]);
				string prenom = rw["Prenom"].ToString();
				string nom = rw["Nom"].ToString();
				string motPasse = rw["MotPasse"].ToString();
				user = new User(codeUser, codeGroupeUsager, codeSpecialist, prenom, nom, motPasse);
				users.Add(user);
			}
			return users;
		}

		/// <summary>Crée une alerte à partir d'une DataRow</summary>
		public static Alert GetAlertByDataRow(DataRow row)
		{
			int codeSpecialist;
            // A null specialist code becomes 0 and a null date becomes the DateTime default, so
            // the appointment lookup still runs with those values.
            if (row.IsNull("codeSpecialiste"))
                codeSpecialist = 0;
            else
                codeSpecialist = (int)row["codeSpecialiste"];
            DateTime dateTimeAppointment = row.IsNull("dateHeure") ? new DateTime() : (DateTime)row["dateHeure"];
            // Convert.ToBoolean throws on DBNull, so this column must always have a value.
            bool estADeplacer = Convert.ToBoolean(row["estADeplacer"]);

			// The appointment lookup takes the flag as an int, so true becomes 1 and false becomes
			// 0, matching Appointment.IsToMove.
			int isToMove = estADeplacer ? 1 : 0;
			Appointment appointment = AppointmentManager.GetFullAppointment(codeSpecialist, dateTimeAppointment, isToMove);
            // A null dateAlerte becomes DateTime default (0001-01-01 00:00) and a null codeUsager
            // becomes an empty string. The constructor sets isToMove to false, so the row's flag
            // reaches only the appointment lookup.
            Alert alert = new Alert(appointment, row.IsNull("dateAlerte") ? new DateTime() : (DateTime)row["dateAlerte"], row.IsNull("codeUsager") ? "" : (string)row["codeUsager"]);
			// The cast requires a non-null int column. The key is set after construction because
			// no constructor takes it.
			alert.codeAlerte = (int)row["codeAlerte"];

			return alert;
		}

        /// <summary>Vérifie s'il y a eu changement d'alertes chez les utilisateurs pour un 
        /// rendez-vous à l'ouverture de la fenêtre de d'alerte</summary>
        public static bool CheckAlertConcurrency(Appointment appointment, ArrayList appAlerts)
        {
            // This reads the current database state, to compare with the list taken when the alert
            // window opened.
            ArrayList liveAppAlerts = GetAllAlertsByAppointment(appointment);
            // Unequal counts mean another user added or removed an alert since the list was
            // loaded.
            if (liveAppAlerts.Count != appAlerts.Count)
                return false;

            // Both directions are checked because equal counts with duplicates could still hide a
            // difference when checking one way only.
            foreach(Alert a in liveAppAlerts)
                if(!appAlerts.Contains(a))
                    return false;

            foreach(Alert a in appAlerts)
                if(!liveAppAlerts.Contains(a))
                    return false;
            return true;
        }

		#endregion
	}
}
