/*
 * Holds the welding application's configuration and saves it to and loads it from XML. It is made
 * of four nested settings groups (camera, robot, welding surface and general settings) plus a list
 * of earlier user names. WriteXml and ReadXml handle the root object: each group goes through its
 * own XmlSerializer, always in the same order, and ReadXml depends on that order. Most properties
 * carry localized display-name, description and category attributes so they can be edited in a
 * property grid. Colours are stored in the XML through hidden string properties that use HTML
 * colour notation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using JalvaTor.Helpers;
using JalvaTor.Helpers.HersheyFonts;
using JalvaTor.Helpers.UITypeEditors;
using JalvaTor.Properties;

using System.Diagnostics;

namespace JalvaTor
{
    /// <summary>
    /// Root configuration object. Because it implements IXmlSerializable, XmlSerializer calls its
    /// WriteXml and ReadXml instead of walking the public properties itself.
    /// </summary>
    [Serializable]
    public class EVRARIAWeldConfig: IXmlSerializable
    {
        /// <summary>
        /// Every group is created here, so a new instance can be shown in a grid or written with
        /// WriteXml before any file is loaded. WriteXml serializes each property as it stands.
        /// </summary>
        public EVRARIAWeldConfig()
        {
            this.CameraSettings = new CameraSettingsClass();
            this.RobotSettings = new RobotSettingsClass();
            this.WeldingSurface = new WeldingSurfaceClass();
            this.Settings = new SettingsClass();
            this.PrevUsersCollection = new AutoCompleteStringCollection();
        }

        [DisplayNameLocalized(typeof(Resources), "Camera")]
        [DescriptionLocalizedAttribute(typeof(Resources), "CameraDescription")]
        public CameraSettingsClass CameraSettings { get; set; }

        [DisplayNameLocalized(typeof(Resources), "Robot")]
        [DescriptionLocalizedAttribute(typeof(Resources), "RobotDescription")]
        public RobotSettingsClass RobotSettings { get; set; }

        [DisplayNameLocalized(typeof(Resources), "WeldingSurface")]
        [DescriptionLocalizedAttribute(typeof(Resources), "WeldingSurfaceDescription")]
        public WeldingSurfaceClass WeldingSurface { get; set; }

        [DisplayNameLocalized(typeof(Resources), "Settings")]
        [DescriptionLocalizedAttribute(typeof(Resources), "SettingsDescription")]
        public SettingsClass Settings { get; set; }

        /// <summary>
        /// Has no display attributes. It is written after the four settings groups and is replaced
        /// as a whole on load.
        /// </summary>
        public AutoCompleteStringCollection PrevUsersCollection { get; set; }

        #region " IXmlSerializable Members "

        /// <summary>
        /// Required
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable convention when no schema is given.
            return null;
        }

        /// <summary>
        /// Creates an XML document for this class.
        /// </summary>
        /// <param name="writer">An XmlWriter instance.</param>
        public void WriteXml(XmlWriter writer)
        {
            // One serializer per group type, built again on every call. Each one writes the group
            // under a root element named after the group's type.
            var cameraSettingsSerializer = new XmlSerializer(typeof(CameraSettingsClass));
            var robotSettingsSerializer = new XmlSerializer(typeof(RobotSettingsClass));
            var weldingSurfaceSerializer = new XmlSerializer(typeof(WeldingSurfaceClass));
            var settingsSerializer = new XmlSerializer(typeof(SettingsClass));
            var prevUsersSerializer = new XmlSerializer(typeof(AutoCompleteStringCollection));

            // The calling serializer has already opened this object's own element, so this adds an
            // inner element of the same name. ReadXml expects that inner element and will fail to
            // read a file without it.
            writer.WriteStartElement("EVRARIAWeldConfig");
            // The groups are written in this order: camera, robot, welding surface, settings,
            // users. ReadXml reads them back in exactly this sequence, so the two lists must
            // change together.
            cameraSettingsSerializer.Serialize(writer, CameraSettings);
            robotSettingsSerializer.Serialize(writer, RobotSettings);
            weldingSurfaceSerializer.Serialize(writer, WeldingSurface);
            settingsSerializer.Serialize(writer, Settings);
            // Serializes the earlier user names as their own element, after the settings group.
            prevUsersSerializer.Serialize(writer, PrevUsersCollection);
            // Closes only the inner element; the caller closes the outer one.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads an XML document and populates this class with its values.
        /// </summary>
        /// <param name="reader">An XmlReader instance.</param>
        public void ReadXml(XmlReader reader)
        {
            // These serializers must match those in WriteXml type for type, because each one only
            // accepts an element named after its own type.
            var cameraSettingsSerializer = new XmlSerializer(typeof(CameraSettingsClass));
            var robotSettingsSerializer = new XmlSerializer(typeof(RobotSettingsClass));
            var weldingSurfaceSerializer = new XmlSerializer(typeof(WeldingSurfaceClass));
            var settingsSerializer = new XmlSerializer(typeof(SettingsClass));
            var prevUsersSerializer = new XmlSerializer(typeof(AutoCompleteStringCollection));


            // Must be read before the Read call below. After that call the reader has moved off
            // the outer element and can no longer say whether it was empty.
            var isEmpty = reader.IsEmptyElement;

            // Steps past the outer start tag that the calling serializer positioned the reader on.
            reader.Read();
            // An empty outer element, such as <EVRARIAWeldConfig/>, has no children to read. The
            // object then keeps the defaults from its constructor, and the reader is already past
            // the element.
            if (isEmpty)
                return;

            // Throws an XmlException if the next element is not the inner EVRARIAWeldConfig
            // element written by WriteXml.
            reader.ReadStartElement("EVRARIAWeldConfig");

            // Each Deserialize call consumes one group element and leaves the reader on the next
            // sibling. If an element is missing or out of order, Deserialize throws. Groups
            // already assigned stay replaced, and the later ones keep their previous values.
            CameraSettings = (CameraSettingsClass)cameraSettingsSerializer.Deserialize(reader);
            RobotSettings = (RobotSettingsClass)robotSettingsSerializer.Deserialize(reader);
            WeldingSurface = (WeldingSurfaceClass)weldingSurfaceSerializer.Deserialize(reader);
            Settings = (SettingsClass)settingsSerializer.Deserialize(reader);
            // Reads the earlier user names last, matching the write order.
            PrevUsersCollection = (AutoCompleteStringCollection)prevUsersSerializer.Deserialize(reader);

            // Closes the inner element, then the outer one, so the calling serializer resumes
            // after this object.
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        #endregion " IXmlSerializable Members "

        /// <summary>
        /// Robot connection and I/O settings, written as a RobotSettingsClass element.
        /// </summary>
        [Serializable]
        [DisplayNameLocalized(typeof(Resources), "Robot")]
        public class RobotSettingsClass
        {
            /// <summary>
            /// Defaults for a new configuration: no robot selected, I/O starting at 11, and bits 1,
            /// 2 and 3 for the next, previous and start/stop buttons.
            /// </summary>
            public RobotSettingsClass()
        {
                Robot = JalvaTor.Factories.RobotType.None;
                // Defaults to a single space, not an empty string. That is the value written out
                // until a user enters an address.
                IPAddress = " ";
                DigitalIOStart = 11;
                NextButtonClickBit = 1;
                PrevButtonClickBit = 2;
                StartStopButtonClickBit = 3;
                // Starts as an empty list, so code reading RobotFlags on a new configuration finds
                // no items rather than null.
                RobotFlags = new List<int>();
            }

            /// <summary>
            /// Has no display attributes, so a property grid shows it under its property name.
            /// </summary>
            public JalvaTor.Factories.RobotType Robot { get; set; }

            [DisplayNameLocalized(typeof(Resources), "RobotIPAddress")]
            [DescriptionLocalizedAttribute(typeof(Resources), "RobotIPAddressDescription")]
            public string IPAddress { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DigitalIOStart")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DigitalIOStartDescription")]
            public int DigitalIOStart { get; set; }

            /// <summary>
            /// Edited in the grid through BitSelectorUITypeEditor instead of as a plain number. The
            /// same applies to the other two button bits.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "NextButtonClickBit")]
            [DescriptionLocalizedAttribute(typeof(Resources), "NextButtonClickBitDescription")]
            [Editor(typeof(BitSelectorUITypeEditor), typeof(UITypeEditor))]
            public UInt32 NextButtonClickBit { get; set; }

            [DisplayNameLocalized(typeof(Resources), "PrevButtonClickBit")]
            [DescriptionLocalizedAttribute(typeof(Resources), "PrevButtonClickBitDescription")]
            [Editor(typeof(BitSelectorUITypeEditor), typeof(UITypeEditor))]
            public UInt32 PrevButtonClickBit { get; set; }

            [DisplayNameLocalized(typeof(Resources), "StartStopButtonClickBit")]
            [DescriptionLocalizedAttribute(typeof(Resources), "StartStopButtonClickBitDescription")]
            [Editor(typeof(BitSelectorUITypeEditor), typeof(UITypeEditor))]
            public UInt32 StartStopButtonClickBit { get; set; }

            /// <summary>
            /// Edited in the grid through RobotFlagEditor. It is stored as a list of ints.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "RobotFlags")]
            [DescriptionLocalizedAttribute(typeof(Resources), "RobotFlagsDescription")]
            [Editor(typeof(RobotFlagEditor), typeof(UITypeEditor))]
            public List<int> RobotFlags { get; set; }
        }

        /// <summary>
        /// Camera selection and image settings. Color serialises poorly through XmlSerializer, so
        /// CrossHairColor, like the colours in SettingsClass, is carried in the XML by a string
        /// property.
        /// </summary>
        [Serializable]
        [DisplayNameLocalized(typeof(Resources), "Camera")]
        public class CameraSettingsClass
        {
            /// <summary>
            /// Defaults for a new configuration: no camera, a 12 by 15.5 field of view, gain 255,
            /// zero exposure, vertical flip on, no offsets, and a red crosshair shown.
            /// </summary>
            public CameraSettingsClass()
            {
                this.Camera = JalvaTor.Factories.CameraType.None;
                this.CameraFOVWidth = 12;
                this.CameraFOVHeight = 15.5f;
                this.DigitalGain = 255;
                this.ExposureTime = 0;
                this.FlipVertical = true;
                this.FlipHorizontal = false;
                this.XOffset = 0.0f;
                this.YOffset = 0.0f;
                // An empty MAC address is the default and is written as an empty element.
                this.MACAddress = "";
                this.CrossHair = true;
                this.CrossHairColor = Color.Red;
            }

            /// <summary>
            /// The properties of this class have no display attributes, so a property grid lists
            /// them by their property names.
            /// </summary>
            public JalvaTor.Factories.CameraType Camera { get; set; }

            /// <summary>
            /// The field-of-view width and height are floats and default to different values, 12
            /// and 15.5.
            /// </summary>
            public float CameraFOVWidth { get; set; }

            public float CameraFOVHeight { get; set; }

            public int DigitalGain { get; set; }

            public int ExposureTime { get; set; }

            /// <summary>
            /// Only vertical flipping is on by default. Horizontal flipping stays off.
            /// </summary>
            public bool FlipVertical { get; set; }

            public bool FlipHorizontal { get; set; }

            public float XOffset { get; set; }

            public float YOffset { get; set; }

            public string MACAddress { get; set; }

            public bool CrossHair { get; set; }

            /// <summary>
            /// XmlIgnore stops XmlSerializer from writing the Color structure directly. Its value
            /// reaches the file only through _CrossHairColor.
            /// </summary>
            [XmlIgnore]
            public Color CrossHairColor { get; set; }

            /// <summary>
            /// This is the XML form of CrossHairColor, following the same rules as the colours in
            /// SettingsClass. An empty element, as older files have, loads as an empty colour.
            /// </summary>
            [XmlElement("CrossHairColor")]
            [System.ComponentModel.Browsable(false)]
            public string _CrossHairColor
            {
                // ColorTranslator.ToHtml writes a known colour by name, so the default red is
                // stored as "Red". Other colours become "#RRGGBB", and the alpha channel is
                // dropped.
                get { return System.Drawing.ColorTranslator.ToHtml(CrossHairColor); }
                // FromHtml reverses ToHtml, so "Red" loads back as Color.Red. A colour whose alpha
                // was below 255 comes back fully opaque.
                set { CrossHairColor = System.Drawing.ColorTranslator.FromHtml(value); }
            }

        }

        /// <summary>
        /// Limits of the welding area on the X, Y and Z axes, written as a WeldingSurfaceClass
        /// element.
        /// </summary>
        [Serializable]
        [DisplayNameLocalized(typeof(Resources), "WeldingSurface")]
        public class WeldingSurfaceClass
        {
            /// <summary>
            /// The default area is 100 by 100 centred on the origin in X and Y (from -50 to 50),
            /// with Z running from 0 to 1.
            /// </summary>
            public WeldingSurfaceClass()
            {
                // The setters accept any float, so a Start above its End is stored exactly as
                // given.
                this.XStart = -50.0f;
                this.XEnd = 50.0f;
                this.YStart = -50.0f;
                this.YEnd = 50.0f;
                this.ZStart = 0.0f;
                this.ZEnd = 1.0f;
            }

            [DisplayNameLocalized(typeof(Resources), "XStart")]
            [DescriptionLocalizedAttribute(typeof(Resources), "XStartDescription")]
            public float XStart { get; set; }

            [DisplayNameLocalized(typeof(Resources), "XEnd")]
            [DescriptionLocalizedAttribute(typeof(Resources), "XEndDescription")]
            public float XEnd { get; set; }

            [DisplayNameLocalized(typeof(Resources), "YStart")]
            [DescriptionLocalizedAttribute(typeof(Resources), "YStartDescription")]
            public float YStart { get; set; }

            [DisplayNameLocalized(typeof(Resources), "YEnd")]
            [DescriptionLocalizedAttribute(typeof(Resources), "YEndDescription")]
            public float YEnd { get; set; }

            [DisplayNameLocalized(typeof(Resources), "ZStart")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ZStartDescription")]
            public float ZStart { get; set; }

            [DisplayNameLocalized(typeof(Resources), "ZEnd")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ZEndDescription")]
            public float ZEnd { get; set; }
        }

        /// <summary>
        /// General application settings. Its grid display also goes through
        /// JobSettingsTypeConverter.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(JobSettingsTypeConverter))]
        [DisplayNameLocalized(typeof(Resources), "JobSettings")]
        public class SettingsClass
        {
            /// <summary>
            /// These backing fields are shared by each Color property and its string twin. The grid
            /// and the serializer therefore always read and write the same value. The black values
            /// set here are replaced by the constructor.
            /// </summary>
            private Color backgroundBottom = Color.FromArgb(0, 0, 0);
            private Color backgroundTop = Color.FromArgb(0, 0, 0);
            private Color weldObjectColor = Color.FromArgb(0, 0, 0);
            private Color robotTrajectoryColor = Color.FromArgb(0, 0, 0);
            private Color weldObjectSelectColor = Color.FromArgb(0, 0, 0);

            /// <summary>
            /// Defaults for a new configuration: shape sizes, viewport options, colours, the TCP/IP
            /// endpoint and logging.
            /// </summary>
            public SettingsClass()
            {
                this.CircleRadius = 10.0f;
                this.DefaultHeight = 10.0f;
                this.DefaultWidth = 10.0f;
                this.DefaultLength = 10.0f;

                this.DefaultPointArrayDistance = 2.0f;
                // Spiral revolutions, rows and columns are ints, while the other shape defaults
                // are floats.
                this.DefaultSpiralRevolutions = 5;
                this.DefaultRows = 5;
                this.DefaultColumns = 5;

                this.HersheyFontsize = 5.0f;

                // A white lower background and an azure upper background. ToHtml writes them as
                // "White" and "Azure".
                this.BackgroundBottom = Color.White;
                this.BackgroundTop = Color.Azure;

                this.ViewportAxisIcon = true;
                this.ViewportGrid = false;
                this.ViewportOrigin = false;
                this.ViewportRuler = false;
                // Uses the Eyeshot toolbar position enum. The value is written to the XML under
                // its enum name.
                this.ViewportToolbarLocation = devDept.Eyeshot.toolBarPositionType.leftButtomVert;

                // An empty string means no scan controller has been connected yet.
                this.LastConnectedScanController = "";

                this.DefaultRotation = 0.0f;
                // Millimetres is the default unit for user-facing values.
                this.UserUnits = ScanPackHelper.UserUnits.millimeters;
                // Weld objects are blue and selected weld objects red, so a selected object can be
                // told apart from the rest.
                this.WeldObjectColor = Color.Blue;
                this.RobotTrajectoryColor = Color.Brown;
                this.WeldObjectSelectColor = Color.Red;

                this.DefaultCurveRadius = 2;
                this.DefaultSegment = 2;

                this.LaserStatusPollingRate = 1;

                this.LastConnectedOnStartupPrompt = true;

                this.IPAddress = "0.0.0.0";
                this.Port = 80;       

                this.PromptUserIdOnCreate = false;

                // SourceLevels.Off lets no trace events through until a user picks a higher log
                // level.
                this.LogLevel = SourceLevels.Off;
        }

            /// <summary>
            /// The shape defaults below are grouped under the ShapeDefaults category in the
            /// property grid.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "DefaultCircleRadius")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultCircleRadiusDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float CircleRadius { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultHeight")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultHeightDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultHeight { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultLength")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultLengthDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultLength { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultWidth")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultWidthDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultWidth { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultCurveRadius")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultCurveRadiusDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultCurveRadius { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultSegmentLegnth")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultSegmentLegnthDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultSegment { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultPointArrayDistance")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultPointArrayDistanceDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultPointArrayDistance { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultSpiralRevolutions")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultSpiralRevolutionsDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public int DefaultSpiralRevolutions { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultColumns")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultColumnsDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public int DefaultColumns { get; set; }

            [DisplayNameLocalized(typeof(Resources), "DefaultRows")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultRowsDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public int DefaultRows { get; set; }

            [DisplayNameLocalized(typeof(Resources), "HersheyFontsize")]
            [DescriptionLocalizedAttribute(typeof(Resources), "HersheyFontsizeDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float HersheyFontsize { get; set; }

            /// <summary>
            /// XmlIgnore keeps this Color out of the XML. The grid edits it directly, and the file
            /// reads it through _BackgroundBottom.
            /// </summary>
            [XmlIgnore]
            [DisplayNameLocalized(typeof(Resources), "BackgroundBottom")]
            [DescriptionLocalizedAttribute(typeof(Resources), "BackgroundBottomDescription")]
            [CategoryLocalized(typeof(Resources), "Colors")]
            public Color BackgroundBottom
            {
                get { return backgroundBottom; }
                set { backgroundBottom = value; }
            }

            /// <summary>
            /// Hidden from the grid by Browsable(false). XmlElement keeps the element name
            /// BackgroundBottom, so the file shows the plain name and not the underscore one.
            /// </summary>
            [XmlElement("BackgroundBottom")]
            [System.ComponentModel.Browsable(false)]
            public string _BackgroundBottom
            {
                // Writes straight from the backing field. For example, Color.FromArgb(10, 20, 30)
                // is written as "#0A141E", and any alpha value is lost.
                get { return System.Drawing.ColorTranslator.ToHtml(backgroundBottom); }
                // An empty element loads as Color.Empty. It is not replaced by the white default.
                set { backgroundBottom = System.Drawing.ColorTranslator.FromHtml(value); }
            }

            /// <summary>
            /// Grid-side Color for the upper background. It is serialized through _BackgroundTop.
            /// </summary>
            [XmlIgnore]
            [DisplayNameLocalized(typeof(Resources), "BackgroundTop")]
            [DescriptionLocalizedAttribute(typeof(Resources), "BackgroundTopDescription")]
            [CategoryLocalized(typeof(Resources), "Colors")]
            public Color BackgroundTop
            {
                get { return backgroundTop; }
                set { backgroundTop = value; }
            }

            /// <summary>
            /// String twin of BackgroundTop. It follows the same ToHtml and FromHtml rules as
            /// _BackgroundBottom.
            /// </summary>
            [XmlElement("BackgroundTop")]
            [System.ComponentModel.Browsable(false)]
            public string _BackgroundTop
            {
                get { return System.Drawing.ColorTranslator.ToHtml(backgroundTop); }
                set { backgroundTop = System.Drawing.ColorTranslator.FromHtml(value); }
            }

            /// <summary>
            /// The viewport options are grouped under the Viewport category. Only the axis icon is
            /// on by default.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "ViewportAxisIcon")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ViewportAxisIconDescription")]
            [CategoryLocalized(typeof(Resources), "Viewport")]
            public bool ViewportAxisIcon { get; set; }

            [DisplayNameLocalized(typeof(Resources), "ViewportGrid")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ViewportGridDescription")]
            [CategoryLocalized(typeof(Resources), "Viewport")]
            public bool ViewportGrid { get; set; }

            [DisplayNameLocalized(typeof(Resources), "ViewportOrigin")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ViewportOriginDescription")]
            [CategoryLocalized(typeof(Resources), "Viewport")]
            public bool ViewportOrigin { get; set; }

            [DisplayNameLocalized(typeof(Resources), "ViewportRuler")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ViewportRulerDescription")]
            [CategoryLocalized(typeof(Resources), "Viewport")]
            public bool ViewportRuler { get; set; }

            [DisplayNameLocalized(typeof(Resources), "ViewportToolbarLocation")]
            [DescriptionLocalizedAttribute(typeof(Resources), "ViewportToolbarLocationDescription")]
            [CategoryLocalized(typeof(Resources), "Viewport")]
            public devDept.Eyeshot.toolBarPositionType ViewportToolbarLocation { get; set; }

            /// <summary>
            /// Grouped with LastConnectedOnStartupPrompt under the ScanController category.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "LastConnectedScanController")]
            [DescriptionLocalizedAttribute(typeof(Resources), "LastConnectedScanControllerDescription")]
            [CategoryLocalized(typeof(Resources), "ScanController")]
            public String LastConnectedScanController { get; set; }

            /// <summary>
            /// Listed in the ShapeDefaults category, although it is declared among the other
            /// settings.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "DefaultRotation")]
            [DescriptionLocalizedAttribute(typeof(Resources), "DefaultRotationDescription")]
            [CategoryLocalized(typeof(Resources), "ShapeDefaults")]
            public float DefaultRotation { get; set; }

            /// <summary>
            /// Uses the ScanPackHelper unit enum and is written as that enum's name.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "UserUnits")]
            [DescriptionLocalizedAttribute(typeof(Resources), "UserUnitsDescription")]
            [CategoryLocalized(typeof(Resources), "Defaults")]
            public ScanPackHelper.UserUnits UserUnits { get; set; }

            /// <summary>
            /// Grid-side colour for weld objects. It is serialized through _WeldObjectColor.
            /// </summary>
            [XmlIgnore]
            [DisplayNameLocalized(typeof(Resources), "WeldObjectColor")]
            [DescriptionLocalizedAttribute(typeof(Resources), "WeldObjectColorDescription")]
            [CategoryLocalized(typeof(Resources), "Colors")]
            public Color WeldObjectColor
            {
                get { return weldObjectColor; }
                set { weldObjectColor = value; }
            }

            /// <summary>
            /// Stores weld object colour by name or as "#RRGGBB". The default blue is written as
            /// "Blue".
            /// </summary>
            [XmlElement("WeldObjectColor")]
            [System.ComponentModel.Browsable(false)]
            public string _WeldObjectColor
            {
                get { return System.Drawing.ColorTranslator.ToHtml(weldObjectColor); }
                set { weldObjectColor = System.Drawing.ColorTranslator.FromHtml(value); }
            }

            /// <summary>
            /// Grid-side colour for the robot trajectory. It is serialized through
            /// _RobotTrajectoryColor.
            /// </summary>
            [XmlIgnore]
            [DisplayNameLocalized(typeof(Resources), "RobotTrajectoryColor")]
            [DescriptionLocalizedAttribute(typeof(Resources), "RobotTrajectoryColorDescription")]
            [CategoryLocalized(typeof(Resources), "Colors")]
            public Color RobotTrajectoryColor
            {
                get { return robotTrajectoryColor; }
                set { robotTrajectoryColor = value; }
            }

            /// <summary>
            /// The default brown is written as "Brown". It loads back through FromHtml as the same
            /// named colour.
            /// </summary>
            [XmlElement("RobotTrajectoryColor")]
            [System.ComponentModel.Browsable(false)]
            public string _RobotTrajectoryColor
            {
                get { return System.Drawing.ColorTranslator.ToHtml(robotTrajectoryColor); }
                set { robotTrajectoryColor = System.Drawing.ColorTranslator.FromHtml(value); }
            }

            /// <summary>
            /// Grid-side colour for selected weld objects. It is serialized through
            /// _WeldObjectSelectColor.
            /// </summary>
            [XmlIgnore]
            [DisplayNameLocalized(typeof(Resources), "WeldObjectSelectColor")]
            [DescriptionLocalizedAttribute(typeof(Resources), "WeldObjectSelectColorDescription")]
            [CategoryLocalized(typeof(Resources), "Colors")]
            public Color WeldObjectSelectColor
            {
                get { return weldObjectSelectColor; }
                set { weldObjectSelectColor = value; }
            }

            /// <summary>
            /// Same round trip as the other colour twins: "Red" is written for the default and read
            /// back as Color.Red.
            /// </summary>
            [XmlElement("WeldObjectSelectColor")]
            [System.ComponentModel.Browsable(false)]
            public string _WeldObjectSelectColor
            {
                get { return System.Drawing.ColorTranslator.ToHtml(weldObjectSelectColor); }
                set { weldObjectSelectColor = System.Drawing.ColorTranslator.FromHtml(value); }
            }

            /// <summary>
            /// An int that defaults to 1. The setter puts no lower bound on it.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "LaserStatusPollingRate")]
            [DescriptionLocalizedAttribute(typeof(Resources), "LaserStatusPollingRateDescription")]
            [CategoryLocalized(typeof(Resources), "Defaults")]
            public int LaserStatusPollingRate { get; set; }

            /// <summary>
            /// Defaults to true. It sits in the ScanController category next to the last-connected
            /// controller name.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "LastConnectedOnStartupPrompt")]
            [DescriptionLocalizedAttribute(typeof(Resources), "LastConnectedOnStartupPromptDescription")]
            [CategoryLocalized(typeof(Resources), "ScanController")]
            public bool LastConnectedOnStartupPrompt { get; set; }



            /// <summary>
            /// The address and port are grouped under the TCPIP category. The setters do not
            /// validate either value.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "IPAddress")]
            [DescriptionLocalizedAttribute(typeof(Resources), "IPAddressDescription")]
            [CategoryLocalized(typeof(Resources), "TCPIP")]
            public string IPAddress { get; set; }

            [DisplayNameLocalized(typeof(Resources), "Port")]
            [DescriptionLocalizedAttribute(typeof(Resources), "PortDescription")]
            [CategoryLocalized(typeof(Resources), "TCPIP")]
            public int Port { get; set; }


            /// <summary>
            /// Has no category attribute, so the property grid places it in its default category.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "PromptUserIdOnCreate")]
            [DescriptionLocalizedAttribute(typeof(Resources), "PromptUserIdOnCreateDescription")]
            public bool PromptUserIdOnCreate { get; set; }

            /// <summary>
            /// Uses System.Diagnostics.SourceLevels and is written to the XML as that enum's name.
            /// </summary>
            [DisplayNameLocalized(typeof(Resources), "LogLevel")]
            [DescriptionLocalizedAttribute(typeof(Resources), "LogLevelDescription")]
            [CategoryLocalized(typeof(Resources), "Defaults")]
            public SourceLevels LogLevel { get; set; }
        }
    }
}
