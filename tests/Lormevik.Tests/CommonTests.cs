using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Xunit;

namespace Lormevik.Tests
{
    public class CommonTests
    {
        [Fact]
        public void StringFormatsAcceptDisplayNamesAndCodesAndRejectOthers()
        {
            var resources = new ResourceManager(CultureInfo.InvariantCulture);
            Assert.Equal("HELLO WORLD", Format.GetStringFormatted("upper case", "Hello world", resources));
            Assert.Equal("Hello World", Format.GetStringFormatted("TC", "HELLO WORLD", resources));
            Assert.Equal(Format.FormatType.Numeric, Format.GetFormatType("Currency", resources));
            Assert.Throws<LormevikSystemException>(() => Format.GetStringFormatted("lc", "x", resources));
            Assert.Equal("Hello.  ", Format.GetStringFormatted("SC", "hello.  ", resources));
            Assert.Equal(resources.GetResourceObject("DateFormats_LongDate"), Format.GetDateFormatType("D", resources));
        }

        [Fact]
        public void InvariantSelectKeepsTheLiteralsOfTheFilter()
        {
            var codes = new DataTable { Locale = new CultureInfo("en-US") };
            codes.Columns.Add("Code");
            codes.Rows.Add("15");
            codes.Rows.Add("1,5");
            Assert.Equal("1,5", codes.InvariantSelect("Code = '1,5'").Single()["Code"]);
        }
    }
}
