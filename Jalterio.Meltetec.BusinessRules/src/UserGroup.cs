/*
 * Holds one user group's numeric code, name and description as plain settable fields, built by
 * UserGroupManager from group rows.
 */
namespace Jalterio.Meltetec.BusinessRules
{
	public class UserGroup
	{
		private int codeUserGroup;
		private string name;
		private string description;

		public UserGroup(int codeUserGroup, string name, string description)
		{
			this.codeUserGroup = codeUserGroup;
			this.name = name;
			this.description = description;
		}

		public int CodeUserGroup
		{
			get{ return codeUserGroup;}
			set{ codeUserGroup = value;}
		}

		public string Name
		{
			get{ return name;}
			set{ name = value; }
		}

		public string Description
		{
			get{ return description;}
			set{ description = value;}
		}
	}
}
