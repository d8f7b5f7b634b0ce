/*
 * Reads and changes the coded lists of selectable values through a shared static data-access
 * object. Each list is identified by an integer code and holds string values; reads wrap each
 * value in a ValueList carrying the requested code. It also compares a stored list with a caller's
 * earlier copy, checks whether a value is in use, and finds the highest list code.
 */
using System;
using System.Collections;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	public class ValueListManager
	{
		static DataAccess.ValueList dataValueList = new DataAccess.ValueList();

		public ValueListManager()
		{
		}

		/// <summary>
		///		get all value in the specified list
		/// </summary>
		//à appeler à tout changement du schéma de la table ValeurListe
		public static ArrayList GetValueList(int codeValueList)
		{
			ArrayList arrayListValues = new ArrayList();
			ValueList valuesList;
			// Each row's Valeur column becomes one ValueList tagged with the requested code; no
			// rows give an empty list.
			DataSet dsValues = dataValueList.SelectValueList(codeValueList);

			foreach (DataRow drValList in dsValues.Tables[0].Rows)
			{
				valuesList = new ValueList(codeValueList, drValList["Valeur"].ToString());
				arrayListValues.Add(valuesList);
			}
			return arrayListValues;
		}

		/// <summary>
		/// Verify that the list "codeValueList" have been changed before user press Cancel button
		/// </summary>
		public static bool LastValueListModified(int codeValueList, System.Collections.ArrayList oldValues)
		{
			// Despite the name, returns true when the stored values match oldValues and false when
			// they differ.
			bool modif = true;
			ArrayList arrayListValues = GetValueList(codeValueList);
			// The clone keeps the same positions, so each ValueList can be swapped in place for
			// its string; IndexOf finds each object by reference because ValueList does not
			// override Equals.
			ArrayList newValues = (ArrayList)arrayListValues.Clone();

			//Change the clone ArrayList to be directly a String class
			foreach (object valList in arrayListValues)
			{
				newValues[arrayListValues.IndexOf(valList)] = ((ValueList)valList).ValueOfList;
			}

			// Counts must match first, then each side must contain every item of the other. Old
			// ["A","B"] against stored ["B","A"] gives true; against stored ["A"] gives false.
			// Only membership is checked, so ["A","A","B"] and ["A","B","B"] also give true.
			// oldValues must hold strings to match.
			if(arrayListValues.Count == oldValues.Count)
			{
				foreach (object value in oldValues)
				{
					if(!newValues.Contains(value))
					{
						modif = false;
						break;
					}
				}
				foreach (object value in newValues)
				{
					if(!oldValues.Contains(value))
					{
						modif = false;
						break;
					}
				}
			}
			else
				modif = false;

			return modif;
		}

		/// <summary>
		///		Indicate if a specific value is used by any table in database
		/// </summary>
		//à appeler à tout changement du schéma de la table Rendezvous ou tout changement de stored procedure qui utilise les paramätres de cette table
		public static bool IsUsedValue(int codeValueList, string valueOfList)
		{
			// Any row returned means some stored record still uses this value in this list.
			DataSet dsValues = dataValueList.SelectValue(codeValueList, valueOfList);
			
			if(dsValues.Tables[0].Rows.Count == 0)
				return false;
			return true;
		}

		/// <summary>
		///		Get the largest code value list not yet used
		/// </summary>
		//à appeler à tout changement du schéma de la table ValeurListe
		public static int GetMaxValueList()
		{
			DataSet dsMax = dataValueList.SelectMaxValueList();
			// No row gives 0; otherwise the single value in the first column is converted with
			// Convert.ToInt32.
			if(dsMax.Tables[0].Rows.Count == 0)
				return 0;
			return Convert.ToInt32(dsMax.Tables[0].Rows[0][0]);
		}

		/// <summary>
		///		Add a new value in an existing value list or create a new value list for a new parameter
		/// </summary>
		//à appeler à tout changement du schéma de la table ValeurListe
		public static void AddValueToList(int codeValueList, string valueOfList)
		{
			// The same call serves a new list and an existing one; a list exists once it has any
			// value under its code.
			dataValueList.InsertValueToList(codeValueList, valueOfList);
		}

		/// <summary>
		///		Delete the number of the list to delete and all value related to it
		/// </summary>
		//à appeler à tout changement du schéma de la table ValeurListe
		public static void DeleteValueList(int codeValueList)
		{
			// Removes the list code and every value stored under it.
			dataValueList.DeleteValueList(codeValueList);
		}

		/// <summary>
		///		Delete the specific value in the specified value list
		/// </summary>
		//à appeler à tout changement du schéma de la table ValeurListe
		public static void DeleteValueInList(int codeValueList, string valueOfList)
		{
			// Only the matching value in that list is removed; the other values stay.
			dataValueList.DeleteValueInList(codeValueList, valueOfList);
		}
	}
}
