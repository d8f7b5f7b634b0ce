/*
 * Maps appointment type rows from the data layer into AppointmentType objects and passes add,
 * edit, delete and lookup calls through to it. Every read path takes rows from the first table of
 * the returned DataSet and fills the same defaults for null columns: empty description, no color,
 * repetition 30, client needed, priority 100 and active. Colors are resolved through ColorManager
 * and comments through CommentManager, and a comment code of 0 means no comment. Writes go to the
 * data layer first and then reread the stored row, so callers get back what the database holds
 * rather than the object they passed in.
 */
using System;
using System.Collections;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	/// <summary>
	/// Summary description for AppointmentTypeManager.
	/// </summary>
	public class AppointmentTypeManager
	{
		/// <summary>
		/// Created once when the class is first used and shared by all instances and by the static
		/// list method; every appointment type query and write in this class goes through it.
		/// </summary>
		private static DataAccess.AppointmentType dataAppType = new Jalterio.Meltetec.DataAccess.AppointmentType();
		/// <summary>
		/// Used only to check whether appointments already reference a type.
		/// </summary>
		private static DataAccess.Appointment dataApp = new Jalterio.Meltetec.DataAccess.Appointment();
		public AppointmentTypeManager()
		{

		}

		/// <summary>
		/// Get an appointment type by an appointment type code
		/// </summary>
		/// <param name="codeAppType">appointment type code</param>
		/// <returns>appointment type</returns>
		public AppointmentType GetAppointmentType(int codeAppType)
		{
			// Only the first row is mapped; any further rows returned for the same code are
			// ignored.
			DataSet dataSet = dataAppType.SelectAppointmentType(codeAppType);
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				ColorManager colorMan = new ColorManager();

				Comment comment=null;
				// A comment is loaded only when the code is present and not 0, so both null and 0
				// leave comment null rather than producing an empty Comment.
				if (!dataSet.Tables[0].Rows[0].IsNull("CodeCommentaire"))
					if ((int)dataSet.Tables[0].Rows[0]["CodeCommentaire"]!=0)
						comment=CommentManager.GetObjectComment((int)dataSet.Tables[0].Rows[0]["CodeCommentaire"]);

				// The code column is cast without a null check, so a row with a null
				// CodeTypeRendezVous throws InvalidCastException. Example: a row with only code 5
				// and a description set yields type 5 with no color, repetition 30, no comment, a
				// client needed, priority 100 and active.
				return new AppointmentType((int)dataSet.Tables[0].Rows[0]["CodeTypeRendezVous"],
					!dataSet.Tables[0].Rows[0].IsNull("Description")?(string)dataSet.Tables[0].Rows[0]["Description"]:"",
					!dataSet.Tables[0].Rows[0].IsNull("CodeCouleur")?colorMan.GetColor((string)dataSet.Tables[0].Rows[0]["CodeCouleur"]):null,
					!dataSet.Tables[0].Rows[0].IsNull("Repetition")?(int)dataSet.Tables[0].Rows[0]["Repetition"]:30,
					comment,
					!dataSet.Tables[0].Rows[0].IsNull("NecessiteClient")?Convert.ToBoolean(dataSet.Tables[0].Rows[0]["NecessiteClient"]):true,
					!dataSet.Tables[0].Rows[0].IsNull("Priorite")?(int)dataSet.Tables[0].Rows[0]["Priorite"]:100,
					!dataSet.Tables[0].Rows[0].IsNull("EstActif")?Convert.ToBoolean(dataSet.Tables[0].Rows[0]["EstActif"]):true
					);
			}
			// No matching row gives null, not an exception.
			return null;
		}

		/// <summary>
		/// Get an appointment type by an appointment type description
		/// </summary>
		/// <param name="descriptionAppType">appointment type description</param>
		/// <returns>appointment type</returns>
		public AppointmentType GetAppointmentType(string descriptionAppType)
		{
			// Same mapping as the lookup by code; the data layer decides what matches, and with
			// several matches only the first row is used.
			DataSet dataSet = dataAppType.SelectAppointmentType(descriptionAppType);
			if (dataSet.Tables[0].Rows.Count > 0)
			{
				ColorManager colorMan = new ColorManager();
				CommentManager commentMan = new CommentManager();

				Comment comment=null;
				if (!dataSet.Tables[0].Rows[0].IsNull("CodeCommentaire"))
					if ((int)dataSet.Tables[0].Rows[0]["CodeCommentaire"]!=0)
						comment=CommentManager.GetObjectComment((int)dataSet.Tables[0].Rows[0]["CodeCommentaire"]);

				return new AppointmentType((int)dataSet.Tables[0].Rows[0]["CodeTypeRendezVous"],
					!dataSet.Tables[0].Rows[0].IsNull("Description")?(string)dataSet.Tables[0].Rows[0]["Description"]:"",
					!dataSet.Tables[0].Rows[0].IsNull("CodeCouleur")?colorMan.GetColor((string)dataSet.Tables[0].Rows[0]["CodeCouleur"]):null,
					!dataSet.Tables[0].Rows[0].IsNull("Repetition")?(int)dataSet.Tables[0].Rows[0]["Repetition"]:30,
					comment,
					!dataSet.Tables[0].Rows[0].IsNull("NecessiteClient")?Convert.ToBoolean(dataSet.Tables[0].Rows[0]["NecessiteClient"]):true,
					!dataSet.Tables[0].Rows[0].IsNull("Priorite")?(int)dataSet.Tables[0].Rows[0]["Priorite"]:100,
					!dataSet.Tables[0].Rows[0].IsNull("EstActif")?Convert.ToBoolean(dataSet.Tables[0].Rows[0]["EstActif"]):true
					);
			}
			return null;
		}

		/// <summary>
		/// Get all appointment type list
		/// </summary>
		/// <returns>appointment type collection</returns>
		public ArrayList GetAppointmentTypeList()
		{
			// Each row becomes one AppointmentType in the table's order, and an empty table gives
			// an empty list. Which types are included is decided by the query, not here.
			DataSet dataSetTypeRV = dataAppType.SelectAppointmentTypeList();
			ColorManager colorMan = new ColorManager();
			CommentManager commentMan = new CommentManager();

			ArrayList appTypes = new ArrayList();
			Comment comment;

			for (int i=0;i<dataSetTypeRV.Tables[0].Rows.Count;i++)
			{

				// Reset on each pass so that a row without a comment does not inherit the previous
				// row's comment.
				comment=null;
				if (!dataSetTypeRV.Tables[0].Rows[i].IsNull("CodeCommentaire"))
					if ((int)dataSetTypeRV.Tables[0].Rows[i]["CodeCommentaire"]!=0)
						comment=CommentManager.GetObjectComment((int)dataSetTypeRV.Tables[0].Rows[i]["CodeCommentaire"]);


				 appTypes.Add(new AppointmentType(
					 (int)dataSetTypeRV.Tables[0].Rows[i]["CodeTypeRendezVous"],
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("Description")?(string)dataSetTypeRV.Tables[0].Rows[i]["Description"]:"",
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("CodeCouleur")?colorMan.GetColor((string)dataSetTypeRV.Tables[0].Rows[i]["CodeCouleur"]):null,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("Repetition")?(int)dataSetTypeRV.Tables[0].Rows[i]["Repetition"]:30,
					 comment,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("NecessiteClient")?Convert.ToBoolean(dataSetTypeRV.Tables[0].Rows[i]["NecessiteClient"]):true,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("Priorite")?(int)dataSetTypeRV.Tables[0].Rows[i]["Priorite"]:100,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("EstActif")?Convert.ToBoolean(dataSetTypeRV.Tables[0].Rows[i]["EstActif"]):true));
			}
			return appTypes;
		}

		/// <summary>
		/// Get all appointment type list according to need client
		/// </summary>
		/// <param name="needClient">need client</param>
		/// <returns>appointment type collection</returns>
		public static ArrayList GetAppointmentTypeList(bool needClient)
		{
			// Static, unlike the other readers, so it can be called without an instance; this
			// works because the data access object is a static field. The flag is passed to the
			// query, which filters on it.
			DataSet dataSetTypeRV = dataAppType.SelectAppointmentTypeList(needClient);
			ColorManager colorMan = new ColorManager();
			CommentManager commentMan = new CommentManager();

			ArrayList appTypes = new ArrayList();
			Comment comment;

			for (int i=0;i<dataSetTypeRV.Tables[0].Rows.Count;i++)
			{

				comment=null;
				if (!dataSetTypeRV.Tables[0].Rows[i].IsNull("CodeCommentaire"))
					if ((int)dataSetTypeRV.Tables[0].Rows[i]["CodeCommentaire"]!=0)
						comment=CommentManager.GetObjectComment((int)dataSetTypeRV.Tables[0].Rows[i]["CodeCommentaire"]);

				appTypes.Add(new AppointmentType(
					(int)dataSetTypeRV.Tables[0].Rows[i]["CodeTypeRendezVous"],
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("Description")?(string)dataSetTypeRV.Tables[0].Rows[i]["Description"]:"",
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("CodeCouleur")?colorMan.GetColor((string)dataSetTypeRV.Tables[0].Rows[i]["CodeCouleur"]):null,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("Repetition")?(int)dataSetTypeRV.Tables[0].Rows[i]["Repetition"]:30,
					 comment,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("NecessiteClient")?Convert.ToBoolean(dataSetTypeRV.Tables[0].Rows[i]["NecessiteClient"]):true,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("Priorite")?(int)dataSetTypeRV.Tables[0].Rows[i]["Priorite"]:100,
					 !dataSetTypeRV.Tables[0].Rows[i].IsNull("EstActif")?Convert.ToBoolean(dataSetTypeRV.Tables[0].Rows[i]["EstActif"]):true));
			}

			return appTypes;
		}
		/// <summary>
		/// Get all appointment
		/// </summary>
		/// <returns>appointment type collection</returns>
		public ArrayList GetAppointmentTypeListAll()
		{
			// Same row mapping as GetAppointmentTypeList; only the query differs.
			DataSet dataSetTypeRV = dataAppType.SelectAppointmentTypeListAll();
			ColorManager colorMan = new ColorManager();
			CommentManager commentMan = new CommentManager();

			ArrayList appTypes = new ArrayList();
			Comment comment;

			for (int i=0;i<dataSetTypeRV.Tables[0].Rows.Count;i++)
			{

				comment=null;
				if (!dataSetTypeRV.Tables[0].Rows[i].IsNull("CodeCommentaire"))
					if ((int)dataSetTypeRV.Tables[0].Rows[i]["CodeCommentaire"]!=0)
						comment=CommentManager.GetObjectComment((int)dataSetTypeRV.Tables[0].Rows[i]["CodeCommentaire"]);

				appTypes.Add(new AppointmentType(
					(int)dataSetTypeRV.Tables[0].Rows[i]["CodeTypeRendezVous"],
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("Description")?(string)dataSetTypeRV.Tables[0].Rows[i]["Description"]:"",
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("CodeCouleur")?colorMan.GetColor((string)dataSetTypeRV.Tables[0].Rows[i]["CodeCouleur"]):null,
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("Repetition")?(int)dataSetTypeRV.Tables[0].Rows[i]["Repetition"]:30,
				 comment,
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("NecessiteClient")?Convert.ToBoolean(dataSetTypeRV.Tables[0].Rows[i]["NecessiteClient"]):true,
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("Priorite")?(int)dataSetTypeRV.Tables[0].Rows[i]["Priorite"]:100,
					!dataSetTypeRV.Tables[0].Rows[i].IsNull("EstActif")?Convert.ToBoolean(dataSetTypeRV.Tables[0].Rows[i]["EstActif"]):true));
			}
			return appTypes;
		}
		/// <summary>
		/// Get all appointment type list for the combobox
		/// </summary>
		/// <returns>dataview of all appointment type list</returns>
		public DataSet GetAppointmentTypeListDataSet()
		{
			// Returns the raw DataSet without mapping, so its columns are those of the query, not
			// AppointmentType properties.
			return dataAppType.SelectAppointmentTypeListSpecific();
		}

		/// <summary>
		/// Returns wether an appointment of ont type exists
		/// </summary>
		/// <param name="appointmentType">Appointment type code</param>
		/// <returns></returns>
		public bool ContainsAppointment(int appointmentType)
		{
			// True as soon as the type is referenced by at least one appointment row.
			return dataApp.SelectAppointmentByType(appointmentType).Tables[0].Rows.Count > 0;
		}
		/// <summary>
		/// Validate that the first element is the only in the list with the same priority
		/// </summary>
		/// <param name="priority">priority to validate</param>
		/// <returns></returns>
		public bool IsSinglePriority(int priority)
		{
			// The result comes straight from the data layer; no check is made here.
			return dataAppType.SelectAppointmentByPriority(priority);
		}

		/// <summary>
		/// Returns wether there are actives appointment types
		/// </summary>
		/// <param name="codeAppType">Appointment type code</param>
		/// <returns></returns>
		public bool ContainsActivesAppType(int codeAppType)
		{
			// The result comes straight from the data layer for the given type code.
			return dataAppType.SelectConstainsActif(codeAppType);
		}
