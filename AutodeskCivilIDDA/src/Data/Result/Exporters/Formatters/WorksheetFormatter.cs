/*
 * Widens each visible worksheet column that holds any content so it fits its text, as an extension
 * method on a ClosedXML worksheet.
 */
using ClosedXML.Excel;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters
{
    internal static class WorksheetFormatter
    {
        #region Public Methods

        public static void AdjustColumContents(this IXLWorksheet worksheet, int lastRowToCheck, int minSixe, int maxSize)
        {
            try
            {
                foreach (IXLColumn column in worksheet.ColumnsUsed(XLCellsUsedOptions.AllContents))
                {
                    if (column.IsHidden)
                    {
                        continue;
                    }
                    // Only rows 1 through lastRowToCheck are measured, and the width stays between
                    // minSixe and maxSize; with lastRowToCheck set to 1, only the header row
                    // decides the width.
                    column.AdjustToContents(1, lastRowToCheck, minSixe, maxSize);
                }
            }
            catch (Exception)
            {
                // prevents failure caused by "empty" worksheets
            }
        }

        #endregion Public Methods
    }
}
