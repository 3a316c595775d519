/*
 * Declares the progress callback signature, taking a source object and ProgressEventArgs.
 */
namespace Recognizer.Dollar
{
	public delegate void ProgressEventHandler( object source, ProgressEventArgs e);
}
