using System;
using System.Globalization;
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
        }
    }
}
