/*
 * Shows the wait cursor from construction until disposal, then puts back the cursor that was
 * current before.
 */
using System;
using System.Windows.Forms;

namespace C3D_BatchSave
{
    class usewaitcursor : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so this keeps the cursor from
        /// before the wait cursor.
        /// </summary>
        private Cursor old = Cursor.Current;
        public usewaitcursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
        public void Dispose()
        {
            Cursor.Current = old;
        }
    }
}
