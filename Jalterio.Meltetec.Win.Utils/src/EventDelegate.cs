/*
 * Declares the sender-and-arguments handler type that takes ActivateCellChangeEventArgs.
 */
namespace Jalterio.Meltetec.Win.Utils
{
	public delegate void ActivateCellChangeEventHandler(object sender , ActivateCellChangeEventArgs e );
}
