namespace Jalterio.Meltetec
{
    /// <summary>
    /// Emplacement d'un rendez-vous (Appointment.IsToMove) : dans l'agenda ou dans la liste
    /// des rendez-vous à déplacer.
    /// </summary>
    public enum AppointmentPlaceType
    {
        Agenda = 0,
        AppointmentToMove = 1
    }
}
