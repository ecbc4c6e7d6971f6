/*
 * EVRARIAWeldConfig is written with XmlSerializer to a string and read back, so no file is
 * involved. The read-back object must keep the changed values and the untouched defaults, and must
 * serialise to the same text again. A document with its nested element removed must fail to load,
 * and the property grid's display name, description and category come from TypeDescriptor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using JalvaTor.Factories;
using Xunit;

namespace JalvaTor.Tests
{
    public class ConfigTests
    {
        static string Save(EVRARIAWeldConfig config)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(EVRARIAWeldConfig)).Serialize(writer, config);
            return writer.ToString();
        }

        static EVRARIAWeldConfig Load(string xml)
        {
            return (EVRARIAWeldConfig)new XmlSerializer(typeof(EVRARIAWeldConfig)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void ChangedConfigIsReadBackEqual()
        {
            var config = new EVRARIAWeldConfig();
            config.CameraSettings.Camera = CameraType.XirisCamera;
            config.CameraSettings.DigitalGain = 17;
            config.CameraSettings.CrossHairColor = Color.Blue;
            config.RobotSettings.Robot = RobotType.FanucRobot;
            // RobotFlags and PrevUsersCollection are filled with AddRange on the objects the
            // config already holds, not replaced.
            config.RobotSettings.RobotFlags.AddRange(new[] { 4, 9 });
            config.RobotSettings.IPAddress = "robot.local";
            config.RobotSettings.NextButtonClickBit = 7;
            config.RobotSettings.StartStopButtonClickBit = 30;
            config.WeldingSurface.XEnd = 123.5f;
            config.Settings.BackgroundTop = Color.FromArgb(18, 52, 86);
            config.Settings.WeldObjectColor = Color.Green;
            config.Settings.ViewportToolbarLocation = devDept.Eyeshot.toolBarPositionType.horizontalTopLeft;
            config.Settings.LogLevel = System.Diagnostics.SourceLevels.Warning;
            config.Settings.Port = 5001;
            config.PrevUsersCollection.AddRange(new[] { "anna", "ben" });

            var xml = Save(config);
            var read = Load(xml);

            Assert.Equal(CameraType.XirisCamera, read.CameraSettings.Camera);
            Assert.Equal(17, read.CameraSettings.DigitalGain);
            Assert.Equal(Color.Blue, read.CameraSettings.CrossHairColor);
            Assert.Equal(RobotType.FanucRobot, read.RobotSettings.Robot);
            Assert.Equal(new[] { 4, 9 }, read.RobotSettings.RobotFlags);
            Assert.Equal("robot.local", read.RobotSettings.IPAddress);
            Assert.Equal(7u, read.RobotSettings.NextButtonClickBit);
            // PrevButtonClickBit and RobotTrajectoryColor are never set, so the expected 2 and
            // Brown are defaults that must survive the round trip.
            Assert.Equal(2u, read.RobotSettings.PrevButtonClickBit);
            Assert.Equal(30u, read.RobotSettings.StartStopButtonClickBit);
            Assert.Equal(123.5f, read.WeldingSurface.XEnd);
            // Color equality also compares whether a colour is named, so a FromArgb colour is
            // compared through ToArgb, while named colours such as Blue come back equal as they
            // are.
            Assert.Equal(Color.FromArgb(18, 52, 86).ToArgb(), read.Settings.BackgroundTop.ToArgb());
            Assert.Equal(Color.Green, read.Settings.WeldObjectColor);
            Assert.Equal(Color.Brown, read.Settings.RobotTrajectoryColor);
            Assert.Equal(devDept.Eyeshot.toolBarPositionType.horizontalTopLeft, read.Settings.ViewportToolbarLocation);
            Assert.Equal(System.Diagnostics.SourceLevels.Warning, read.Settings.LogLevel);
            Assert.Equal(5001, read.Settings.Port);
            // Cast<string> is needed because the collection is compared as a non-generic sequence.
            Assert.Equal(new[] { "anna", "ben" }, System.Linq.Enumerable.Cast<string>(read.PrevUsersCollection));
            // Identical text from a second save shows that loading neither lost nor changed any
            // serialised value.
            Assert.Equal(xml, Save(read));
        }

        [Fact]
        public void FileWithoutInnerElementFailsToLoad()
        {
            var xml = Save(new EVRARIAWeldConfig());
            // The search starts after the outer start tag, which carries attributes and so ends in
            // a space, so it finds the nested start tag. The last closing tag is cut first: it
            // lies after inner, so inner still points to the right place for the second Remove.
            var inner = xml.IndexOf("<EVRARIAWeldConfig>", xml.IndexOf("<EVRARIAWeldConfig ") + 1);
            var broken = xml.Remove(xml.LastIndexOf("</EVRARIAWeldConfig>"), "</EVRARIAWeldConfig>".Length)
                .Remove(inner, "<EVRARIAWeldConfig>".Length);
            // XmlSerializer reports the broken document as an InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Load(broken));
        }

        [Fact]
        public void PropertyGridTextComesFromResources()
        {
            var radius = TypeDescriptor.GetProperties(typeof(EVRARIAWeldConfig.SettingsClass))["CircleRadius"];
            Assert.Equal("Circle Radius", radius.DisplayName);
            Assert.Equal("Radius given to a new circle.", radius.Description);
            Assert.Equal("Shape Defaults", radius.Category);
            Assert.Equal("TCP/IP", TypeDescriptor.GetProperties(typeof(EVRARIAWeldConfig.SettingsClass))["Port"].Category);

            var xStart = TypeDescriptor.GetProperties(typeof(EVRARIAWeldConfig.WeldingSurfaceClass))["XStart"];
            Assert.Equal("X Start", xStart.DisplayName);
            Assert.Equal("Lowest X of the work area.", xStart.Description);

            var bit = TypeDescriptor.GetProperties(typeof(EVRARIAWeldConfig.RobotSettingsClass))["NextButtonClickBit"];
            Assert.Equal("Next Button Bit", bit.DisplayName);
            Assert.Equal("Input bit that acts as the Next button.", bit.Description);
        }
    }
}
