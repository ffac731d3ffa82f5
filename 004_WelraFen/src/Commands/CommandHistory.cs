/*
 * Keeps an undo list and a redo list of commands, each with its newest entry at index 0. Do
 * executes a command and, if it is undoable, puts it on the undo list and empties the redo list. A
 * command that cannot be undone empties both lists instead. Undo moves the newest history entry to
 * the redo list after calling its Undo, and Redo moves it back after executing it again. The undo
 * list is trimmed from its oldest end after every push.
 */
namespace WelraFen.Commands
{
    using System;
    using System.Collections.Generic;

    public class CommandHistory : ICommandHistory
    {
        private readonly List<ICommand> history = new List<ICommand>();

        private readonly List<ICommand> undoneCommands = new List<ICommand>();
        
        /// <summary>
        /// No range check is made. A new value takes effect only at the next Do or Redo, and a
        /// value of 0 empties history at that point.
        /// </summary>
        private int maxHistorySize = 50;

        public bool CanUndo
        {
            get { return history.Count > 0; }
        }

        public bool CanRedo
        {
            get
            {
                if (undoneCommands.Count == 0)
                {
                    return false;
                }
                // Redo re-executes the command that Undo removed last.
                return undoneCommands[0].IsRedoable;
            }
        }

        public int MaxHistorySize
        {
            get
            {
                return maxHistorySize;
            }

            set
            {
                maxHistorySize = value;
            }
        }

        public void ClearHistory()
        {
            history.Clear();
            undoneCommands.Clear();
        }

        public void Do(ICommand command)
        {
            command.Execute();
            if (command.IsUndoable)
            {
                // A new undoable command starts a new branch of changes, so the commands undone
                // before it can no longer be redone.
                undoneCommands.Clear();
                history.Insert(0, command);
                RemoveExcessCommandsFromHistory();
            }
            else
            {
                // A command that cannot be undone cuts the chain, so nothing done before it may be
                // undone or redone across it.
                ClearHistory();
            }
        }

        public void Redo()
        {
            if (!CanRedo)
            {
                throw new InvalidOperationException("Nothing to redo");
            }
            var commandToRedo = undoneCommands[0];
            undoneCommands.RemoveAt(0);
            commandToRedo.Execute();
            history.Insert(0, commandToRedo);
            RemoveExcessCommandsFromHistory();
        }

        public void Undo()
        {
            if (!CanUndo)
            {
                throw new InvalidOperationException("Nothing to undo");
            }

            // Index 0 is the most recent command, so undo runs from newest to oldest; the redo
            // list is never trimmed.
            var commandToUndo = history[0];
            history.RemoveAt(0);
            commandToUndo.Undo();
            undoneCommands.Insert(0, commandToUndo);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when history is empty, because the List indexer is
        /// used without a CanUndo check.
        /// </summary>
        protected ICommand LastCommand
        {
            get
            {
                return history[0];
            }
        }

        private void RemoveExcessCommandsFromHistory()
        {
            // The oldest entries sit at the end of the list, so they are dropped first. With the
            // limit at 50 and 51 entries, one pass removes the oldest.
            while (history.Count > MaxHistorySize)
            {
                history.RemoveAt(history.Count - 1);
            }
        }
    }
}
