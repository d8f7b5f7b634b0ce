/*
 * Enumerates five validation kinds, numbered zero to four in declaration order.
 */
namespace Jalterio.Meltetec
{
    public enum ControlValidationType
    {
        Required,
        Numeric,
        PhoneNumber,
        PostalCode,
        RequiredPhoneNumber
    }
}
