/*
 * Runs the driver against a CameraBlock and checks both sides: what the driver reports, and what
 * it writes in the block's words (0 request flag, 1 slot, 2 camera connected, 3 driver holds the
 * block). Ui.MessageOf closes the message boxes that calls show and returns their text. The timing
 * tests expect a move to report its slot between 8.5 and 15 seconds after the request. The last
 * test calls FilterShareMem directly, without the driver.
 */
using System;
using System.Diagnostics;
using System.Threading;
using ASCOM;
using ASCOM.LORLEREX;
using ASCOM.Utilities;
using FilterShareMemLib;
using Xunit;

namespace LORLEREX.Tests
{
    public class CameraLinkTests
    {
        /// <summary>
        /// The message expected from set_filter_color when no block exists or the camera's word 2
        /// is zero.
        /// </summary>
        const string NotConnected = "camera not connected, cannot control Filter Wheel.";

        [Fact]
        public void ConnectWithoutCameraAsksForItAndStaysDisconnected()
        {
            FilterWheel wheel = new FilterWheel();
            // With no block open, connecting is expected to show a prompt rather than throw, and
            // Connected must stay false.
            Assert.Equal("Please connect the camera at first!", Ui.MessageOf(() => wheel.Connected = true));
            Assert.False(wheel.Connected);
        }

        [Fact]
        public void ConnectLoadsProfileAndSendsSlotZero()
        {
            // Unregistering first clears any saved profile, so only the two values below exist.
            // Every other slot must come from the defaults: "pos" plus the one-based slot number,
            // and offset 0.
            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
            Profile profile = new Profile { DeviceType = "FilterWheel" };
            // Value names are zero-based slot indices: "0" is Names[0] and "4" is FocusOffsets[4].
            profile.WriteValue("ASCOM.LORLEREX.FilterWheel", "0", "Luminance", "FilterNames");
            profile.WriteValue("ASCOM.LORLEREX.FilterWheel", "4", "120", "FocusOffsets");
            using (CameraBlock camera = new CameraBlock())
            {
                FilterWheel wheel = new FilterWheel();
                wheel.Connected = true;
                Assert.True(wheel.Connected);
                Assert.Equal("Luminance", wheel.Names[0]);
                Assert.Equal("pos2", wheel.Names[1]);
                Assert.Equal(120, wheel.FocusOffsets[4]);
                Assert.Equal(0, wheel.FocusOffsets[0]);
                // After connecting, the block holds a request for slot 0 (words 0 and 1 are 1 and
                // 0), the camera's connected flag is unchanged, and the driver has set word 3.
                Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { camera[0], camera[1], camera[2], camera[3] });
                wheel.Connected = false;
            }
        }

        [Fact]
        public void MoveReportsMovingUntilTheWaitEndsThenTheSlot()
        {
            using (CameraBlock camera = new CameraBlock())
            {
                FilterWheel wheel = new FilterWheel();
                wheel.Connected = true;
                // Clears the request flag left by the connect, so the checks below see only this
                // move's request.
                camera[0] = 0;
                Stopwatch watch = Stopwatch.StartNew();
                wheel.Position = 3;
                // Right after the set, Position reads -1 and the request is already in the block:
                // flag 1, slot 3.
                Assert.Equal(-1, wheel.Position);
                Assert.Equal(1, camera[0]);
                Assert.Equal(3, camera[1]);
                while (wheel.Position == -1 && watch.ElapsedMilliseconds < 15000) Thread.Sleep(50);
                // The loop polls for up to 15 s. The range check then requires the wait to have
                // lasted at least 8.5 s, so a slot reported too early fails just like one never
                // reported.
                Assert.Equal(3, wheel.Position);
                Assert.InRange(watch.ElapsedMilliseconds, 8500, 15000);
                wheel.Connected = false;
            }
        }

