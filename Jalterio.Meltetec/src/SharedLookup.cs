/// <summary>
/// Holds one Hashtable in a static field shared across the program; it stays null until some code
/// assigns it.
/// </summary>
internal class SharedLookup
{
      internal static System.Collections.Hashtable Table; 
}
