/*
 * Holds one appointment, identified by the specialist code, the start date-time and the to-move
 * flag, plus its type, client, comment, state and description. Each constructor fills a different
 * subset of the fields, and any field it does not set keeps its default value (null or 0). The
 * Client and Specialist setters keep the numeric codes in step with the objects they are given.
 * IsEqualWith compares the content, HasSameKey compares only the key, and ToString builds a
 * multi-line summary whose layout depends on the appointment type.
 */
using System;
using Jalterio.Meltetec.DataAccess;
using System.Configuration.Assemblies;


namespace Jalterio.Meltetec.BusinessRules
{
	/// <summary>
	/// Summary description for Appointment.
	/// </summary>
	public class Appointment
	{
		private int codeSpecialist;
		private DateTime dateTimeAppointment;
		private AppointmentType codeTypeAppointment;
		private int codeClient;
		private Comment comment;
		/// <summary>
		/// Kept as an int rather than a bool; Alert.GetAlertByDataRow turns its boolean column into
		/// 1 or 0 before looking an appointment up, and the value is part of the key checked by
		/// HasSameKey.
		/// </summary>
		private int isToMove;
        private string description;
        private string etat;
        private Client client;

        /// <summary>
        /// Only the last constructor and the Specialist setter assign this, yet ToString reads its
        /// FullName, so it must be set before ToString is called.
        /// </summary>
        private Specialist specialist;

		#region Constructors

		/// <summary>Constructor to get an appointment</summary>
		public Appointment(int codeSpecialist, DateTime dateTimeAppointment,
			AppointmentType codeTypeAppointment, int codeClient, 
			Comment comment, int isToMove)
		{
			this.codeSpecialist = codeSpecialist;
			this.dateTimeAppointment = dateTimeAppointment;
			this.codeTypeAppointment = codeTypeAppointment;
			this.codeClient = codeClient;
			this.comment = comment;
            this.isToMove = isToMove;
            // Etat is not assigned here and stays null, whereas the default constructor sets both
            // Etat and Description to empty strings.
            this.description = "";
		}

        /// <summary>Constructeur par défaut</summary>
        public Appointment()
        {
            etat = "";
            description = "";
        }

		/// <summary>Constructor pour l'enregistrement d'un rendez-vous</summary>
		public Appointment(int codeSpecialist, DateTime dateTimeAppointment,
                            AppointmentType codeTypeAppointment, Comment comment, 
                            int isToMove, string etat, string description)
		{
			this.codeSpecialist = codeSpecialist;
			this.dateTimeAppointment = dateTimeAppointment;
			this.codeTypeAppointment = codeTypeAppointment;
			// A codeClient of 0 means there is no client, which matches what the Client setter
			// stores when it is given null.
			this.codeClient = 0;
			this.comment = comment;
			this.isToMove = isToMove;
			this.etat = etat;
			this.description = description;
		}

		/// <summary>Constructor pour l'enregistrement d'un rendez-vous</summary>
		public Appointment(int codeSpecialist, DateTime dateTimeAppointment,
                            int codeDossier, AppointmentType codeTypeAppointment, 
                            Comment comment, int isToMove, string etat, string description)
		{
			this.codeSpecialist = codeSpecialist;
			this.dateTimeAppointment = dateTimeAppointment;
			this.codeTypeAppointment = codeTypeAppointment;
			this.codeClient = codeDossier;
			this.comment = comment;
            this.isToMove = isToMove;
            this.etat = etat;
            this.description = description;
		}

		/// <summary>Constructor pour l'enregistrement d'un rendez-vous</summary>
		public Appointment(int codeSpecialist, DateTime dateTimeAppointment,
            Client client, AppointmentType codeTypeAppointment, 
            Comment comment, int isToMove, string etat, string description)
		{
            // When client is null, codeClient keeps its default of 0, which agrees with the Client
            // setter.
            if (client != null)
                this.codeClient = client.CodeClient;
			this.codeSpecialist = codeSpecialist;
			this.dateTimeAppointment = dateTimeAppointment;
			this.codeTypeAppointment = codeTypeAppointment;
			this.comment = comment;
			this.isToMove = isToMove;	
			this.etat = etat;
            this.description = description;
            this.client = client;
		}
        /// <summary>Constructor pour l'enregistrement d'un rendez-vous</summary>
        public Appointment(int codeSpecialist, DateTime dateTimeAppointment,
            Client client, AppointmentType codeTypeAppointment,
            Comment comment, int isToMove, string etat, string description, Specialist specialist)
        {
            if (client != null)
            {
                this.codeClient = client.CodeClient;
            }
            this.codeSpecialist = codeSpecialist;
            this.dateTimeAppointment = dateTimeAppointment;
            this.codeTypeAppointment = codeTypeAppointment;
            this.comment = comment;
            this.isToMove = isToMove;
            this.description = description;
            this.client = client;
            this.etat = etat;
            this.specialist = specialist;
        }
		#endregion Constructors

		#region Properties

