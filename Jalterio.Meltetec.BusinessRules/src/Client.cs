/*
 * Holds one client record in memory: identity, contact details, account state, a comment and two
 * free-text codes. It does no validation or persistence; ClientManager fills it from database rows
 * and reads its properties back when writing. FullName and Age are computed on each read from the
 * stored fields.
 */
using System;

namespace Jalterio.Meltetec.BusinessRules
{
	#region Client class
	/// <summary>
	/// Client
	/// </summary>
	public class Client
	{
		/// <summary>
		/// Database key. ClientManager ignores it on insert, where it takes a fresh key, and uses
		/// it to pick the row on update.
		/// </summary>
		private int codeClient;
		private string lastName = null;
		private string firstName = null;
		private string gender = null;
		private DateTime birthDate;
		private string address = null;
		private string city = null;
		private string country = null;
		private string province = null;
		private string postalCode = null;
		private string homePhone = null;
		private string pagetPhone = null;
		private string cellPhone = null;
		private string officePhone = null;
		private string reference = null;
		private bool isPaid;
		private DateTime openingAccountDate;
		private DateTime lastVisitDate;
		private Comment comment;
		/// <summary>
		/// Display code kept separately from the numeric key; on insert an empty value is replaced
		/// by the key as text.
		/// </summary>
		private string codeClientAffiche=null;
		private string otherRegion=null;


		/// <summary>
		/// Client constructor
		/// </summary>
		public Client(int codeClient,
			string lastName,
			string firstName,
			string gender,
			DateTime birthDate,
			string address,
			string city,
			string country,
			string province,
			string postalCode,
			string homePhone,
			string pagetPhone,
			string cellPhone,
			string officePhone,
			string reference,
			bool isPaid,
			DateTime openingAccountDate,
			DateTime lastVisitDate,
			Comment comment,
			string codeClientAffiche,
			string otherRegion)
		{
			// Stores every argument as given, nulls included, with no checks.
			this.codeClient = codeClient;
			this.lastName = lastName;
			this.firstName = firstName;
			this.gender = gender;
			this.birthDate = birthDate;
			this.address = address;
			this.city = city;
			this.country = country;
			this.province = province;
			this.postalCode = postalCode;
			this.homePhone = homePhone;
			this.pagetPhone = pagetPhone;
			this.cellPhone = cellPhone;
			this.officePhone = officePhone;
			this.reference = reference;
			this.isPaid = isPaid;
			this.openingAccountDate = openingAccountDate;
			this.lastVisitDate = lastVisitDate;
			this.comment = comment;
			this.codeClientAffiche=codeClientAffiche;
			this.otherRegion=otherRegion;
		}

		/// <summary>
		/// Client constructor
		/// </summary>
		public Client(int codeClient,
			string lastName,
			string firstName,
			DateTime birthDate,
			string homePhone,
			string countryCode)
		{
			// Short form for summary rows. Fields not passed keep their defaults: strings null,
			// isPaid false, dates at DateTime's default value and comment null. The last argument
			// is stored as the country.
			this.codeClient = codeClient;
			this.lastName = lastName;
			this.firstName = firstName;
			this.birthDate = birthDate;
			this.homePhone = homePhone;
			this.country = countryCode;
		}


		/// <summary>
		/// Client code
		/// </summary> 
		public int CodeClient
		{
			get
			{
				return codeClient;
			}
			set
			{
				codeClient = value;
			}
		}

