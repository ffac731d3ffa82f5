namespace WelraFen.Commands
{
    /// <summary>
    /// Runs commands and keeps the undoable ones for undo and redo.
    /// </summary>
    public interface ICommandHistory
    {
        bool CanRedo { get; }

        bool CanUndo { get; }

        int MaxHistorySize { get; set; }

        void ClearHistory();

        void Do(ICommand command);

        void Redo();

        void Undo();
    }
}
