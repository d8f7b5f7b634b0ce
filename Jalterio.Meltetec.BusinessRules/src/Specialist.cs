/*
 * Represents one specialist by code, names, schedule interval, active flag and group code. It also
 * supplies display strings, field-by-field equality and an ordering by name used when sorting.
 */
using System;

namespace Jalterio.Meltetec.BusinessRules
{
    public class Specialist : IComparable
    {
        #region Attributes of the class

        private int codeSpecialist;
        private string lastName;
        private string firstName;

        private int scheduleInterval;
        private bool isActive;

        /// <summary>
        /// SecurityManager matches this against the keys of the user's granted groups.
        /// </summary>
        private int codeGroup;

        #endregion

        #region Constructor

        public Specialist(int codeSpecialist, string lastName, string firstName,
            int scheduleInterval, bool isActive, int codeGroup)
        {
            this.codeSpecialist = codeSpecialist;
            this.lastName = lastName;
            this.firstName = firstName;
            this.scheduleInterval = scheduleInterval;
            this.isActive = isActive;
            this.codeGroup = codeGroup;
        }

        #endregion

        #region Accesors of de class

        public int CodeSpecialist
        {
            get { return codeSpecialist; }
            set { codeSpecialist = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public int ScheduleInterval
        {
            get { return scheduleInterval; }
            set { scheduleInterval = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int CodeGroup
        {
            get { return codeGroup; }
            set { codeGroup = value; }
        }

        #endregion

        #region To overload the operator .ToString()

        /// <summary>
        /// Always inserts ", ", so an empty first name gives "Doe, ". ToString leaves the separator
        /// out and gives "Doe".
        /// </summary>
        public string FullName
        {
            get { return this.LastName + ", " + this.FirstName; }
        }

        public override string ToString()
        {
            return lastName + (firstName != "" ? ", " : "") + firstName;
        }

        #endregion

        #region Others methods

        /// <summary>
        /// Compares all six fields, unlike CompareTo, which looks only at the names.
        /// </summary>
        public bool IsEqualWith(Specialist specialist)
        {
            return (CodeSpecialist == specialist.CodeSpecialist
                && FirstName == specialist.FirstName
                && LastName == specialist.LastName
                && ScheduleInterval == specialist.ScheduleInterval
                && CodeGroup == specialist.CodeGroup
                && IsActive == specialist.IsActive);
        }

        /// <summary>
        /// Orders by last name, then by first name when last names compare equal, using
        /// culture-sensitive comparison. obj must be a Specialist or the cast throws, and a null
        /// LastName throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (this.LastName.CompareTo(((Specialist)obj).LastName) == 0)
            {
                return this.FirstName.CompareTo(((Specialist)obj).FirstName);
            }
            return this.LastName.CompareTo(((Specialist)obj).LastName);
        }

        #endregion
    }
}
