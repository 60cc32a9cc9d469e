/*
 * Tests the workbook export by transferring the loaded sample study into a temporary file through
 * DataImport_Export. The file is then read back as SpreadsheetML XML to check the sheet names and
 * their order, selected cells, and that every Number cell parses as an invariant-culture decimal.
 * A second test checks that an empty context produces no file at all. Cell finds a value by
 * worksheet name, 1-based row and a cell's name attribute.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using DynamicRepaymentsAlgorithm;
using RepaymentsDatabaseAccessLayer;
using Xunit;

namespace DynamicRepayments.Tests
{
    // The workbook export: a loaded study handed to a FileSystem through DataImport_Export and read back as SpreadsheetML.
    public class ExportTests
    {
        [Fact]
        public void WritesTheSampleStudyAsAWorkbook()
        {
            Repayments_Database db = new Repayments_Database(DatabaseTests.ConnectionString) { StudyID = 1, UserID = "tester" };
            // GetStudyDataContext loads the study's bond lists, which the bond sheets are written
            // from.
            db.GetStudyDataContext();
            string path = Path.GetTempFileName();
            FileSystem workbook = new FileSystem { Filename = path };
            new DataImport_Export(db, workbook).PerformTransfer();
            // The workbook is closed before the file is read back from disk.
            workbook.Close();

            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            Assert.Equal(new[] { "Study Parameters", "Class Defaults", "Federal Historical Bonds", "Federal Projected Bonds", "NonFederal Historical Bonds", "Replacement Bonds", "Rate Forward Table 1" },
                xml.SelectNodes("/ss:Workbook/ss:Worksheet/@ss:Name", ns).Cast<XmlNode>().Select(name => name.Value));
            // Row 2 in XPath's 1-based numbering is the row after the first one in each sheet.
            Assert.Equal("Sample Study", Cell(xml, ns, "Study Parameters", 2, "study_nm"));
            Assert.Equal("AtPar", Cell(xml, ns, "Class Defaults", 2, "CallPremiumComputationMethod"));
            Assert.Equal("30/360", Cell(xml, ns, "Federal Historical Bonds", 2, "DayCountMethod"));
            // Typed cells hold what the format reads: ISO dates, 1 or 0 for a bool, numbers in Number cells, captions as text.
            Assert.Equal("2025-05-01T00:00:00", Cell(xml, ns, "Class Defaults", 2, "RecordCallDate"));
            Assert.Equal("1", Cell(xml, ns, "Class Defaults", 2, "Callability"));
            Assert.All(xml.SelectNodes("//ss:Data[@ss:Type='Number']", ns).Cast<XmlNode>(),
                data => Assert.True(data.InnerText == "" || decimal.TryParse(data.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number), data.InnerText));
        }

        // An empty context holds nothing to write: the transfer leaves no file behind.
        [Fact]
        public void WritesNoWorkbookForAnEmptyContext()
        {
            // Unlike GetTempFileName, this only builds a random name and creates no file, so
            // File.Exists shows whether the transfer wrote one.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            new DataImport_Export(new FileSystem { DataSet = new RepaymentContext() }, new FileSystem { Filename = path }).PerformTransfer();
            Assert.False(File.Exists(path));
        }

        static string Cell(XmlDocument xml, XmlNamespaceManager ns, string sheet, int row, string column)
        {
            // Cells are matched by a plain name attribute, not ss:Name; when no cell matches,
            // SelectSingleNode returns null and reading InnerText throws.
            return xml.SelectSingleNode(string.Format("//ss:Worksheet[@ss:Name='{0}']/ss:Table/ss:Row[{1}]/ss:Cell[@name='{2}']/ss:Data", sheet, row, column), ns).InnerText;
        }
    }
}
