/*
 * Keeps appended strings in a file, one Base64 line per entry, with a single undo point. The first
 * append after a commit or rollback takes a snapshot of the whole file text; Rollback rewrites the
 * file from that snapshot and Commit discards it. Every public operation except Commit runs
 * through PerformStateSafeAction. That method turns I/O, access and security exceptions into a
 * permanent Inconsistent state, after which those operations do nothing.
 */
using System;
using System.IO;
using System.Security;
using System.Text;

namespace Analytics.Common
{
    public class PersistentStringStorage : IDisposable, IPersistentStringStorage
    {
        private FileStream _fileStream;
        private StreamReader _streamReader;
        private StreamWriter _streamWriter;

        /// <summary>
        /// Null while there is no undo point; otherwise it holds the file text as it was before the
        /// current run of appends.
        /// </summary>
        private string _prevStableState;

        public PersistentStringStorage(string filepath)
        {
            PerformStateSafeAction(
                () =>
                {
                    // FileMode.Create starts from an empty file and replaces any existing one.
                    // State still has its default value, Consistent, at this point, which is what
                    // lets this action run.
                    _fileStream = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                    _streamReader = new StreamReader(_fileStream);
                    _streamWriter = new StreamWriter(_fileStream);
                    State = PersistentStringStorageState.Consistent;
                });
        }

        private PersistentStringStorageState State { get; set; }

        public void Dispose()
        {
            PerformStateSafeAction(() => { _fileStream?.Dispose(); });
        }

        public void StateSafeCommit()
        {
            _prevStableState = null;
        }

        public void StateSafeAppend(string value)
        {
            PerformStateSafeAction(
                () =>
                {
                    if (!IsPreviousStableStateExist()) _prevStableState = ReadContent();

                    // Base64 keeps each entry on one line whatever the value contains, so the file
                    // stays one entry per line.
                    AppendInternal(Convert.ToBase64String(Encoding.UTF8.GetBytes(value)), true);
                });
        }

        public void StateSafeRollback()
        {
            PerformStateSafeAction(
                () =>
                {
                    if (IsPreviousStableStateExist())
                    {
                        ClearFile();
                        // No newline is added here, because the snapshot already ends with the
                        // separators written by earlier appends.
                        AppendInternal(_prevStableState, false);
                        _prevStableState = null;
                    }
                });
        }

        private bool IsPreviousStableStateExist()
        {
            return _prevStableState != null;
        }

        private void AppendInternal(string value, bool appendNewLine)
        {
            SeekToEnd();

            _streamWriter.Write(value);
            if (appendNewLine) _streamWriter.Write(Environment.NewLine);

            _streamWriter.Flush();
        }

        private string ReadContent()
        {
            SeekToBegin();
            return _streamReader.ReadToEnd();
        }

        private void ClearFile()
        {
            _fileStream.SetLength(0);
            _fileStream.Flush(true);
        }

        private void SeekToBegin()
        {
            _fileStream.Seek(0, SeekOrigin.Begin);
        }

        private void SeekToEnd()
        {
            _fileStream.Seek(0, SeekOrigin.End);
        }

        private void PerformStateSafeAction(Action action)
        {
            // Once the state is Inconsistent, the storage never returns to Consistent.
            if (State != PersistentStringStorageState.Consistent) return;

            try
            {
                action();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is SecurityException)
            {
                State = PersistentStringStorageState.Inconsistent;
            }
        }
    }
}
