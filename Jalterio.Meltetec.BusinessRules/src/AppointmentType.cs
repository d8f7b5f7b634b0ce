/*
 * Holds one appointment type as plain fields exposed by get/set properties: code, description,
 * color, repetition step, comment, whether a client is needed, priority and active flag. ToString
 * returns the description, so the type displays as its text.
 */
using System.Drawing;

namespace Jalterio.Meltetec.BusinessRules
{
	public class AppointmentType
	{
		private int codeAppointmentType;
		private string description;
		private Color color;
		private int repetition;
		private Comment comment;
		private bool needClient;
		private int priority;
		private bool isActive;
		public AppointmentType(int codeAppointmentType, string description, Color color, int repetition, Comment comment, bool needClient, int priority, bool isActive)
		{
			this.codeAppointmentType = codeAppointmentType;
			this.description = description;
			this.color = color;
			this.repetition = repetition;
			this.comment = comment;
			this.needClient = needClient;
			this.priority = priority;
			this.isActive = isActive;
		}

		/// <summary>
		/// Leaves repetition and priority at 0, comment at null and isActive at false. A type built
		/// this way cannot serve slot searches that divide by Repetition.
		/// </summary>
		public AppointmentType(int codeAppointmentType, string description, Color color, bool needClient)
		{
			this.codeAppointmentType = codeAppointmentType;
			this.description = description;
			this.color = color;
			this.needClient = needClient;
		}


		public string Description{
			get{return description;}
			set{description = value;}
		}
		public int AppointmentTypeCode{
			get{return codeAppointmentType;}
			set{codeAppointmentType = value;}
		}
		public Color Color{
			get{return color;}
			set{color = value;}
		}
		/// <summary>
		/// The minute step, counted from a schedule block's start, on which slots of this type
		/// fall.
		/// </summary>
		public int Repetition{
			get{return repetition;}
			set{repetition = value;}
		}
		public Comment Comment{
			get{return comment;}
			set{comment = value;}
		}
		public bool NeedClient{
			get{return needClient;}
			set{needClient = value;}
		}
		/// <summary>
		/// When blocks overlap, a lower value takes precedence over a higher one in slot searches.
		/// </summary>
		public int Priority{
			get{return priority;}
			set{priority = value;}
		}
		public bool IsActive
		{
			get{return isActive;}
			set{isActive = value;}
		}
		#region public string ToString()
		///<summary>
		///<para>Retourne la description du type de rendez-vous.</para>
		///</summary>
		public override string ToString() 
		{
			return Description;
		}
		#endregion	
		
	}
}
