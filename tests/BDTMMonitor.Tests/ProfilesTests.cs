/*
 * Drives the monitor form's profiles tab end to end: it creates, renames, edits, selects, deletes,
 * saves and reloads connection profiles. It checks both the combo box and the configuration held
 * by the form's static manager. The steps must run in this order, because the reload at the end
 * checks what the last successful save wrote.
 */
using System.IO;
using System.Windows.Forms;
using org.fentetix.cmcf.aum;
using org.fentetix.cmcf.bdtm.monitor;
using Xunit;

namespace org.fentetix.cmcf.bdtm.tests
{
	//the Configuration tab's connection profiles
	public class ProfilesTests
	{
		/// <summary>
		/// returns the item texts in display order, markers such as "*" and "(built-in)" included,
		/// so a whole list is compared in one assertion
		/// </summary>
		private static string[] profileNames(ComboBox profiles)
		{
			string[] names = new string[profiles.Items.Count];
			for(int i = 0; i < names.Length; i++)
			{
				names[i] = profiles.Items[i].ToString();
			}
			return names;
		}

		private static AUMConfigFile configFile()
		{
			// reads the private static field by reflection to see the profiles held in memory
			// before any save; if the field is renamed, GetField returns null and the test fails
			// here
			return ((IAUMInterface)typeof(BDTMMonitorForm).GetField("myAUMManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).ConfigFile;
		}

		[Fact]
		public void profilesAreCreatedRenamedSelectedDeletedSavedAndReloaded()
		{
			string profilesFile = Path.Combine(Gui.Folder, "aumConfig.xml");
			// kept before the form opens so the finally block can put the file back even when an
			// assertion fails
			string shipped = File.ReadAllText(profilesFile);
			BDTMMonitorForm form = Gui.openForm(-1);
			try
			{
				Gui.get<TabControl>(form, "mytabControl").SelectedTab = Gui.get<TabPage>(form, "mytabProfiles");
				ComboBox profiles = Gui.get<ComboBox>(form, "mycboProfiles");
				TextBox name = Gui.get<TextBox>(form, "mytxtProfileName");
				TextBox timeout = Gui.get<TextBox>(form, "mytxtTimeout");
				Assert.Equal(new string[] { "Production* (built-in)", "Staging (built-in)" }, profileNames(profiles));
				Assert.True(name.ReadOnly);
				Assert.False(Gui.get<Button>(form, "mybtnDeleteProfile").Enabled);

				//a new profile copies the default one and can be edited
				Gui.click(form, "mybtnCreateNewProfile");
				Assert.Equal("New Profile", name.Text);
				Assert.False(name.ReadOnly);
				Assert.Equal("http://localhost:8080/client/metamanifest.xml", Gui.get<TextBox>(form, "mytxtMetaManifestURL").Text);
				Gui.get<TextBox>(form, "mytxtManifestURL").Text = "http://localhost:9090/manifest.xml";

				//renamed, it is one profile under the new name
				name.Text = "Mine";
				Assert.True(configFile().Contains("Mine"));
				Assert.False(configFile().Contains("New Profile"));
				Assert.Equal("Mine", profiles.SelectedItem.ToString());

				//a timeout that isn't a number is refused
				timeout.Text = "soon";
				// the refused text leaves the timeout copied from the default profile
				Assert.Equal(30000, configFile().GetConfiguration("Mine").TimeoutIntervalInMS);
				timeout.Text = "1500";

				//opening the Information tab keeps the unsaved profiles
				TabControl tabs = Gui.get<TabControl>(form, "mytabControl");
				tabs.SelectedTab = Gui.get<TabPage>(form, "mytabSnapshot");
				// the flag shows the Information tab did its loading
				Assert.True(Gui.get<bool>(form, "myHaveLoadedInstalledFiles"));
				tabs.SelectedTab = Gui.get<TabPage>(form, "mytabProfiles");
				Assert.True(configFile().Contains("Mine"));

				Gui.click(form, "mybtnMakeSelected");
				Assert.Equal(new string[] { "Production (built-in)", "Staging (built-in)", "Mine*" }, profileNames(profiles));

				//a second new profile is deleted before the save
				Gui.click(form, "mybtnCreateNewProfile");
				Gui.click(form, "mybtnDeleteProfile");
				// three items means only the second new profile went away
				Assert.Equal(3, profiles.Items.Count);

				//a save that fails is told to the user
				File.Delete(profilesFile);
				// a directory at the file's path makes the save fail
				Directory.CreateDirectory(profilesFile);
				string told = null;
				// registered before the click, so the box shown during the save is caught
				Gui.onDialog(box =>
				{
					told = box.Text;
					Gui.press(box, "OK");
				});
				Gui.click(form, "mybtnSaveProfiles");
				// removed before the assertion so the path is free for the next save and for the
				// restore
				Directory.Delete(profilesFile);
				Assert.Equal("Could Not Save Profiles", told);

				Gui.click(form, "mybtnSaveProfiles");

				//reloading reads what was saved
				name.Text = "Unsaved";
				Gui.click(form, "mybtnReloadProfiles");
				Assert.Equal(new string[] { "Production (built-in)", "Staging (built-in)", "Mine*" }, profileNames(profiles));
				Assert.Equal("Mine", name.Text);
				Assert.Equal("http://localhost:9090/manifest.xml", Gui.get<TextBox>(form, "mytxtManifestURL").Text);
				Assert.Equal("1500", timeout.Text);
			}
			finally
			{
				Gui.close(form);
				File.WriteAllText(profilesFile, shipped);
			}
		}
	}
}
