using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TordaNia.Tests
{
    public class StartTests
    {
        [Fact]
        public void FormOpensWithTitleTabsAndDefaults()
        {
            using (FormJob job = new FormJob())
            {
                // The title is built from the assembly's informational version, so changing that
                // version changes this expectation.
                string version = typeof(Form1).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                Assert.Equal("Jack Pot Ver" + version, job.Form.Text);
                TabControl tabs = job.Control<TabControl>("tabControl1");
                Assert.Equal(new[] { "Split", "Merge" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text });
                Assert.Equal("korean", job.Control<ComboBox>("sourceLang_comboBox").SelectedItem);
                Assert.Equal("SDLXLIFF", job.Control<ComboBox>("fileType_comboBox").SelectedItem);
            }
        }

        [Fact]
        public void ExitOnEitherTabClosesTheWindow()
        {
            // button2 sits on the Split tab and button4 on Merge, and either one must dispose the
            // form.
            foreach (string exit in new[] { "button2", "button4" })
            {
                using (FormJob job = new FormJob())
                {
                    job.Control<TabControl>("tabControl1").SelectedIndex = exit == "button2" ? 0 : 1;
                    job.Control<Button>(exit).PerformClick();
                    Assert.True(job.Form.IsDisposed);
                }
            }
        }

        [Fact]
        public void LoadSettingReadsPhoneAndPassword()
        {
            string xml = Path.GetTempFileName();
            // The root element is NXoneSetting, and phone and password are read from its child
            // elements.
            File.WriteAllText(xml, "<NXoneSetting><phone>13800000000</phone><password>secret</password></NXoneSetting>");
            // LoadSetting is found by reflection on TordaNia.Common and called statically with the
            // file path.
            object settings = typeof(Form1).Assembly.GetType("TordaNia.Common").GetMethod("LoadSetting").Invoke(null, new object[] { xml });
            Assert.Equal("13800000000", settings.GetType().GetProperty("Phone").GetValue(settings));
            Assert.Equal("secret", settings.GetType().GetProperty("Password").GetValue(settings));
            File.Delete(xml);
        }

        [Fact]
        public void AccountCheckRefusesAndShowsTheToolsName()
        {
            // The test host's folder has no patch.xml, so the check refuses before any request.
            using (FormJob job = new FormJob())
            {
                job.Control<Button>("button1").PerformClick();
                // The refusal shows two messages: the first names patch.xml, and the second shows
                // only the tool's name.
                Assert.Equal(2, job.Messages.Count);
                Assert.Contains("patch.xml", job.Messages[0]);
                Assert.Equal("Jack Pot", job.Messages[1]);
            }
        }
    }
}