		/// <summary>
		/// Last name
		/// </summary>
		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				lastName = value;
			}
		}

		/// <summary>
		/// First name
		/// </summary> 
		public string FirstName
		{
			get
			{
				return firstName;
			}
			set
			{
				firstName = value;
			}
		}

		/// <summary>
		/// Gender
		/// </summary>
		public string Gender
		{
			get
			{
				return gender;
			}
			set
			{
				gender = value;
			}
		}

		/// <summary> 
		/// Birth date
		/// </summary> 
		public DateTime BirthDate
		{
			get
			{
				return birthDate;
			}
			set
			{
				birthDate = value;
			}
		}

		/// <summary> 
		/// Age
		/// </summary> 
		public int Age 
		{
			get
			{
				// Moves the birth date into the current year and takes one year off if that
				// anniversary has not arrived yet. Example: born on 15 June, today is 1 March, 24
				// calendar years later; the anniversary lies ahead, so the age is 24 - 1 = 23. A
				// 29 February birth maps to 28 February in common years through DateTime.AddYears.
				// A default birth date in year 1 always gives the current year minus one.
				DateTime anniversary = birthDate.AddYears(DateTime.Today.Year - birthDate.Year);
				if (anniversary <= DateTime.Today) 
				{
					return DateTime.Today.Year - birthDate.Year;
				} 
				else 
				{
					return DateTime.Today.Year - birthDate.Year - 1;
				}
			}
		}

		/// <summary>
		/// Address
		/// </summary> 
		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		/// <summary> 
		/// City
		/// </summary> 
		public string City
		{
			get
			{
				return city;
			}
			set
			{
				city = value;
			}
		}

		/// <summary>
		/// Country
		/// </summary>
		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}


		/// <summary>
		/// Province
		/// </summary> 
		public string Province
		{
			get
			{
				return province;
			}
			set
			{
				province = value;
			}
		}

		/// <summary>
		/// Postal code
		/// </summary> 
		public string PostalCode
		{
			get
			{
				return postalCode;
			}
			set
			{
				postalCode = value;
			}
		}

		/// <summary>
		/// Home phone
		/// </summary> 
		public string HomePhone
		{
			get
			{
				return homePhone;
			}
			set
			{
				homePhone = value;
			}
		}

		/// <summary>
		/// Paget phone
		/// </summary> 
		public string PagetPhone
		{
			get
			{
				return pagetPhone;
			}
			set
			{
				pagetPhone = value;
			}
		}

		/// <summary>
		/// Cellular phone
		/// </summary> 
		public string CellPhone
		{
			get
			{
				return cellPhone;
			}
			set
			{
				cellPhone = value;
			}
		}

		/// <summary> 
		/// Office phone
		/// </summary> 
		public string OfficePhone
		{
			get
			{
				return officePhone;
			}
			set
			{
				officePhone = value;
			}
		}

		/// <summary>
		/// Reference
		/// </summary>
		public string Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		/// <summary>
		/// Is paid
		/// </summary> 
		public bool IsPaid
		{
			get
			{
				return isPaid;
			}
			set
			{
				isPaid = value;
			}
		}

		/// <summary>
		/// Opening account date
		/// </summary> 
		public DateTime OpeningAccountDate
		{
			get
			{
				return openingAccountDate;
			}
			set
			{
				openingAccountDate = value;
			}
		}


		/// <summary> 
		/// The most recent visit (including future appointments) date
		/// </summary> 
		public DateTime LastVisitDate
		{
			get
			{
				return lastVisitDate;
			}
			set
			{
				lastVisitDate = value;
			}
		}


		/// <summary> 
		/// Comment
		/// </summary> 
		public Comment Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}

		/// <summary>
		/// Le code client
		/// </summary>
		public string CodeClientAffiche
		{
			get
			{
				return codeClientAffiche;
			}
			set
			{
				codeClientAffiche = value;
			}
		}

		/// <summary>
		/// La region autre si demande
		/// </summary>
		public string OtherRegion
		{
			get
			{
				return otherRegion;
			}
			set
			{
				otherRegion = value;
			}
		}

		
		public override string ToString()
		{
			// Returns FullName, so the client shows as "Last, First" wherever ToString is used.
			return (this.FullName);
		}

		public string FullName
		{
			get
			{
				// Concatenation turns a null part into nothing. For example, lastName null and
				// firstName Ann give ", Ann".
				return lastName + ", "+ firstName;
			}
		}

	}
	#endregion
}
