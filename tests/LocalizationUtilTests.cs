/*
 * Checks that GetUICulture maps Windows locale IDs onto supported UI cultures: two different IDs
 * collapse onto 0x3801, others keep their asserted names.
 */
using MelraRen;
using Xunit;

public class LocalizationUtilTests
{
    [Fact]
    public void GetUICulture_CollapsesRegionalVariantsAndFallsBackToEnglish()
    {
        Assert.Equal(0x3801, LocalizationUtil.GetUICulture(0x401).LCID);
        Assert.Equal(0x3801, LocalizationUtil.GetUICulture(0x4001).LCID);
        Assert.Equal("zh-CN", LocalizationUtil.GetUICulture(0x1004).Name);
        Assert.Equal("zh-HK", LocalizationUtil.GetUICulture(0x1404).Name);
        Assert.Equal("es-ES", LocalizationUtil.GetUICulture(0x2C0A).Name);
        Assert.Equal("es-MX", LocalizationUtil.GetUICulture(0x80A).Name);
        Assert.Equal("en-US", LocalizationUtil.GetUICulture(0x809).Name);
        // An ID of 0 still yields a culture: en-US.
        Assert.Equal("en-US", LocalizationUtil.GetUICulture(0).Name);
    }
}
