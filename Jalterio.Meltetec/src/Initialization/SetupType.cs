/*
 * Lists three setup modes; NotDefine is zero, so unassigned SetupType fields default to it.
 */
namespace Jalterio.Meltetec.Initialization
{
	public enum SetupType
	{
		NotDefine,
		Client,
		Server
	}
}
