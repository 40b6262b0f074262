/*
 * Tests CExcel.CargarExcel2007 on a minimal xlsx built by hand. Each test writes
 * xl/sharedStrings.xml and xl/worksheets/sheet1.xml into a fresh folder, zips them with
 * CCompresionExtendedBase.ZipDirectory and loads the result into a DataTable, with a temp folder
 * beside it.
 */
using System;
using System.Data;
using System.IO;
using Minetra.eRGenCommons;
using valsaVia;
using Xunit;

namespace Tests.valsaVia
{
    public class ExcelTests
    {
        [Fact]
        public void CExcel_CargarExcel2007_LeeLaHojaConSusNombresDeColumna()
        {
            string carpeta = InformesDCPTests.CarpetaNueva();
            string paquete = Path.Combine(carpeta, "libro");
            Directory.CreateDirectory(Path.Combine(paquete, "xl", "worksheets"));
            // Shared strings are indexed from 0, so Codigo is 0, Descripcion is 1 and IBUPROFENO
            // 600 is 2.
            File.WriteAllText(Path.Combine(paquete, "xl", "sharedStrings.xml"),
                "<sst xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><si><t>Codigo</t></si><si><t>Descripcion</t></si><si><t>IBUPROFENO 600</t></si></sst>");
            // Cells with t="s" hold a shared-string index. A2 has no type, so 1234567890123 is a
            // literal number. Row 1 gives the column names, leaving one data row.
            File.WriteAllText(Path.Combine(paquete, "xl", "worksheets", "sheet1.xml"),
                "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><dimension ref=\"A1:B2\"/><sheetData>" +
                "<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\" t=\"s\"><v>1</v></c></row>" +
                "<row r=\"2\"><c r=\"A2\"><v>1234567890123</v></c><c r=\"B2\" t=\"s\"><v>2</v></c></row></sheetData></worksheet>");
            string xlsx = Path.Combine(carpeta, "libro.xlsx");
            CCompresionExtendedBase.ZipDirectory(paquete, xlsx);
            DataTable tabla = new DataTable();

            Assert.True(CExcel.CargarExcel2007(xlsx, Path.Combine(carpeta, "temp"), tabla));

            Assert.Equal(new[] { "Codigo", "Descripcion" }, new[] { tabla.Columns[0].ColumnName, tabla.Columns[1].ColumnName });
            Assert.Single(tabla.Rows);
            Assert.Equal("IBUPROFENO 600", tabla.Rows[0]["Descripcion"]);
            // The numeric cell is expected back as the string "1234567890123", not as a number.
            Assert.Equal("1234567890123", tabla.Rows[0]["Codigo"]);
        }

        [Fact]
        public void CExcel_CargarExcel2007_LeeCeldasVaciasFormulasErroresYTextosConFormato()
        {
            string carpeta = InformesDCPTests.CarpetaNueva();
            string paquete = Path.Combine(carpeta, "libro");
            Directory.CreateDirectory(Path.Combine(paquete, "xl", "worksheets"));
            // The first string is rich text in two runs, a bold "IBUPROFENO" and " 600" with its
            // space preserved. The runs are expected joined as "IBUPROFENO 600".
            File.WriteAllText(Path.Combine(paquete, "xl", "sharedStrings.xml"),
                "<sst xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><si><r><rPr><b/></rPr><t>IBUPROFENO</t></r><r><t xml:space=\"preserve\"> 600</t></r></si><si><t>PARACETAMOL</t></si></sst>");
            // A1 is an empty styled cell, expected as DBNull. B1 is a formula whose cached value 2
            // is expected as "2". C1 has error type, and its text #DIV/0! is kept. D1 and E1 point
            // to shared strings 0 and 1.
            File.WriteAllText(Path.Combine(paquete, "xl", "worksheets", "sheet1.xml"),
                "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><dimension ref=\"A1:E1\"/><sheetData>" +
                "<row r=\"1\"><c r=\"A1\" s=\"1\"/><c r=\"B1\"><f>1+1</f><v>2</v></c><c r=\"C1\" t=\"e\"><v>#DIV/0!</v></c><c r=\"D1\" t=\"s\"><v>0</v></c><c r=\"E1\" t=\"s\"><v>1</v></c></row></sheetData></worksheet>");
            string xlsx = Path.Combine(carpeta, "libro.xlsx");
            CCompresionExtendedBase.ZipDirectory(paquete, xlsx);
            DataTable tabla = new DataTable();

            // With these extra arguments, row 1 is not used for column names. Its five values land
            // in Rows[0] instead.
            Assert.True(CExcel.CargarExcel2007(xlsx, Path.Combine(carpeta, "temp"), tabla, "1", false));

            Assert.Equal(new object[] { DBNull.Value, "2", "#DIV/0!", "IBUPROFENO 600", "PARACETAMOL" }, tabla.Rows[0].ItemArray);
        }
    }
}