/// <summary>
/// Returns wether there are actives appointment types
/// </summary>
/// <returns></returns>
		public bool ContainsActivesAppType()
		{
			// Same query as the overload above, with -1 passed in place of a type code.
			return dataAppType.SelectConstainsActif(-1);
		}
	/// <summary>
	/// Add a new appointment type
	/// </summary>
	/// <param name="appType">new appointment type</param>
	/// <returns>appointment type</returns>
		public AppointmentType AddAppointmentType(AppointmentType appType)
		{
			// The new code is the current highest code plus one. For example, a highest code of 7
			// gives a new type with code 8.
			int freeAppTypeCode = dataAppType.SelectMaxAppointmentType();
			// A null color is stored as null and a null comment as code 0, the same value the
			// readers treat as having no comment.
			dataAppType.InsertAppointmentType(
				freeAppTypeCode+1,
				appType.Description,
				appType.Color!=null?appType.Color.CodeColor:null,
				appType.Repetition,
				appType.Comment!=null?appType.Comment.CodeComment:0,
				appType.NeedClient,
				appType.Priority,
				appType.IsActive);
			// Reread so the returned object carries the resolved color description and comment,
			// not just the codes held by appType.
			return GetAppointmentType(freeAppTypeCode+1);
		}
	
	/// <summary>
	/// Edit an appointment type
	/// </summary>
	/// <param name="appType">new appointment type</param>
	/// <returns>appointment type</returns>
		public AppointmentType EditAppointmentType(AppointmentType appType)
		{

			// The row is picked by appType.AppointmentTypeCode. All other fields are overwritten
			// with the values in appType, with nulls mapped as in AddAppointmentType.
			dataAppType.UpdateAppointmentType(appType.AppointmentTypeCode,
				appType.Description,
				appType.Color!=null?appType.Color.CodeColor:null,
				appType.Repetition,
				appType.Comment!=null?appType.Comment.CodeComment:0,
				appType.NeedClient,
				appType.Priority,
				appType.IsActive);
			// Returns null if no row with that code exists after the update.
			return GetAppointmentType(appType.AppointmentTypeCode);
		}
		/// <summary>
		/// Delete an appointment type
		/// </summary>
		/// <param name="codeAppointmentType">appointment type code to delete</param>
		public void DeleteAppointmentType(int codeAppointmentType)
		{
			// Nothing here checks whether appointments still use this type; ContainsAppointment
			// answers that.
			dataAppType.DeleteAppointmentType(codeAppointmentType);
		}
		#region GetAppoitmentTypeByDataRow
		/// <summary>
		/// Converts an appointment type data row from table "TypeRendezVous" from schema "Pg".
		/// </summary>
		/// <param name="row">Row from table "RVClient" from schema "Pg".</param>
		/// <returns>AppointmentType</returns>
		public static AppointmentType GetAppoitmentTypeByDataRow(DataRow row)
		{
			// Reads columns prefixed with TypeRendezVous and uses the shorter AppointmentType
			// constructor, so repetition, comment, priority and active status are left to that
			// constructor. The color is built from its code alone without ColorManager, so its
			// Description is null. The code column is cast without a null check.
			AppointmentType appType = new AppointmentType(
				(int)row["TypeRendezVousCodeTypeRendezVous"],
				!row.IsNull("TypeRendezVousDescription")?(string)row["TypeRendezVousDescription"]:"",
				!row.IsNull("TypeRendezVousCodeCouleur")?new Color ((string)row["TypeRendezVousCodeCouleur"]):null,
				!row.IsNull("TypeRendezVousNecessiteClient")?Convert.ToBoolean(row["TypeRendezVousNecessiteClient"]):true
				);
			return appType;
		}
		#endregion
	}
}