        [Fact]
        public void LatestMoveOrReconnectDecidesThePosition()
        {
            using (CameraBlock camera = new CameraBlock())
            {
                FilterWheel reconnected = new FilterWheel();
                reconnected.Connected = true;
                reconnected.Position = 4;
                reconnected.Connected = true;
                // Connecting again while the move to 4 is pending is expected to give Position 0
                // at once: the reconnect's slot-0 request overrides the move.
                Assert.Equal(0, reconnected.Position);
                // Which of two overlapping waits ends last varies between runs, so several wheels move.
                FilterWheel[] moved = new FilterWheel[4];
                for (int i = 0; i < moved.Length; i++)
                {
                    moved[i] = new FilterWheel();
                    moved[i].Connected = true;
                    // Two moves in a row start two overlapping waits, and each wheel must end at
                    // 5, the later request, whichever wait ends last.
                    moved[i].Position = 4;
                    moved[i].Position = 5;
                }
                Thread.Sleep(9500);
                // After 9.5 s the reconnected wheel still reads 0; the other wheels' moves through
                // the same block do not change it.
                Assert.Equal(0, reconnected.Position);
                foreach (FilterWheel wheel in moved)
                {
                    Assert.Equal(5, wheel.Position);
                    // Disconnecting each wheel clears the hold it took on word 3.
                    wheel.Connected = false;
                }
                reconnected.Connected = false;
            }
        }

        [Fact]
        public void DisconnectedWheelSendsNothingAndHasNoPosition()
        {
            using (CameraBlock camera = new CameraBlock())
            {
                FilterWheel wheel = new FilterWheel();
                wheel.Position = 3;
                Assert.Equal(0, camera[0]);
                // Setting Position on a disconnected wheel writes no request and does not throw,
                // but reading it does throw.
                Assert.Throws<NotConnectedException>(() => wheel.Position);
            }
        }

        [Fact]
        public void DisconnectReleasesTheBlock()
        {
            using (CameraBlock camera = new CameraBlock())
            {
                FilterWheel wheel = new FilterWheel();
                wheel.Connected = true;
                Assert.Equal(1, camera[3]);
                wheel.Connected = false;
                // Word 3 is 1 while the driver is connected and returns to 0 on disconnect.
                Assert.Equal(0, camera[3]);
                Assert.False(wheel.Connected);
                Assert.Throws<NotConnectedException>(() => wheel.Position);
            }
        }

        [Fact]
        public void DisposeReleasesTheBlock()
        {
            using (CameraBlock camera = new CameraBlock())
            {
                FilterWheel wheel = new FilterWheel();
                wheel.Connected = true;
                // Dispose alone, without setting Connected to false, must also clear word 3.
                wheel.Dispose();
                Assert.Equal(0, camera[3]);
            }
        }

        [Fact]
        public void LinkFailsWithoutBlockAndDropsItWhenTheCameraDisconnects()
        {
            FilterShareMem link = new FilterShareMem();
            // init_filter returns 2 while no block exists and 0 once the camera has created it.
            Assert.Equal(2, link.init_filter());
            Assert.Equal(NotConnected, Ui.MessageOf(() => link.set_filter_color(1)));

            using (CameraBlock first = new CameraBlock())
            {
                Assert.Equal(0, link.init_filter());
                // Once the camera's connected flag drops, the next request fails with the message
                // and leaves word 0 unwritten.
                first[2] = 0;
                Assert.Equal(NotConnected, Ui.MessageOf(() => link.set_filter_color(4)));
                Assert.Equal(0, first[0]);
            }
            // The dropped link reopens on the next request, reaching the camera's new block.
            using (CameraBlock second = new CameraBlock())
            {
                // No init_filter call comes first here; set_filter_color alone must reach the
                // second block and write flag 1 and slot 5.
                link.set_filter_color(5);
                Assert.Equal(new[] { 1, 5 }, new[] { second[0], second[1] });
                // The link is closed before the second block is disposed.
                link.close_filter();
            }
        }
    }
}
