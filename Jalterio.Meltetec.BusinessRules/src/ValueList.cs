/*
 * Pairs a list code with one of its string values, as built by ValueListManager, and compares two
 * such pairs for equality.
 */
namespace Jalterio.Meltetec.BusinessRules
{
	public class ValueList
	{
		private int codeValueList;
		private string valueOfList;

		public ValueList(int codeValueList, string valueOfList)
		{
			this.codeValueList = codeValueList;
			this.valueOfList = valueOfList;
		}

		public int CodeValueList
		{
			get{ return codeValueList;}
			set{ codeValueList = value;}
		}
		public string ValueOfList
		{
			get{ return valueOfList;}
			set{ valueOfList = value;}
		}
		public int CompareTo(object objValueList)
		{
			// Returns 0 only when both code and value match, and -1 otherwise; it never returns 1,
			// so it tests equality and cannot sort. An argument that is not a ValueList throws on
			// the cast.
			if(codeValueList == ((ValueList)objValueList).CodeValueList && ValueOfList == ((ValueList)objValueList).ValueOfList)
				return 0;
			return -1;
		}
	}
}
