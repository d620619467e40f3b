/*
 * Checks the expression parser, the JavaScript that BuildExp makes from its tree of ExpCell nodes,
 * the shared name counter, CellFrame's layer request, address resolution, and barcode images read
 * back with ZXing. Parse yields a root cell whose State gives success or the error found. BuildExp
 * turns a successful tree into fully bracketed JavaScript and fills a sorted table from generated
 * d_ names to the referenced text, and it throws FormatException for a tree in error.
 */
using System.Collections.Generic;
using System.Drawing;
using belnofen.rgp30.RGPUtil;
using belnofen.rgp30.RGPUtil.DBG;
using Xunit;
using ZXing;

namespace RGP30.Tests
{
    // The expression counter is static: every test that reads it lives in this one class, whose
    // tests xunit runs one after another.
    public class UtilTests
    {
        [Fact]
        public void Expression_BuildsJavaScriptAndSymbolTable()
        {
            // Resetting the counter makes the names start at d_0; a repeated reference reuses the
            // name of its first use.
            Expression.ResetCntObj();
            // The root is the lowest-precedence operator, >=, with the + and % sides beneath it;
            // @{Tank level} is a braced reference whose braces allow the space.
            ExpCell cell = new Expression(@"(\SW\COUNTER + @{Tank level}) * 2 >= \SW\COUNTER % 0x10").Parse();
            Assert.Equal(ExpCellStateEnum.Success, cell.State);
            Assert.Equal(">=", cell.Text);

            var table = new SortedList<string, string>();
            string js = ExpCell.BuildExp(ref table, cell);

            // Every operation gets its own brackets, so (d_0 + d_1) times 2 becomes ((d_0 + d_1) *
            // 2), and the literal 0x10 passes through as written.
            Assert.Equal("(((d_0 + d_1) * 2) >= (d_0 % 0x10))", js);
            // The keys come back sorted, and each value is the reference without its @{ }
            // wrapping.
            Assert.Equal(new[] { "d_0", "d_1" }, table.Keys);
            Assert.Equal(new[] { @"\SW\COUNTER", "Tank level" }, table.Values);
        }

        /// <summary>
        /// Two operands with no operator, a lone =, and @ without braces give syntax or
        /// unknown-word errors; unmatched or empty brackets, a missing right operand, and malformed
        /// numbers each have their own state.
        /// </summary>
        [Theory]
        [InlineData("  ", ExpCellStateEnum.E_ExpressionEmpty)]
        [InlineData("a b", ExpCellStateEnum.E_Syntax)]
        [InlineData("(a b)", ExpCellStateEnum.E_Syntax)]
        [InlineData("a = b", ExpCellStateEnum.E_UnknownWord)]
        [InlineData("a + @b", ExpCellStateEnum.E_UnknownWord)]
        [InlineData("(a + b", ExpCellStateEnum.E_InvalidBrackets)]
        [InlineData("a + b)", ExpCellStateEnum.E_InvalidBrackets)]
        [InlineData("a + @{b", ExpCellStateEnum.E_InvalidBrackets)]
        [InlineData("a * ()", ExpCellStateEnum.E_InvalidBrackets)]
        [InlineData("a * (b +)", ExpCellStateEnum.E_NotFoundOperand)]
        [InlineData("a - ", ExpCellStateEnum.E_NotFoundOperand)]
        [InlineData("a + 1.2.3", ExpCellStateEnum.E_InvalidLiteral)]
        [InlineData("12ab", ExpCellStateEnum.E_InvalidLiteral)]
        public void Expression_ErrorGivesItsStateAndStopsTheBuild(string text, ExpCellStateEnum state)
        {
            // Whatever the error, BuildExp throws rather than emitting partial JavaScript.
            ExpCell cell = new Expression(text).Parse();
            Assert.Equal(state, cell.State);
            var table = new SortedList<string, string>();
            Assert.Throws<System.FormatException>(() => ExpCell.BuildExp(ref table, cell));
        }

