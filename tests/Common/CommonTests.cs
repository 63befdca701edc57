/*
 * Tests mapping a CT device ID to its device type and INI file name, and AdrCommon.GetAge's years
 * and leftover months, with birth dates relative to today so they hold on any day.
 */
using System;
using LanvoTor;
using Xunit;

namespace NeoTests.Common
{
    public class CommonTests
    {
        [Theory]
        [InlineData(220, AdrDefine.EnCtDeviceType.AUGE, "AUGE.ini")]
        [InlineData(243, AdrDefine.EnCtDeviceType.AZ3000CT, "AZ3000CT.ini")]
        [InlineData(260, AdrDefine.EnCtDeviceType.Alphard2520, "Alphard.ini")]
        [InlineData(244, AdrDefine.EnCtDeviceType.NotCt, null)]
        public void DeviceIdGivesTheCtDeviceType(int nDevId, AdrDefine.EnCtDeviceType enExpected, string strIni)
        {
            var enType = CtDeviceTypeUtil.GetDeviceType(nDevId);

            Assert.Equal(enExpected, enType);
            // A type counts as CT exactly when it has an INI name; NotCt has neither.
            Assert.Equal(strIni != null, enType.IsCt());
            Assert.Equal(strIni, enType.GetIniFileName());
        }

        [Fact]
        public void AgeCountsYearsAndTheMonthsLeft()
        {
            DateTime dtToday = DateTime.Today;
            // Ten years and three months before today gives 123 months, so 10 and 3.
            DateTime dtBirth = dtToday.AddYears(-10).AddMonths(-3);
            int nYear, nMonth;

            AdrCommon.GetAge(dtBirth.Year, dtBirth.Month, dtBirth.Day, out nYear, out nMonth);
            Assert.Equal(10, nYear);
            Assert.Equal(3, nMonth);

            // 誕生日の前日はまだ満年齢に届かない
            DateTime dtTomorrow = dtToday.AddDays(1).AddYears(-5);
            // Five years before tomorrow is 60 calendar months, but the birthday has not come yet,
            // so one month less: 59, or 4 years 11 months.
            AdrCommon.GetAge(dtTomorrow.Year, dtTomorrow.Month, dtTomorrow.Day, out nYear, out nMonth);
            Assert.Equal(4, nYear);
            Assert.Equal(11, nMonth);
        }
    }
}
