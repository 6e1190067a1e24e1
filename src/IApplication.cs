/*
 * What the graphical panel needs from the application object: the current model, the editing
 * state, the dirty flag and the undo stack.
 */
namespace Dcide
{
    public interface IApplication
    {
        Model Model { get; set; }
        ApplicationState State { get; set; }
        bool Dirty { get; set; }
        void PushUndoStack(IApplicationData value);
    }
}
