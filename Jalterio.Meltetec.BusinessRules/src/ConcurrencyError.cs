/*
 * Names the checks that can fail when a database update collides with another user's change; the
 * later names reuse earlier values, so comparing against one alias also matches its twin.
 */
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
		None,
		// Names used by the forms, each equal to the check it stands for
		NoError = None,
		NoConflict = None,
		SpecialistAlreadyLoaded = Specialist,
		AgendaAlreadyLoaded = Schedule,
		AgendaAppointmentModified = Appointment,
		DatesModified = AppointmentCut
	}
}
