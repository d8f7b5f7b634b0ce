using System.Xml.Serialization;
using System.IO;

namespace Jalterio.Meltetec.Initialization
{
	/// <summary>
	/// Keep track of init states
	/// </summary>
	[XmlRoot("StepState")]
	public class StepState
	{
		/// <summary>
		/// The file name is relative, so it resolves against the process's current working
		/// directory and not the executable's folder.
		/// </summary>
		[XmlElement("setupType")]
		private SetupType setupType;

		[XmlElement("msdeInstalled")]
		private bool msdeInstalled;

		[XmlElement("msdeStarted")]
		private bool msdeStarted;

		[XmlElement("dbAttached")]
		private bool dbAttached;

		[XmlElement("dbInitialized")]
		private bool dbInitialized;

		[XmlElement("serverName")]
		private string serverName;

		/// <summary>
		/// Gets or sets the type of the setup.
		/// </summary>
		/// <value>The type of the setup.</value>
		public SetupType SetupType
		{
			set{setupType = value;}
			get{return setupType;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [MSDE is installed].
		/// </summary>
		/// <value><c>true</c> if [MSDE is installed]; otherwise, <c>false</c>.</value>
		public bool MsdeInstalled
		{
			set{msdeInstalled = value;}
			get{return msdeInstalled;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [MSDE is started].
		/// </summary>
		/// <value><c>true</c> if [MSDE is started]; otherwise, <c>false</c>.</value>
		public bool MsdeStarted
		{
			set{msdeStarted = value;}
			get{return msdeStarted;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [DB is attached].
		/// </summary>
		/// <value><c>true</c> if [DB is attached]; otherwise, <c>false</c>.</value>
		public bool DbAttached
		{
			set{dbAttached = value;}
			get{return dbAttached;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [DB is initialized].
		/// </summary>
		/// <value><c>true</c> if [DB is initialized]; otherwise, <c>false</c>.</value>
		public bool DbInitialized
		{
			set{dbInitialized = value;}
			get{return dbInitialized;}
		}
		/// <summary>
		/// Gets or sets the name of the server.
		/// </summary>
		/// <value>The name of the server.</value>
		public string ServerName
		{
			set{serverName = value;}
			get{return serverName;}
		}

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="StepState"/> class.
		/// </summary>
		public StepState()
		{	
		}
		#endregion

		#region Method
		/// <summary>
		/// Loads  step states from XML file.
		/// </summary>
		/// <returns></returns>
		public static StepState FromXML()
		{
			// If the file exists, this instance is replaced by the deserialized one. It is only
			// kept as the default when the file is missing.
			StepState state = new StepState();

			// When there is no state file, the method returns a NotDefine state, and
			// ApplicationCanRun then returns false.
			if (File.Exists("setupstate.gzl"))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(StepState));

				// Read File
				TextReader textReader = new StreamReader("setupstate.gzl");
				// A malformed or unreadable file throws here and the exception reaches the caller.
				// The reader is then not closed.
				state = (StepState) serializer.Deserialize(textReader);
				textReader.Close();
			}
			else
			{
				// These explicitly reset every flag so that a fresh install starts with no step
				// marked done. ServerName stays null.
				state.setupType = SetupType.NotDefine;
				state.msdeInstalled = false;
				state.msdeStarted = false;
				state.dbAttached = false;
				state.dbInitialized = false;
			}
			return state;
		}

		/// <summary>
		/// Save steps states to XML file.
		/// </summary>
		/// <param name="info">The info.</param>
		public static void ToXML(StepState info)
		{
			// write file
			XmlSerializer serializer = new XmlSerializer(typeof(StepState));
			// This overwrites any existing state file in the working directory.
			TextWriter stream = new StreamWriter("setupstate.gzl");
			serializer.Serialize(stream, info);
			stream.Close();
		}

		/// <summary>
		/// Check state to see if application can run
		/// </summary>
		public static bool ApplicationCanRun()
		{
			// Any SetupType value without a case below leaves this at false.
			bool result = false;
			StepState state = StepState.FromXML();
			
			switch(state.SetupType)
			{
				case SetupType.NotDefine:
					result = false;
					break;
				case SetupType.Server:
					// A server install counts as ready only when all four steps have succeeded.
					// Any single false blocks the run.
					if (state.msdeInstalled && state.msdeStarted && state.dbAttached && state.dbInitialized)
					{
						result = true;
					}
					else
					{
						result = false;
					}
					break;
				case SetupType.Client:
					// A client only needs a server name. An empty string is not null, so it also
					// passes.
					if (state.ServerName != null)
					{
						result = true;
					}
					else
					{
						result = false;
					}
					break;
			}

			return result;
		}
		#endregion
	}
}
