namespace WelraFen.Commands
{
    /// <summary>
    /// An operation that a command history runs and may undo and redo.
    /// </summary>
    public interface ICommand
    {
        bool IsRedoable { get; }

        bool IsUndoable { get; }

        void Execute();

        void Undo();
    }
}
