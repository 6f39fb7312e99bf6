using System;
using Lorvolin.Bus.Asx.FW.Common;
using Xunit;

namespace Lorvolin.Bus.Asx.Tests
{
    public class FrameworkTests
    {
        /// <summary>ConstantManager reads its constants from aplxml/constant.xml beside the assembly.</summary>
        [Fact]
        public void ConstantManagerReadsConstantFromXml()
        {
            Assert.Equal(50000, ConstantManager.Instance.GetAsInt("MPEG4Port_MaxValue"));
            Assert.Equal("6.2", ConstantManager.Instance.GetAsString(ConstantManager.ConsName_QSVEnableVersion));
        }

        /// <summary>A key the XML does not define is an error, not a default value.</summary>
        [Fact]
        public void ConstantManagerRejectsUnknownKey()
        {
            Assert.False(ConstantManager.Instance.CheckKey("NoSuchConstant"));
            Assert.Throws<ArgumentException>(() => ConstantManager.Instance.GetAsInt("NoSuchConstant"));
        }
    }
}
