/*
 * Writes text and numbers into named cells of one worksheet in an xlsx workbook, which is either
 * built with a single empty sheet or copied from a template, and saves it at a destination path
 * that must not already exist. Export does all the work in a hidden temporary file next to the
 * destination and passes each cell to ExcelSheetWriter. It then drops cached dimension and
 * calculation-chain data and tells the spreadsheet to recalculate fully when opened. The temporary
 * file is moved into place only after the package is closed, and the finally block deletes any
 * leftover and reports cleanup failures through the log callback.
 */
using System.Globalization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Titan.Excel;

public static class WorkbookExporter {
    /// <summary>
    /// The three arrays are parallel: entry i is written as a number when numbers[i] has a value,
    /// otherwise as texts[i].
    /// </summary>
    public static void Export(string? template,string destination,string sheetName,string[] addresses,string[] texts,double?[] numbers,Action<string> log) {
        destination=Path.GetFullPath(destination);
        if(File.Exists(destination))throw new IOException("The export file already exists.");
        string folder=Path.GetDirectoryName(destination)!;
        // The temporary file sits in the destination folder, so the final File.Move stays on the
        // same volume.
        string temp=Path.Combine(folder,".titan-"+Guid.NewGuid().ToString("N")+".xlsx");
        try{
            if(template==null){
                using SpreadsheetDocument created=SpreadsheetDocument.Create(temp,SpreadsheetDocumentType.Workbook);
                WorkbookPart wbp=created.AddWorkbookPart();
                wbp.Workbook=new Workbook();
                WorksheetPart wsp=wbp.AddNewPart<WorksheetPart>();
                wsp.Worksheet=new Worksheet(new SheetData());
                wbp.Workbook.Append(new Sheets(new Sheet{
                    Id=wbp.GetIdOfPart(wsp),
                    SheetId=1,
                    Name=sheetName
                }));
                wbp.Workbook.Save();
            }else File.Copy(template,temp,false);
            // With no template, the using declaration closes the created package at the end of the
            // if block, so both paths reopen the file here and share the writing code.
            using(SpreadsheetDocument document=SpreadsheetDocument.Open(temp,true)){
                WorkbookPart workbook=document.WorkbookPart ?? throw new InvalidDataException("The template does not contain a workbook part.");
                Sheet? sheet=workbook.Workbook.GetFirstChild<Sheets>()
                    ?.Elements<Sheet>().FirstOrDefault(s=>s.Name?.Value==sheetName);
                // The sheet is matched by exact name, so a freshly created workbook always finds
                // the sheet it just named.
                if(sheet?.Id?.Value==null)throw new InvalidOperationException("Worksheet '"+sheetName+"' was not found in the template.");
                WorksheetPart worksheet=(WorksheetPart)workbook.GetPartById(sheet.Id!.Value!);
                if(addresses.Length!=texts.Length||addresses.Length!=numbers.Length)
                    throw new ArgumentException("Mismatched cell arrays.");
                ExcelSheetWriter writer=new(worksheet.Worksheet);
                for(int i=0;i<addresses.Length;i++){
                    if(numbers[i] is double value)writer.SetNumber(addresses[i],value);
                    else writer.Set(addresses[i],texts[i]);
                }
                // The stored dimension may not cover newly written cells, so it is removed rather
                // than left stale.
                SheetDimension? dimension=worksheet.Worksheet.GetFirstChild<SheetDimension>();
                dimension?.Remove();
                worksheet.Worksheet.Save();
                // Written cells lose any formula, so the old calculation chain is deleted and a
                // full recalculation on load is requested instead.
                if(workbook.CalculationChainPart!=null)workbook.DeletePart(workbook.CalculationChainPart);
                CalculationProperties calc=workbook.Workbook.CalculationProperties
                    ??new CalculationProperties();
                calc.FullCalculationOnLoad=true;calc.ForceFullCalculation=true;
                workbook.Workbook.CalculationProperties=calc;
                workbook.Workbook.Save();
            }
            // Overwrite is false: if the destination has appeared since the check, this throws and
            // the finally block removes the temporary file.
            File.Move(temp,destination,false);
        }finally{
            try{if(File.Exists(temp))File.Delete(temp);}
            catch(IOException){log("Excel temporary file cleanup failed. File="+temp);}
            catch(UnauthorizedAccessException){log("Excel temporary file cleanup denied. File="+temp);}
        }
    }
}
/// <summary>
/// Edits SheetData in place, keeping rows ordered by RowIndex and cells within a row ordered by
/// column.
/// </summary>
sealed class ExcelSheetWriter {
    readonly SheetData data;
    internal ExcelSheetWriter(Worksheet worksheet)=>
        data=worksheet.GetFirstChild<SheetData>()
            ??throw new InvalidDataException("The template worksheet does not contain sheet data.");
    public void SetNumber(string address,double value){
        (int row,int column)=ParseAddress(address);
        Set(row,column,value);
    }
    public void Set(string address,string value){
        (int row,int column)=ParseAddress(address);
        Set(row,column,value);
    }
    public void Set(int row,int column,string value){
        Cell cell=GetCell(row,column);
        ClearValue(cell);
        cell.DataType=CellValues.InlineString;
        // A null value is written as an empty string, and Preserve keeps its leading and trailing
        // spaces.
        cell.InlineString=new InlineString(new Text(value??""){Space=SpaceProcessingModeValues.Preserve});
    }
    public void Set(int row,int column,double value){
        if(double.IsNaN(value)||double.IsInfinity(value))throw new InvalidOperationException("The Excel numeric value must be finite.");
        Cell cell=GetCell(row,column);
        ClearValue(cell);
        cell.DataType=CellValues.Number;
        // Round-trip format with invariant culture always uses '.' as the decimal point, so 0.1 is
        // stored as "0.1".
        cell.CellValue=new CellValue(value.ToString("R",CultureInfo.InvariantCulture));
    }
    static void ClearValue(Cell cell){
        cell.CellFormula=null;
        cell.CellValue=null;
        cell.InlineString=null;
    }
    Cell GetCell(int rowNumber,int column){
        if(rowNumber<1||rowNumber>1048576||column<1||column>16384)
            throw new ArgumentOutOfRangeException(nameof(rowNumber),"The cell address is outside the Excel worksheet limits.");
        // A missing row is inserted before the first row with a higher index, or appended when
        // InsertBefore gets a null reference.
        Row? row=data.Elements<Row>().FirstOrDefault(r=>r.RowIndex?.Value==(uint)rowNumber);
        if(row==null){
            row=new Row{RowIndex=(uint)rowNumber};
            data.InsertBefore(row,data.Elements<Row>().FirstOrDefault(r=>r.RowIndex?.Value>(uint)rowNumber));
        }
        string address="";
        // Bijective base-26: for column 28, (27%26) gives 'B', then n becomes 1 and gives 'A', so
        // the result is "AB".
        for(int n=column;n>0;n=(n-1)/26)address=(char)('A'+(n-1)%26)+address;
        address+=rowNumber.ToString(CultureInfo.InvariantCulture);
        Cell? cell=row.Elements<Cell>().FirstOrDefault(c=>c.CellReference?.Value==address);
        if(cell==null){
            cell=new Cell{CellReference=address};
            // A neighbouring cell without a reference makes ParseAddress throw a FormatException.
            row.InsertBefore(cell,row.Elements<Cell>().FirstOrDefault(c=>ParseAddress(c.CellReference?.Value).Item2>column));
        }
        return cell;
    }
    static (int row,int column) ParseAddress(string? address){
        if(string.IsNullOrEmpty(address))throw new FormatException("The Excel cell address is empty.");
        // "$b$3" becomes "B3", which parses to row 3, column 2; NumberStyles.None rejects signs
        // and spaces in the row digits.
        address=address.Replace("$","").ToUpperInvariant();
        int i=0,column=0;
        while(i<address.Length&&address[i]>='A'&&address[i]<='Z')column=checked(column*26+address[i++]-'A'+1);
        if(column<1||column>16384||!int.TryParse(address.AsSpan(i),NumberStyles.None,
            CultureInfo.InvariantCulture,out int row)||row<1||row>1048576)
            throw new FormatException("Invalid Excel cell address: "+address);
        return (row,column);
    }
}
