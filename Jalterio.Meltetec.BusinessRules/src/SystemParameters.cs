/*
 * Holds the three system-wide settings, the enterprise name, whether client codes are assigned
 * automatically and whether security applies, as a plain mutable object filled by
 * SystemParametersManager or by the default constructor.
 */
namespace Jalterio.Meltetec.BusinessRules
{
	public class SystemParameters
	{
		private string enterpriseName;
		private bool autoGetClientCode;
		private bool applySecurity;

		public SystemParameters(string enterpriseName, bool autoGetClientCode, bool applySecurity)
		{
			this.enterpriseName = enterpriseName;
			this.autoGetClientCode = autoGetClientCode;
			this.applySecurity = applySecurity;
		}


        public SystemParameters()
		{
			// Defaults when nothing is stored: an empty name, automatic client codes on, security
			// off.
			this.enterpriseName = "";
			this.autoGetClientCode = true;
			this.applySecurity = false;
		}

		public string EnterpriseName
		{
			get{ return enterpriseName; }
			set{ enterpriseName = value; }
		}

		public bool AutoGetClientCode
		{
			get{ return autoGetClientCode; }
			set{ autoGetClientCode = value; }
		}

		public bool ApplySecurity
		{
			get{ return applySecurity; }
			set{ applySecurity = value; }
		}
	}
}
