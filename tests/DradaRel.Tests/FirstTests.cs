/*
 * Checks two MDData helpers that need no database: splitting a SAM file name into code, month and
 * version, and stepping back a period of months from a given month.
 */
using DradaRel.DBCtrl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DradaRel.Tests
{
    public class FirstTests
    {
        [Fact]
        public void CheckSamFile_GoodAndBadNames()
        {
            MDData md = new MDData();
            string name = "", code = "", ym = "";
            int ver = 0;
            // "12345678_202001.L02" splits at the underscore and the dot into code 12345678, month
            // 202001 and version 2, and the same name with an X extension is refused.
            Assert.True(md.CheckSamFile(@"C:\in\12345678_202001.L02", ref name, ref code, ref ym, ref ver));
            Assert.Equal("12345678_202001.L02", name);
            Assert.Equal("12345678", code);
            Assert.Equal("202001", ym);
            Assert.Equal(2, ver);
            Assert.False(md.CheckSamFile(@"C:\in\12345678_202001.X02", ref name, ref code, ref ym, ref ver));
        }

        [Fact]
        public void GetStartYearMonthFromPeriod_AcrossJanuary()
        {
            string y = "", m = "";
            // A period of three months counted from 02 takes in 02, 01 and 12, so it crosses
            // January and starts in month 12 of the year before.
            new MDData().GetStartYearMonthFromPeriod("2020", "02", 3, ref y, ref m);
            Assert.Equal("2019", y);
            Assert.Equal("12", m);
        }
    }
}
