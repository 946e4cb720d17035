/*
 * Verifies the resources compiled into the MelraRen assembly and the files copied next to it. Each
 * test opens the embedded WPF resource bundle, then reads an entry's raw bytes or lists all entry
 * names, and searches them for expected keys, page references or art paths; help and video files
 * are checked on disk instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using MelraRen;
using Xunit;

public class ResourceTests
{
    static ResourceReader OpenCompiled()
    {
        // Opens the compiled resource bundle embedded in the assembly that defines
        // LocalizationUtil; the entry names used here are lowercase paths.
        return new ResourceReader(typeof(LocalizationUtil).Assembly.GetManifestResourceStream("MelraRen.g.resources"));
    }

    static string ReadCompiled(string name)
    {
        using ResourceReader reader = OpenCompiled();
        // The raw bytes are binary BAML; decoding them as UTF-8 only lets the tests find ASCII
        // names inside them by substring search.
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
        // Each page's ".xaml" reference is located by ordinal search; -1 means that page is
        // absent.
        int[] positions = pages.Select(page => mainPage.IndexOf(page + ".xaml", StringComparison.Ordinal)).ToArray();
        Assert.DoesNotContain(-1, positions);
        // Equal to its own sorted copy only when the references appear in the listed order.
        Assert.Equal(positions.OrderBy(p => p), positions);
    }

    [Fact]
    public void Art_IsCompiledIn_AndTheHelpAndVideosSitBesideTheAssembly()
    {
        using ResourceReader reader = OpenCompiled();
        // Enumerating a ResourceReader yields DictionaryEntry items whose keys are the resource
        // names.
        string[] compiled = reader.Cast<System.Collections.DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
        foreach (string art in new[] { "1_4_task_bar.png", "1_4_task_bar_tray.png", "filedrag.cur", "filedrop.cur",
                                       "menu.png", "file.png", "folder.png", "zoom.png" })
        {
            Assert.Contains("res/" + art, compiled);
        }

        foreach (string file in new[] { "MelronoForcePadApp.rtf", "Melrono1FCornerClickForce.wmv", "Melrono2FClickForce.wmv",
                                        "Melrono1FThumbDrag.wmv", "Melrono1FDragForce.wmv", "Melrono2FingerScrollRevNB.wmv",
                                        "Melrono2FingerScrollingNB.wmv", "Melrono2FVScrollNForce.wmv",
                                        "Melrono2FVScrollNForce_Win8.wmv", "TalraVio.wmv", "BravoLin.wmv" })
        {
            // These files are looked up in the test output directory, not the bundle; the file
            // name is the failure message.
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, file)), file);
        }
    }
}
