/*
 * Checks CSVUtils.ExportToWorkbook against real files in new temporary folders. One test reads the
 * resulting workbook back and compares cell text. The other checks that a missing input throws and
 * leaves no output.
 */
using ClosedXML.Excel;
using RalreLio.Utils;
using System;
using System.IO;
using Xunit;

namespace RalreLio.Tests
{
    /// <summary>
    /// Tests of the export run by MainPage.Button_Click.
    /// </summary>
    public class CSVUtilsTests
    {
        /// <summary>
        /// A new GUID as the folder name keeps each test's files apart from every other run.
        /// </summary>
        private static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void ExportToWorkbookWritesBothConfigFiles()
        {
            string data1 = NewFolder(), data2 = NewFolder(), result = NewFolder();
            // The second record checks that spaces around a field are kept and that a quoted field
            // keeps its comma and turns doubled quotes into single ones.
            File.WriteAllText(Path.Combine(data1, "Config.csv"), "key,value\n name ,\"a,b \"\"c\"\"\"\n");
            // Japanese text and full-width digits check that UTF-8 input is read correctly and
            // that the values come back exactly as written.
            File.WriteAllText(Path.Combine(data2, "Config.csv"), "名前,値\n設定,０１\n");

            CSVUtils.ExportToWorkbook(Path.Combine(data1, "Config.csv"), Path.Combine(data2, "Config.csv"), result);

            using (var workbook = new XLWorkbook(Path.Combine(result, "Config.xlsx")))
            {
                IXLWorksheet sheet1 = workbook.Worksheet("Config1");
                Assert.Equal("value", sheet1.Cell("B1").GetText());
                Assert.Equal(" name ", sheet1.Cell("A2").GetText());
                Assert.Equal("a,b \"c\"", sheet1.Cell("B2").GetText());
                IXLWorksheet sheet2 = workbook.Worksheet("Config2");
                Assert.Equal("名前", sheet2.Cell("A1").GetText());
                Assert.Equal("０１", sheet2.Cell("B2").GetText());
            }
        }

        [Fact]
        public void ExportToWorkbookThrowsWithoutConfigFile()
        {
            string data1 = NewFolder(), data2 = NewFolder(), result = NewFolder();
            // Only the first folder gets a file, so reading the second path fails after the first
            // has been read.
            File.WriteAllText(Path.Combine(data1, "Config.csv"), "key,value\n");

            Assert.Throws<FileNotFoundException>(() => CSVUtils.ExportToWorkbook(
                Path.Combine(data1, "Config.csv"), Path.Combine(data2, "Config.csv"), result));
            // Both files are read before anything is written, so the result folder stays without a
            // workbook.
            Assert.False(File.Exists(Path.Combine(result, "Config.xlsx")));
        }
    }
}
