/*
 * Reads two comma-separated files as UTF-8 into lists of string rows, copies each list into its
 * own worksheet, and writes a single workbook named Config.xlsx into the given folder. Worksheet
 * names are fixed as Config1 and Config2.
 */
using ClosedXML.Excel;
using Microsoft.VisualBasic.FileIO;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RalreLio.Utils
{
    /// <summary>
    /// Exports the Config.csv files of the data folders to an Excel workbook.
    /// </summary>
    public static class CSVUtils
    {
        public static void ExportToWorkbook(string dataConfig1, string dataConfig2, string filePath)
        {
            // Both files are read before the workbook or output file exists, so a missing or
            // unreadable input throws here and no Config.xlsx is created or replaced.
            List<string[]> rows1 = ReadCsv(dataConfig1);
            List<string[]> rows2 = ReadCsv(dataConfig2);
            using (var workbook = new XLWorkbook())
            {
                AddSheet(workbook, "Config1", rows1);
                AddSheet(workbook, "Config2", rows2);
                // A stream, unlike SaveAs(path), does not create a missing result folder.
                using (FileStream stream = File.Create(Path.Combine(filePath, "Config.xlsx")))
                {
                    workbook.SaveAs(stream);
                }
            }
        }

        /// <summary>
        /// Each record becomes one string array; rows may differ in length, and quoted fields may
        /// hold commas and doubled quotes.
        /// </summary>
        private static List<string[]> ReadCsv(string path)
        {
            var rows = new List<string[]>();
            using (var parser = new TextFieldParser(path, Encoding.UTF8))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");
                // Spaces around a field are kept, so " name " is exported with both of its spaces.
                parser.TrimWhiteSpace = false;
                while (!parser.EndOfData)
                {
                    rows.Add(parser.ReadFields());
                }
            }
            return rows;
        }

        private static void AddSheet(XLWorkbook workbook, string name, List<string[]> rows)
        {
            IXLWorksheet sheet = workbook.Worksheets.Add(name);
            for (int row = 0; row < rows.Count; row++)
            {
                for (int column = 0; column < rows[row].Length; column++)
                {
                    // The loops count from zero but ClosedXML cells count from one, so rows[0][1]
                    // lands in cell B1.
                    sheet.Cell(row + 1, column + 1).Value = rows[row][column];
                }
            }
        }
    }
}
