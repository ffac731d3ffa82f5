/*
 * Tests undo and redo through CommandHistory, using a command that logs each Execute and Undo. The
 * first test walks a do/undo/redo sequence and checks the log. The second covers a non-undoable
 * command clearing the history, non-redoable commands, and trimming to MaxHistorySize.
 */
using System;
using System.Collections.Generic;
using WelraFen.Commands;
using Xunit;

namespace Tests.WelraFen
{
    public class CommandHistoryTests
    {
        private class Command : ICommand
        {
            private readonly string name;
            private readonly List<string> log;

            public Command(string name, List<string> log, bool isUndoable = true, bool isRedoable = true)
            {
                this.name = name;
                this.log = log;
                IsUndoable = isUndoable;
                IsRedoable = isRedoable;
            }

            public bool IsRedoable { get; private set; }
            public bool IsUndoable { get; private set; }
            public void Execute() { log.Add("do " + name); }
            public void Undo() { log.Add("undo " + name); }
        }

        [Fact]
        public void CommandsAreDoneUndoneAndRedone()
        {
            var log = new List<string>();
            ICommandHistory history = new CommandHistory();
            history.Do(new Command("a", log));
            history.Do(new Command("b", log));
            Assert.False(history.CanRedo);

            history.Undo();
            history.Undo();
            // Redo runs Execute again, so the log shows "do a" and "do b" twice.
            history.Redo();
            history.Redo();
            history.Undo();
            // Doing c after undoing b drops b from redo, so Redo throws.
            history.Do(new Command("c", log));
            Assert.Throws<InvalidOperationException>(() => history.Redo());
            history.Undo();
            history.Undo();

            Assert.Equal(new[] { "do a", "do b", "undo b", "undo a", "do a", "do b", "undo b", "do c", "undo c", "undo a" }, log);
            Assert.False(history.CanUndo);
            Assert.Throws<InvalidOperationException>(() => history.Undo());
        }

        [Fact]
        public void TheHistoryIsClearedByACommandThatCannotBeUndoneAndTrimmedToItsSize()
        {
            var log = new List<string>();
            // Only the two latest undoable commands are kept.
            var history = new CommandHistory { MaxHistorySize = 2 };
            history.Do(new Command("a", log));
            // The non-undoable save empties the history, so a can no longer be undone.
            history.Do(new Command("save", log, isUndoable: false));
            Assert.False(history.CanUndo);

            history.Do(new Command("b", log));
            history.Do(new Command("c", log, isRedoable: false));
            history.Do(new Command("d", log, isRedoable: false));
            // Undoing d, which is not redoable, leaves nothing to redo.
            history.Undo();
            Assert.False(history.CanRedo);
            history.Undo();
            // b was trimmed when d pushed the history past two entries, so a third Undo throws.
            Assert.Throws<InvalidOperationException>(() => history.Undo());
            Assert.Equal(new[] { "undo d", "undo c" }, log.GetRange(log.Count - 2, 2));
        }
    }
}
