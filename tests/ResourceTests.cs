using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using MelraRen;
using Xunit;

public class ResourceTests
{
    static string ReadCompiled(string name)
    {
        using Stream resources = typeof(LocalizationUtil).Assembly.GetManifestResourceStream("MelraRen.g.resources");
        using ResourceReader reader = new ResourceReader(resources);
        reader.GetResourceData(name, out _, out byte[] data);
        return Encoding.UTF8.GetString(data);
    }

    [Fact]
    public void StringTable_HoldsEveryKeyTheCodeLooksUp()
    {
        string table = ReadCompiled("res/lang/stringresources.en-us.baml");
        foreach (string key in new[] { "IDS_App_Name", "IDS_Text_NewForcePad", "IDS_Text_ForcePadHelp",
                                       "IDS_Text_ClickSound", "IDS_Text_AdjustClickThreshold" })
        {
            Assert.Contains(key, table);
        }
    }

    [Fact]
    public void MainPage_HoldsTheTwelvePagesInGoToPageIDOrder()
    {
        string mainPage = ReadCompiled("mainpage.baml");
        string[] pages = { "HomePage", "Page1Intro", "Page2Taskbar", "Page3Menu", "Page4RClickDef", "Page5RClickFP",
                           "Page6DragDef", "Page7DragFP", "Page8ScrollDef", "Page9ScrollFP", "Page10ZoomDef", "Page11ZoomFP" };
        int[] positions = pages.Select(page => mainPage.IndexOf(page + ".xaml", StringComparison.Ordinal)).ToArray();
        Assert.DoesNotContain(-1, positions);
        Assert.Equal(positions.OrderBy(p => p), positions);
    }
}
