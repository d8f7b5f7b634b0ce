/*
 * Loads a named set of text entries for one language from an XML file into a Hashtable of key to
 * display string. The language comes from the "CodeLangue" session item unless it is passed in.
 * Definitions stays null until LoadFromFile runs.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	public class TextDictionary
	{
		private String name;
		private String languageCode;
		private Hashtable definitions;

		public TextDictionary()
		{
			if (Session.isItem("CodeLangue"))
				this.languageCode = (String)Session.getItem("CodeLangue");
		}

		public TextDictionary(String name)
		{
			this.name = name;
			if (Session.isItem("CodeLangue"))
				this.languageCode = (String)Session.getItem("CodeLangue");
		}
		public TextDictionary(String name, String languageCode)
		{
			this.name = name;
			this.languageCode = languageCode;
		}

		public String Name
		{
			get
			{
				return this.name;
			}
				set
			{
				this.name = value;
			}
		}

		public String LanguageCode
		{
			get
			{
				return this.languageCode;
			}
		}

		public Hashtable Definitions
		{
			get
			{
				return this.definitions;
			}
		}

		public void LoadFromFile()
		{
			String path = "";
			try
			{
				// With language "fr" and name "Form1", the path is the DebutDicPath prefix
				// followed by fr\Form1.xml. A missing file leaves Definitions as an empty table.
				path = InitConstants.DebutDicPath + this.languageCode + "\\" + this.name + ".xml";
				this.definitions = new Hashtable();
				if(System.IO.File.Exists(path))
				{
					XmlTextReader reader = new XmlTextReader(path);
					// With no resolver, external DTDs and entities are not fetched while reading.
					reader.XmlResolver = null;
					while (reader.Read())
					{
						XmlNodeType nType = reader.NodeType;
						if (nType == XmlNodeType.Element && reader.Name.Equals("text"))
						{
							// Read the attributes.
							String key = reader.GetAttribute("key");
							String value = reader.GetAttribute("value");
							// Underscores become ampersands, which WinForms text uses to mark
							// access keys.
							value = value.Replace("_", "&");
							this.definitions.Add(key, value);
						}
					}
					reader.Close();
				}
			}
			catch
			{
				// Any exception lands here, including a repeated key or a text element without a
				// value attribute. Definitions then keeps only the entries read before it.
				MessageBox.Show("FILE NOT FOUND: " + path);
			}
		}
	}
}
