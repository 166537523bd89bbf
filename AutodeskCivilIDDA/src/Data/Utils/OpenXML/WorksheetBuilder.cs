/*
 * Adds a new worksheet to an existing workbook part and registers it in the workbook's sheet list.
 * Build creates the worksheet part with empty sheet data and creates the Sheets element if it is
 * absent. It picks a sheet id one above the highest existing id and derives a name, either fixed
 * or from a prefix plus that id. The name is then made unique ignoring case, and every created
 * piece is returned in a WorksheetCreationResult. WithName and WithIndexedName switch the naming
 * mode, so the last call wins.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Autodesk.Civil.IDDA.Data.Utils.OpenXML;

public class WorksheetBuilder
{
    private string _sheetName = "Sheet";
    private string _namePrefix = "Sheet";
    private bool _indexName = false;

    public WorksheetBuilder WithName(string sheetName)
    {
        _sheetName = sheetName;
        _indexName = false;
        return this;
    }

    // Set a name prefix, the sheetId will be appended to it
    public WorksheetBuilder WithIndexedName(string prefix)
    {
        _namePrefix = prefix;
        _indexName = true;
        return this;
    }

    public WorksheetCreationResult Build(WorkbookPart workbookPart)
    {
        var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
        worksheetPart.Worksheet = new Worksheet(new SheetData());

        // workbookPart.Workbook must already be set; only the first Sheets child is used.
        var sheets = workbookPart.Workbook.GetFirstChild<Sheets>();
        if (sheets == null)
        {
            sheets = workbookPart.Workbook.AppendChild(new Sheets());
        }

        var relationshipId = workbookPart.GetIdOfPart(worksheetPart);
        // Example: sheets with ids 1, 2 and 5 give 6; with prefix "Run" and indexed naming, the
        // name is then "Run6".
        var sheetId = GenerateUniqueSheetId(sheets);

        var proposedName = _indexName
            ? $"{_namePrefix}{sheetId}"
            : _sheetName;

        // Ensure uniqueness
        proposedName = EnsureUniqueSheetName(sheets, proposedName);

        var sheet = new Sheet
        {
            Id = relationshipId,
            SheetId = sheetId,
            Name = proposedName
        };

        sheets.Append(sheet);

        return new WorksheetCreationResult
        {
            WorksheetPart = worksheetPart,
            Sheet = sheet,
            SheetId = sheetId,
            SheetName = proposedName,
            RelationshipId = relationshipId
        };
    }
    private static uint GenerateUniqueSheetId(Sheets sheets)
    {
        uint newSheetId = 1;

        // An empty sheet list keeps 1. Max over nullable values returns null when every sheet
        // lacks an id, which falls back to the sheet count plus one.
        if (sheets.Elements<Sheet>().Any())
        {
            var existingIds = sheets.Elements<Sheet>()
                                    .Select(s => s.SheetId?.Value)
                                    .Where(id => id.HasValue);

            var maxId = existingIds.Max();
            if (maxId.HasValue)
                newSheetId = maxId.Value + 1;
            else
                newSheetId = (uint)(sheets.Elements<Sheet>().Count() + 1);
            
        }

        return newSheetId;
    }

    private static string EnsureUniqueSheetName(Sheets sheets, string proposedName)
    {
        var usedNames = sheets.Elements<Sheet>()
                              .Select(s => s.Name?.Value)
                              .Where(name => !string.IsNullOrEmpty(name))
                              .ToHashSet(StringComparer.OrdinalIgnoreCase);

        // Names compare ignoring case, so "data" clashes with an existing "Data".
        if (!usedNames.Contains(proposedName))
            return proposedName;

        // Append a counter to make it unique
        int counter = 1;
        string uniqueName;
        // Example: if "Data" and "Data_1" exist, the loop tries "Data_1", then returns "Data_2".
        do
        {
            uniqueName = $"{proposedName}_{counter}";
            counter++;
        } while (usedNames.Contains(uniqueName));

        return uniqueName;
    }
}

/// <summary>
/// Carries the part, the Sheet entry, and the id, name and relationship id Build assigned, so
/// callers can write cells and reference the sheet without looking it up again.
/// </summary>
public class WorksheetCreationResult
{
    public required WorksheetPart WorksheetPart { get; set; }
    public required Sheet Sheet { get; set; }
    public required uint SheetId {  get; set; }
    public required string SheetName {  get; set; }
    public required string RelationshipId { get; set; }
}
