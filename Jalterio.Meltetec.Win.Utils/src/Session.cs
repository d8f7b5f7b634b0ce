using System;
using System.Windows.Forms;
using System.Collections;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Simule la session du IIS, contient un dictionnaire (HashTable) d'objets associ嚘 鮜 des cl嚦"
	/// </summary>
	public class Session
	{
		/// <summary>
		/// A static table, so every Session instance and every caller in the process shares the
		/// same entries.
		/// </summary>
		private static Hashtable session = new Hashtable(); 

		public Session()
		{


		}

		/// <summary>
		/// Reccuperation d'un objet 嚘 partir d'une cl嚧"
		/// </summary>
		/// <param name="itemName">Cl嚧" de l'objet</param>
		/// <returns>Objet r嚳upr嚷"</returns>
		public static object getItem(string itemName)
		{
			// A missing key returns null. Callers that cast the result and use it directly need
			// the key to have been set first.
			return session[itemName];
		}

		/// <summary>
		/// Ajout d'un objet 鮜 une cl嚧" dans la session
		/// Si la cl嚧" existe, l'objet est remplac嚮
		/// </summary>
		/// <param name="itemName">Cl嚧" de l'objet</param>
		/// <param name="itemValue">Objet 鮜 sauvegarder</param>
		public static void setItem(string itemName, object itemValue)
		{
			// Setting an existing key replaces its value. It never throws on a duplicate key.
			if(session.Contains(itemName))
				session[itemName] = itemValue;
			else
				session.Add(itemName, itemValue);
		}


		/// <summary>
		/// test si un objet existe dans la session
		/// </summary>
		/// <param name="itemName">nom identifiant l'objet 嚘 tester</param>
		/// <returns>bool嚜"</returns>
		public static bool isItem(string itemName)
		{
			return session.Contains(itemName);
		}

		/// <summary>
		/// Supprime un objet de la session en fonction de sa cl嚧"
		/// </summary>
		/// <param name="itemName">Cl嚧" de l'objet</param>
		public static void removeItem(string itemName)
		{
			session.Remove(itemName);
		}


		/// <summary>
		/// Vide la session de tous les objets entreposs
		/// </summary>
		public static void removeAll()
		{
			session.Clear();

		}

		/// <summary>
		/// Fonction de Debug qui transforme la session en string
		/// </summary>
		/// <returns>String contenant la liste des objets entreposs dans la session</returns>
		public static string toString()
		{
			IDictionaryEnumerator enu = session.GetEnumerator();
	
			string retour;
			retour = "-----------------------------------------------"+"\n";
			retour = retour + "Name                                     (Type) Item"+"\n";
			retour = retour + "-----------------------------------------------"+"\n";
			while(enu.MoveNext())
			{
				retour += enu.Key;
				// Keys are padded to 40 characters. Longer keys are not padded, and any key that
				// is not a string throws on this cast.
				for(int i=((string)enu.Key).Length; i<40; i++)
				{
					retour += " ";
				}
			

				if(enu.Value != null)
				{
					retour = retour + " (" + enu.Value.GetType().ToString()+") ";
					retour = retour + enu.Value.ToString()+"\n";
				}
				else
					retour+="(null) null\n";
					
			}
			retour = retour + "-----------------------------------------------"+ "\n";
			return retour;
		}

		/// <summary>
		/// Fonction de Debug qui transforme la session en Liste
		/// </summary>
		/// <param name="list">La liste destinatrice</param>
		public static void ToListView(ListView list)
		{
			IDictionaryEnumerator enu = session.GetEnumerator();
	
			
			while(enu.MoveNext())
			{
				ListViewItem item;
				// As above, the key must be a string.
				item = new ListViewItem(" "+(string)enu.Key);
		
				if(enu.Value != null)
				{
					item.SubItems.Add(enu.Value.GetType().ToString());
					item.SubItems.Add(enu.Value.ToString());
				}
				else
				{
					item.SubItems.Add("Null");
					item.SubItems.Add("Null");
				}
				item.ImageIndex = 2;
				list.Items.Add(item);
			}
		}
	}
}