        [Fact]
        public void Expression_EmptyReferenceIsOnlyAWarning()
        {
            // @{ } names nothing, yet only the argument of the && node's left operand carries a
            // warning; the root stays Success and still builds, and the regex accepts any counter
            // value because this test does not reset it.
            ExpCell cell = new Expression("!@{ } && -x").Parse();
            Assert.Equal(ExpCellStateEnum.Success, cell.State);
            Assert.Equal(ExpCellStateEnum.W_NotFoundDevice, cell.Left.Arg.State);
            var table = new SortedList<string, string>();
            Assert.Matches(@"^\(\(!d_\d+\) && \(-d_\d+\)\)$", ExpCell.BuildExp(ref table, cell));
        }

        [Fact]
        public void CntObjStr_CountsAndResetRestarts()
        {
            // Each read of CntObjStr returns the count as text and then advances it, so two reads
            // give 0 then 1.
            Expression.ResetCntObj();
            Assert.Equal("0", Expression.CntObjStr);
            Assert.Equal("1", Expression.CntObjStr);
            Expression.ResetCntObj();
            Assert.Equal("0", Expression.CntObjStr);
        }

        [Fact]
        public void CellFrame_AsksForTheNextLayerWithTheCellsOperands()
        {
            // a + -b parses to + with a on the left and a unary minus on the right.
            ExpCell cell = new Expression("a + -b").Parse();
            using (var frame = new CellFrame())
            {
                RequireFrameEventArgs got = null;
                frame.RequireFrameEvent += (s, e) => got = e;
                // A cell control wrapping null raises no request; the + cell appended at layer 3
                // asks for layer 4 with its two operands.
                frame.Append(new CellCtl(null), 2);
                Assert.Null(got);
                frame.Append(new CellCtl(cell), 3);
                Assert.Equal(4, got.Layer);
                Assert.Equal("a", got.LeftCell.Text);
                Assert.Equal("-", got.RightCell.Text);
                // After both appends the frame holds one control and is 220 wide.
                Assert.Single(frame.Controls);
                Assert.Equal(220, frame.Width);
            }
        }

        [Fact]
        public void GetIPAddressString_ResolvesNamesAndRejectsOtherText()
        {
            // A host name is resolved and dotted text with leading zeros is normalised; text that
            // is neither gives an empty string.
            Assert.Equal("127.0.0.1", NetHelper.GetIPAddressString("localhost"));
            Assert.Equal("127.0.0.1", NetHelper.GetIPAddressString("127.000.000.001"));
            Assert.Equal("", NetHelper.GetIPAddressString("no host!"));
        }

        [Fact]
        public void GetBCImage_FixedSizeQrDecodesBack()
        {
            // With auto-size off, the bitmap keeps the requested 150 by 120 and the QR code in it
            // still decodes to the input text.
            using (var img = (Bitmap)BarcodeHelper.GetBCImage(new Size(150, 120), Color.Black, Color.White, "RGP30 table 7", false))
            {
                Assert.Equal(new Size(150, 120), img.Size);
                Assert.Equal("RGP30 table 7", new BarcodeReader().Decode(img).Text);
            }
            // The parts box icon is drawn with no text.
            Assert.Equal(new Size(60, 60), BarcodeHelper.GetBCImage(new Size(60, 60), Color.Black, Color.White, null, false).Size);
        }

        [Fact]
        public void GetBCImage_AutoSizeGivesTheCodesOwnSquare()
        {
            // With auto-size on, the image is square, between 60 and the requested 120 wide, and
            // still decodes in navy on yellow.
            using (var img = (Bitmap)BarcodeHelper.GetBCImage(new Size(120, 120), Color.Navy, Color.Yellow, "http://example.invalid/a", true))
            {
                Assert.Equal(img.Width, img.Height);
                Assert.InRange(img.Width, 60, 120);
                Assert.Equal("http://example.invalid/a", new BarcodeReader().Decode(img).Text);
            }
        }
    }
}
