/*
 * Turns specialist rows from the data layer into Specialist objects and sends the manager's edits
 * back through one shared static data-access instance. Reads map database nulls to null strings,
 * zero codes or an active flag of true. Adding a specialist computes the next code from the
 * current maximum, inserts, then reloads the row. Editing compares the stored active flag with the
 * new one and moves or restores appointments through AppointmentManager before the update is
 * written. Deleting clears the specialist's schedule through ScheduleManager before removing the
 * row.
 */
using System;
using System.Collections;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	public class SpecialistManager
	{
		static DataAccess.Specialist dataSpecialist = new DataAccess.Specialist();

		public SpecialistManager()
		{
		}

		//méthode à appeler à chaque changement dans le schéma de la table Spécialiste
		public static Specialist GetSpecialist(int codeSpecialist)
		{
			// Codes start at 1, so zero or negative returns null without a database call.
			if (codeSpecialist < 1)
				return null;

			// Only the first row is used; nullable columns become null or 0, while EstActif is
			// converted directly with Convert.ToBoolean.
			DataSet dsSpecialist = dataSpecialist.SelectSpecialist(codeSpecialist);
			if (dsSpecialist.Tables[0].Rows.Count == 0)
				return null;

			return new Specialist((int)dsSpecialist.Tables[0].Rows[0]["CodeSpecialiste"],
				!dsSpecialist.Tables[0].Rows[0].IsNull("Nom") ? (string)dsSpecialist.Tables[0].Rows[0]["Nom"] : null,
				!dsSpecialist.Tables[0].Rows[0].IsNull("Prenom") ? (string)dsSpecialist.Tables[0].Rows[0]["Prenom"] : null,
				!dsSpecialist.Tables[0].Rows[0].IsNull("IntervallePlage") ? (int)dsSpecialist.Tables[0].Rows[0]["IntervallePlage"] : 0,
				Convert.ToBoolean(dsSpecialist.Tables[0].Rows[0]["EstActif"]),
				!dsSpecialist.Tables[0].Rows[0].IsNull("CodeGroupeSpecialiste") ? (int)dsSpecialist.Tables[0].Rows[0]["CodeGroupeSpecialiste"] : 0);
		}

		//méthode à appeler à chaque changement dans le schéma de la table Spécialiste
		public static ArrayList ListSpecialists()
		{
			// The list starts with capacity 1 and grows as rows are added; an empty result gives
			// an empty list, never null.
			ArrayList list = new ArrayList(1);
			DataSet dsListSpecialists = dataSpecialist.SelectSpecialist();

			foreach (DataRow dr in dsListSpecialists.Tables[0].Rows)
			{
				// A null EstActif is read as active (true), and a null group code as 0.
				Specialist sp = new Specialist((int)dr["CodeSpecialiste"],
					!dr.IsNull("Nom") ? (string)dr["Nom"] : null,
					!dr.IsNull("Prenom") ? (string)dr["Prenom"] : null,
					!dr.IsNull("IntervallePlage") ? (int)dr["IntervallePlage"] : 0,
					!dr.IsNull("EstActif") ? Convert.ToBoolean(dr["EstActif"]) : true,
					!dr.IsNull("CodeGroupeSpecialiste") ? (int)dr["CodeGroupeSpecialiste"] : 0);
				list.Add(sp);
			}
			return list;
		}

		//méthode à appeler à chaque changement dans le schéma de la table Spécialiste
		public static ArrayList ListSpecialists(int specialistGroupCode)
		{
			ArrayList list = new ArrayList(1);
			// Same mapping as the unfiltered list, limited to the rows the data layer returns for
			// the given group code.
			DataSet dsListSpecialists = dataSpecialist.SelectSpecialistFromGroup(specialistGroupCode);

			foreach (DataRow dr in dsListSpecialists.Tables[0].Rows)
			{
				Specialist sp = new Specialist((int)dr["CodeSpecialiste"],
					!dr.IsNull("Nom") ? (string)dr["Nom"] : null,
					!dr.IsNull("Prenom") ? (string)dr["Prenom"] : null,
					!dr.IsNull("IntervallePlage") ? (int)dr["IntervallePlage"] : 0,
					!dr.IsNull("EstActif") ? Convert.ToBoolean(dr["EstActif"]) : true,
					!dr.IsNull("CodeGroupeSpecialiste") ? (int)dr["CodeGroupeSpecialiste"] : 0);
				list.Add(sp);
			}
			return list;
		}

		public static ArrayList ListAllSpecialists()
		{
			ArrayList list = new ArrayList(1);
			DataSet dsListSpecialists = dataSpecialist.SelectAllSpecialist();

			foreach (DataRow dr in dsListSpecialists.Tables[0].Rows)
			{
				// EstActif is cast straight to bool here, so a non-null value in this result must
				// already be a boolean, not a number or string.
				Specialist sp = new Specialist((int)dr["CodeSpecialiste"],
					!dr.IsNull("Nom") ? (string)dr["Nom"] : null,
					!dr.IsNull("Prenom") ? (string)dr["Prenom"] : null,
					!dr.IsNull("IntervallePlage") ? (int)dr["IntervallePlage"] : 0,
					!dr.IsNull("EstActif") ? (bool)dr["EstActif"] : true,
					!dr.IsNull("CodeGroupeSpecialiste") ? (int)dr["CodeGroupeSpecialiste"] : 0);
				list.Add(sp);
			}
			return list;
		}

		public static DataSet ListAllSpecialistsDataSet()
		{
			DataSet dsListSpecialists = dataSpecialist.SelectAllSpecialistSpecific();
			return dsListSpecialists;
		}

		public static DataSet ListActivesSpecialistsDataSet()
		{
			DataSet dsListSpecialists = dataSpecialist.SelectActivesSpecialistSpecific();
			return dsListSpecialists;
		}

		//Return the maximum code specialist on the database
		public static int MaxSpecialist()
		{
			// Expects a single-row, single-column result; a null there means the table holds no
			// specialists.
			DataSet dsSpecialist = dataSpecialist.SelectMaxSpecialist();

			if (!dsSpecialist.Tables[0].Rows[0].IsNull(0))
			{
				return (int)dsSpecialist.Tables[0].Rows[0][0];
			}
			// Returning 0 on an empty table makes the first code handed out by AddSpecialist equal
			// to 1.
			return 0;
		}

		//à appeler à tout changement du schéma d'un objet Specialist
		public static Specialist AddSpecialist(Specialist specialistToAdd)
		{	
			// New code is the current maximum plus one: with codes 1, 2 and 7 stored the new
			// specialist gets 8.
			int newCodeSpecialist = MaxSpecialist() + 1;

			DataSet dsNewSpecialist = dataSpecialist.InsertSpecialist(newCodeSpecialist, specialistToAdd.LastName, 
							specialistToAdd.FirstName, specialistToAdd.ScheduleInterval, specialistToAdd.IsActive, specialistToAdd.CodeGroup);
			
			// Reloads the inserted row by the code the insert reports, so the caller gets the
			// values as stored, not the object passed in.
			return GetSpecialist((int)dsNewSpecialist.Tables[0].Rows[0]["CodeSpecialiste"]);
		}

		//Modify the specified specialist
		//à appeler à tout changement du schéma d'un objet Specialist
		public static void EditSpecialist(Specialist specialist)
		{
			//Find specialist to know old state
			Specialist sp = GetSpecialist(specialist.CodeSpecialist);

			//Move or unmove current appointments
			if (sp.IsActive != specialist.IsActive)
			{
				// Deactivation moves the specialist's appointments from today onward; reactivation
				// calls UnmoveAppointment; an unchanged flag touches no appointments. Both run
				// before the row update, while the stored flag still holds the old state.
				if (!specialist.IsActive)
					AppointmentManager.MoveAppointmentFromDate(sp.CodeSpecialist, DateTime.Today);
				if (specialist.IsActive)
					AppointmentManager.UnmoveAppointment(sp.CodeSpecialist);
			}

			dataSpecialist.UpdateSpecialist(specialist.CodeSpecialist, specialist.LastName, specialist.FirstName, 
				specialist.ScheduleInterval, specialist.IsActive, specialist.CodeGroup);
		}

		//Delete the specified specialist
		//à appeler à tout changement du schéma d'un objet Specialist
		public static void DeleteSpecialist(int codeSpecialist)
		{
			// Schedule rows go first, before the specialist row they belong to.
			ScheduleManager.DeleteSchedule(codeSpecialist);
			dataSpecialist.DeleteSpecialist(codeSpecialist);
		}

		/// <summary>
		/// Indicate if we must check if appointments are present for this specialist before deleting him!!! Or not
		/// </summary>
		public static bool VérifySpecialistToDelete(int codeSpecialist)
		{
			// True when the data layer finds no appointment for this specialist, meaning deletion
			// can go ahead without checking appointments.
			return !dataSpecialist.SelectSpecialistHaveAppointment(codeSpecialist);
		}

		/// <summary>
		/// à appeler à tout changement du schéma d'un objet Specialist et/ou Appointment
		/// </summary>
		public static Specialist GetSpecialistByDataRow(DataRow row)
		{
			// Reads a joined row whose specialist columns carry the "Specialiste" prefix, with the
			// same null defaults as the list methods.
			return new Specialist((int)row["SpecialisteCodeSpecialiste"],
				!row.IsNull("SpecialisteNom") ? (string)row["SpecialisteNom"] : null,
				!row.IsNull("SpecialistePrenom") ? (string)row["SpecialistePrenom"] : null,
				!row.IsNull("SpecialisteIntervallePlage") ? (int)row["SpecialisteIntervallePlage"] : 0,
				!row.IsNull("SpecialisteEstActif") ? Convert.ToBoolean(row["SpecialisteEstActif"]) : true,
				!row.IsNull("SpecialisteCodeGroupeSpecialiste") ? (int)row["SpecialisteCodeGroupeSpecialiste"] : 0);
		}
	}
}
