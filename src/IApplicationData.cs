/*
 * A snapshot of the application's data that the undo and redo stacks can hold.
 */
namespace Dcide
{
    public interface IApplicationData
    {
        // Returns a deep copy, so a stored snapshot is never changed by later edits.
        IApplicationData Duplicate();
    }
}
