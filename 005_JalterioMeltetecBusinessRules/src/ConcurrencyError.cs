namespace Jalterio.Meltetec.BusinessRules
{
	/// <summary>
	///		Liste all possible concurrency error while updating database
	/// </summary>
	public enum ConcurrencyError
	{
		Schedule,
		Specialist,
		AppointmentType,
		Appointment,
		AppointmentCut,
		None
	}
}
