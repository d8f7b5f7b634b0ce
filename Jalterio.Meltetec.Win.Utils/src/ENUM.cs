/*
 * Enumerations shared by the table-cell controls: which appearance aspect changed, border sides,
 * print font size and print column type. Several members are aliases equal to an existing value.
 */
namespace Jalterio.Meltetec.Win.Utils
{
	public enum AppearanceValueChanged
	{
		BackColor,
		ForeColor,
		ImageIndex,
		Borders
	}

	public enum BorderSides
	{
		Left,
		Top,
		Right,
		Bottom,
		All,
		None
	}
	#region Enumerations
	public enum PrintFontSize
	{
		Small,
		Medium,
		Large,
		Normal = Medium,
		normal = Medium,
		Big = Large
	}

	#region InitUserControl
	public enum PrintingColumnType
	{
		Text,
		Numeric,
		PhoneNumber,
		Date,
		NormalText = Text,
		Number = Numeric,
		Phone = PhoneNumber,
		dt = Date
	}
	#endregion
	#endregion
}
