/*
 * Carries one user's login code, user group, linked specialist code, names and password as plain
 * settable fields, filled by UserManager from database rows and sent back unchanged on insert or
 * update.
 */
namespace Jalterio.Meltetec.BusinessRules
{
	public class User
	{
		private string codeUser;
		private int codeUserGroup;
		/// <summary>
		/// 0 means no specialist is linked; UserManager maps a database null to 0.
		/// </summary>
		private int codeSpecialist;
		private string firstName;
		private string lastName;
		private string password;

		public User(string codeUser, int codeUserGroup, int codeSpecialist, 
			string firstName, string lastName, string password)
		{
			this.codeUser = codeUser;
			this.codeUserGroup = codeUserGroup;
			this.codeSpecialist = codeSpecialist;
			this.firstName = firstName;
			this.lastName = lastName;
			this.password = password;
		}

		public string CodeUser
		{
			get{return codeUser;}
			set{codeUser = value;}
		}

		public int CodeUserGroup
		{
			get{return codeUserGroup;}
			set{codeUserGroup = value;}
		}

		public int CodeSpecialist
		{
			get{return codeSpecialist;}
			set{codeSpecialist = value;}
		}

		public string FirstName
		{
			get{return firstName;}
			set{firstName = value;}
		}

		public string LastName
		{
			get{return lastName;}
			set{lastName = value;}
		}

		public string Password
		{
			get{return password;}
			set{password = value;}
		}

		public string FullName
		{
			// Built as last name, a comma and a space, then the first name; a null part
			// concatenates as empty, so a missing first name leaves a trailing ", ".
			get{return LastName + ", " + FirstName;}
		}
	}
}