		/// <summary>Code du spécialiste assigné au rendez-vous</summary>
		public int CodeSpecialist
		{
			get{return codeSpecialist;}
			set{codeSpecialist = value;}
		}

		/// <summary>Date et heure du début du rendez-vous</summary>
		
		public DateTime DateTimeAppointment
		{
			get{return dateTimeAppointment;}
			set{dateTimeAppointment = value;}
		}

		/// <summary>Type du rendez-vous</summary>
		public AppointmentType CodeTypeAppointment
		{
			get{return codeTypeAppointment;}
			set{codeTypeAppointment = value;}
		}

		/// <summary>Code du client du rendez-vous</summary>
		public int CodeClient
		{
			get{return codeClient;}
			set{codeClient = value;}
		}

		/// <summary>Commentaire associé au rendez-vous</summary>
		public Comment Comment
		{
			get{return comment;}
			set{comment = value;}
		}

		/// <summary>Valeur indiquant si le rendez-vous est à déplacer (affecte les autres rendez-vous du même horaire)</summary>
		public int IsToMove
		{
			get{return isToMove;}
			set{isToMove = value;}
		}
        
        /// <summary>Etat du rendez-vous (Confirmé, Non confirmé, Annulè)</summary>
        public string Etat
        {
            get { return etat; }
            set { etat = value; }
        }

		/// <summary>Description du rendez-vous (si pas de client de spécifié)</summary>
		public string Description
		{
            get { return description; }
			set{description = value;}
		}


		public Client Client
		{
			get
			{
				return client;
			}
			set
			{
				client = value;
				// Resetting the code to 0 on null keeps CodeClient consistent with Client, and the
				// early return avoids reading CodeClient from a null object.
				if (client == null)
				{
					this.CodeClient = 0;
					return;
				}
				this.codeClient = client.CodeClient;
			}
		}
   
   
        public Specialist Specialist
        {
            get
            {
                return specialist;
            }
            set
            {
                specialist = value;
                // Unlike the Client setter, there is no null branch here: the code is read
                // straight from the new object, so the value assigned must not be null.
                this.codeSpecialist = specialist.CodeSpecialist;
            }
        }

		#endregion Properties

		#region public methods

		/// <summary>Compare si deux rendez-vous sont égaux</summary>
		public bool IsEqualWith(Appointment app)
		{
			// Each optional reference is compared in two steps: first both sides must be null or
			// both set, then the codes are compared only when the reference is set. For example,
			// two null comments pass, while one null and one set fail. Dates are compared by
			// Ticks, so they must match to the 100-nanosecond tick. Client, Etat and Specialist
			// are not compared.
			if (app == null)
				return false;
			else if (
				app.Description == this.Description &&
				app.IsToMove == this.IsToMove &&
				app.CodeClient == this.CodeClient &&
				app.CodeSpecialist == this.CodeSpecialist &&
				(app.CodeTypeAppointment == null) == (this.CodeTypeAppointment == null) && 
				(app.CodeTypeAppointment == null || 
				app.CodeTypeAppointment.AppointmentTypeCode == this.CodeTypeAppointment.AppointmentTypeCode) &&
				((app.Comment == null) == (this.Comment == null)) &&
				(app.Comment == null || 
				app.Comment.CommentString == this.Comment.CommentString) &&
				app.DateTimeAppointment.Ticks == this.DateTimeAppointment.Ticks)
					return true;
			else
				return false;
		}

		/// <summary>Compare si deux rendez-vous ont même clé</summary>
		public bool HasSameKey(Appointment app)
		{
			// This checks only the key triple (IsToMove, CodeSpecialist, exact Ticks), the same
			// values Alert passes to SelectAllAlerts to find an appointment's alerts, so two
			// appointments with different content can still share a key.
			if (app != null && app.IsToMove == this.IsToMove &&
				app.CodeSpecialist == this.CodeSpecialist &&
				app.DateTimeAppointment.Ticks == this.DateTimeAppointment.Ticks)
				return true;
			else
				return false;
		}

		#endregion public methods

        public override string ToString()
        {
            string appointmentToString = "";
            // Types that need a client show the client's name and formatted home phone, while the
            // others show the free-text Description instead. Both branches read
            // CodeTypeAppointment and specialist directly, and the Comment object is appended
            // through string concatenation, so a null comment adds nothing to the text.
            if (CodeTypeAppointment.NeedClient)
            {
                appointmentToString = CodeTypeAppointment.Description + "\n" +
                                        this.Client.FullName + "\n" +
                                        DataFormating.ReArrangeFirstPartPhone(this.Client.HomePhone, this.client.Country) + "\n" +
                                        this.DateTimeAppointment.ToString() + "\n" +
                                        this.specialist.FullName + "\n" +
                                        this.Comment;
            }
            else
            {
                appointmentToString = CodeTypeAppointment.Description + "\n" +
                                        this.Description + "\n" +
                                        this.DateTimeAppointment.ToString() + "\n" +
                                        this.specialist.FullName + "\n" +
                                        this.Comment;
            }
            return appointmentToString;
        }
	}
}
