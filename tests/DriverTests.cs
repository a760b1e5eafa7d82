/*
 * Checks the driver's registration and setup dialog against the profile kept in the current user's
 * registry. Each test starts from NewProfile, which unregisters the driver so no values from
 * earlier tests remain. Each then reads back what registration or the dialog wrote, through a
 * Profile with device type FilterWheel. Value names in FilterNames and FocusOffsets are zero-based
 * slot indices, while the dialog's controls are numbered from 1.
 */
using ASCOM.LORLEREX;
using ASCOM.Utilities;
using Microsoft.Win32;
using Xunit;

namespace LORLEREX.Tests
{
    public class DriverTests
    {
        const string DriverId = "ASCOM.LORLEREX.FilterWheel";

        static Profile NewProfile()
        {
            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
            return new Profile { DeviceType = "FilterWheel" };
        }

        [Fact]
        public void RegisterCreatesEntryAndUnregisterRemovesIt()
        {
            Profile profile = NewProfile();
            FilterWheel.RegisterASCOM(typeof(FilterWheel));
            // Registration is expected to create the driver key, with the description as its
            // default value and the FilterNames and FocusOffsets subkeys.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ASCOM\FilterWheel Drivers\" + DriverId))
            {
                Assert.Equal("LORLEREX FilterWheel", key.GetValue(""));
                Assert.NotNull(key.OpenSubKey("FilterNames"));
                Assert.NotNull(key.OpenSubKey("FocusOffsets"));
            }
            // A slot value is written before unregistering, so the last assertion shows that the
            // subkeys' contents are removed along with the driver key.
            profile.WriteValue(DriverId, "0", "Red", "FilterNames");

            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\ASCOM\FilterWheel Drivers\" + DriverId));
            Assert.Equal("", profile.GetValue(DriverId, "0", "FilterNames"));
        }

        [Fact]
        public void SetupShowsDefaultsAndOkSavesWhatIsTyped()
        {
            Profile profile = NewProfile();
            Ui.WhileOpen(new FilterWheel().SetupDialog, form =>
            {
                SetupDialogForm dialog = (SetupDialogForm)form;
                // Without saved values, each control shows "pos" plus its own one-based number,
                // and every offset is 0.
                Assert.Equal("pos1", dialog.name1.Text);
                Assert.Equal("pos9", dialog.name9.Text);
                Assert.Equal(0, dialog.offset1.Value);
                Assert.Equal(0, dialog.offset9.Value);
                dialog.name2.Text = "Red";
                dialog.offset3.Value = 250;
                // After OK, every slot is saved, including unchanged ones: slot 8 keeps "pos9".
                // name2 lands in slot 1 and offset3 in slot 2.
                Ui.Press(dialog, "cmdOK");
            });
            Assert.Equal("Red", profile.GetValue(DriverId, "1", "FilterNames"));
            Assert.Equal("250", profile.GetValue(DriverId, "2", "FocusOffsets"));
            Assert.Equal("pos9", profile.GetValue(DriverId, "8", "FilterNames"));
            // The same values must appear in common.names and common.offsets without a reload.
            Assert.Equal("Red", common.names[1]);
            Assert.Equal(250, common.offsets[2]);
        }

        [Fact]
        public void SetupCancelKeepsSavedValues()
        {
            Profile profile = NewProfile();
            profile.WriteValue(DriverId, "0", "Blue", "FilterNames");
            profile.WriteValue(DriverId, "0", "75", "FocusOffsets");
            Ui.WhileOpen(new FilterWheel().SetupDialog, form =>
            {
                SetupDialogForm dialog = (SetupDialogForm)form;
                // The saved values appear in the dialog. Cancel must then keep them for slot 0
                // even though both controls were changed.
                Assert.Equal("Blue", dialog.name1.Text);
                dialog.name1.Text = "Green";
                dialog.offset1.Value = 300;
                Ui.Press(dialog, "cmdCancel");
            });
            Assert.Equal("Blue", profile.GetValue(DriverId, "0", "FilterNames"));
            Assert.Equal("75", profile.GetValue(DriverId, "0", "FocusOffsets"));
        }
    }
}
